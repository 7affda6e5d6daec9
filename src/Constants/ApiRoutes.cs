namespace NetworkResurrector.Agent.Wrapper.Constants;

/// <summary>
/// Paths appended to the agent base address after a slash.
/// </summary>
internal struct ApiRoutes
{
    public const string Shutdown = "host/shutdown";
    public const string Restart = "host/restart";
    public const string Sleep = "host/sleep";
    public const string Logout = "host/logout";
    public const string Lock = "host/lock";
    public const string Cancel = "host/cancel";
}
