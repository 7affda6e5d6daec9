/*
 * Contract for remote host actions sent to an agent at a given address and port. Every method
 * takes an optional owner, and only shutdown, restart and sleep also accept options.
 */
using NetworkResurrector.Agent.PublishedLanguage.Dto;
using NetworkResurrector.Agent.PublishedLanguage.Events;

namespace NetworkResurrector.Agent.Wrapper.Services;

public interface IResurrectorAgentService
{
    /// <summary>
    /// The host string becomes the URI host and the port must be a valid TCP port for the request
    /// URL to build.
    /// </summary>
    Task<ShutdownResult> Shutdown(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null,
        ActionOptions? actionOptions = null
    );

    Task<RestartResult> Restart(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null,
        ActionOptions? actionOptions = null
    );

    Task<SleepResult> Sleep(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null,
        ActionOptions? actionOptions = null
    );

    Task<LogoutResult> Logout(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null
    );

    Task<LockResult> Lock(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null
    );

    Task<CancelResult> Cancel(
        string ipAddressOrMachineName,
        int agentPort,
        ActionOwner? actionOwner = null
    );
}
