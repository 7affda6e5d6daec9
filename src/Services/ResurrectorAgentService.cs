using System.Net.Http.Headers;
using NetworkResurrector.Agent.PublishedLanguage.Commands;
using NetworkResurrector.Agent.PublishedLanguage.Dto;
using NetworkResurrector.Agent.PublishedLanguage.Events;
using NetworkResurrector.Agent.Wrapper.Constants;
using NetworkResurrector.Agent.Wrapper.Models;
using NetworkResurrector.Agent.Wrapper.Services.Internal;
using Netmash.Extensions.Http;

namespace NetworkResurrector.Agent.Wrapper.Services;

internal class ResurrectorAgentService : IResurrectorAgentService
{
    /// <summary>
    /// Media type placed in the Accept header of every request from this client.
    /// </summary>
    private const string _contentType = "application/json";
    private readonly HttpClient _httpClient;

    public ResurrectorAgentService(
        HttpClient httpClient,
        ServiceConfiguration configuration,
        HttpHeadersService headersService
    )
    {
        httpClient.DefaultRequestHeaders.Accept.Add(
            new MediaTypeWithQualityHeaderValue(_contentType)
        );
        // Headers are captured once, here, from whatever request is active when this client is
        // resolved, and then stay on the client for all its calls.
        if (configuration.ForwardHeaders)
            headersService.SetHeadersFromContext(httpClient);
        _httpClient = httpClient;
    }

    private static string GetBaseAddress(string ipAddressOrMachineName, int agentPort)
    {
        return new UriBuilder(Uri.UriSchemeHttp, ipAddressOrMachineName, agentPort).Uri.GetLeftPart(UriPartial.Authority);
    }

    public async Task<ShutdownResult> Shutdown(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null,
        ActionOptions? actionOptions = null
    )
    {
        var baseAddress = GetBaseAddress(ipAddressOrMachineName, agentPort);
        // A null owner or options stays null in the command; no defaults are filled in here.
        var shutdown = new Shutdown { Owner = actionOwner, Options = actionOptions };
        return await _httpClient.ExecutePostRequest<ShutdownResult, Shutdown>($"{baseAddress}/{ApiRoutes.Shutdown}", shutdown);
    }

    public async Task<RestartResult> Restart(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null,
        ActionOptions? actionOptions = null
    )
    {
        var baseAddress = GetBaseAddress(ipAddressOrMachineName, agentPort);
        var restart = new Restart { Owner = actionOwner, Options = actionOptions };
        return await _httpClient.ExecutePostRequest<RestartResult, Restart>($"{baseAddress}/{ApiRoutes.Restart}", restart);
    }

    public async Task<SleepResult> Sleep(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null,
        ActionOptions? actionOptions = null
    )
    {
        var baseAddress = GetBaseAddress(ipAddressOrMachineName, agentPort);
        var sleep = new Sleep { Owner = actionOwner, Options = actionOptions };
        return await _httpClient.ExecutePostRequest<SleepResult, Sleep>($"{baseAddress}/{ApiRoutes.Sleep}", sleep);
    }

    public async Task<LogoutResult> Logout(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null
    )
    {
        var baseAddress = GetBaseAddress(ipAddressOrMachineName, agentPort);
        // Logout, like lock and cancel below, sends only an owner.
        var logout = new Logout { Owner = actionOwner };
        return await _httpClient.ExecutePostRequest<LogoutResult, Logout>($"{baseAddress}/{ApiRoutes.Logout}", logout);
    }

    public async Task<LockResult> Lock(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null
    )
    {
        var baseAddress = GetBaseAddress(ipAddressOrMachineName, agentPort);
        var lockCommand = new Lock { Owner = actionOwner };
        return await _httpClient.ExecutePostRequest<LockResult, Lock>($"{baseAddress}/{ApiRoutes.Lock}", lockCommand);
    }

    public async Task<CancelResult> Cancel(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null
    )
    {
        // Each call recomputes the base address, so one client instance can reach different agents
        // in turn.
        var baseAddress = GetBaseAddress(ipAddressOrMachineName, agentPort);
        var cancel = new Cancel { Owner = actionOwner };
        return await _httpClient.ExecutePostRequest<CancelResult, Cancel>($"{baseAddress}/{ApiRoutes.Cancel}", cancel);
    }
}
