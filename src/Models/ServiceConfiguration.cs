/*
 * Holds the registration-time flag that decides whether incoming request headers are forwarded.
 */
namespace NetworkResurrector.Agent.Wrapper.Models;

internal class ServiceConfiguration
{
    public bool ForwardHeaders { get; }

    public ServiceConfiguration(bool forwardHeaders)
    {
        ForwardHeaders = forwardHeaders;
    }
}
