/*
 * Registers what ResurrectorAgentService needs: its header-forwarding switch, the request context
 * accessor and a scoped header copier.
 */
using Microsoft.Extensions.DependencyInjection;
using NetworkResurrector.Agent.Wrapper.Models;
using NetworkResurrector.Agent.Wrapper.Services;
using NetworkResurrector.Agent.Wrapper.Services.Internal;

namespace NetworkResurrector.Agent.Wrapper;

public static class DependencyInjectionExtension
{
    public static void UseResurrectorAgentServices(
        this IServiceCollection services,
        bool forwardHeaders = true
    )
    {
        services.AddSingleton(new ServiceConfiguration(forwardHeaders));
        services.AddHttpContextAccessor();
        services.AddScoped<HttpHeadersService>();
        // Typed clients resolve transiently, so each instance gets its own HttpClient for the
        // constructor to configure.
        services.AddHttpClient<IResurrectorAgentService, ResurrectorAgentService>();
    }
}
