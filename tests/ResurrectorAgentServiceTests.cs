/*
 * Tests the agent wrapper through its real registration, with each HttpClient's primary handler
 * swapped for RecordingHandler so requests land in a shared list instead of on the network. Agent
 * builds a fresh provider, places a DefaultHttpContext on the accessor, and only then resolves the
 * service. Each test calls actions and reads the latest recorded request to check its method, URI,
 * Accept header, JSON body or forwarded Authorization.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using NetworkResurrector.Agent.PublishedLanguage.Dto;
using NetworkResurrector.Agent.Wrapper.Services;
using Xunit;

namespace NetworkResurrector.Agent.Wrapper.Tests;

public class ResurrectorAgentServiceTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this list holds only that test's requests, in
    /// the order they were sent.
    /// </summary>
    private readonly List<(HttpRequestMessage Request, string Body)> _sent = [];

    // A back end's registration, with only the network replaced, inside the scope of a current request.
    private IResurrectorAgentService Agent(bool forwardHeaders, string? authorization)
    {
        var services = new ServiceCollection();
        services.UseResurrectorAgentServices(forwardHeaders);
        // Applies to every client the factory builds, so no registered client can reach a real
        // host.
        services.ConfigureHttpClientDefaults(b => b.ConfigurePrimaryHttpMessageHandler(() => new RecordingHandler(_sent)));
        var scope = services.BuildServiceProvider().CreateScope().ServiceProvider;
        var context = new DefaultHttpContext();
        if (authorization != null)
            context.Request.Headers.Authorization = authorization;
        // Must be set before resolving the service, so that the service sees this request's
        // headers.
        scope.GetRequiredService<IHttpContextAccessor>().HttpContext = context;
        return scope.GetRequiredService<IResurrectorAgentService>();
    }

    [Fact]
    public async Task EachActionPostsItsCommandToTheAgentAndReturnsItsResult()
    {
        var owner = new ActionOwner();
        var options = new ActionOptions();
        var actions = new (string Route, bool HasOptions, Func<IResurrectorAgentService, Task<object>> Call)[]
        {
            ("shutdown", true, async a => await a.Shutdown("pc-1", 5101, owner, options)),
            ("restart", true, async a => await a.Restart("pc-1", 5101, owner, options)),
            ("sleep", true, async a => await a.Sleep("pc-1", 5101, owner, options)),
            ("logout", false, async a => await a.Logout("pc-1", 5101, owner)),
            ("lock", false, async a => await a.Lock("pc-1", 5101, owner)),
            ("cancel", false, async a => await a.Cancel("pc-1", 5101, owner)),
        };
        var agent = Agent(forwardHeaders: true, authorization: null);
        foreach (var (route, hasOptions, call) in actions)
        {
            // RecordingHandler answers "{}", which reads back as an empty, non-null result.
            Assert.NotNull(await call(agent));
            var (request, body) = _sent[^1];
            Assert.Equal(HttpMethod.Post, request.Method);
            Assert.Equal($"http://pc-1:5101/host/{route}", request.RequestUri!.ToString());
            Assert.Equal("application/json", Assert.Single(request.Headers.Accept).MediaType);
            // The stub ActionOwner has no members, so it serializes as {}.
            Assert.Contains("\"owner\":{}", body);
            // Logout, Lock and Cancel take no options, so their bodies must not carry them.
            Assert.Equal(hasOptions, body.Contains("\"options\":{}"));
        }
        Assert.Equal(6, _sent.Count);
    }

    [Fact]
    public async Task ForwardsTheCurrentRequestsAuthorizationWhenItHasOneAndForwardingIsOn()
    {
        // The header goes out only when forwarding is on and the current request has one.
        var cases = new (bool ForwardHeaders, string? Authorization, string? Sent)[]
        {
            (true, "Bearer abc", "Bearer abc"),
            (true, null, null),
            (false, "Bearer abc", null),
        };
        foreach (var (forwardHeaders, authorization, sent) in cases)
        {
            await Agent(forwardHeaders, authorization).Cancel("pc-1", 5101);
            Assert.Equal(sent, _sent[^1].Request.Headers.Authorization?.ToString());
        }
    }
}
