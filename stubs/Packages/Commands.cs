// Stand-in for the commands of the agent's contract package (NetworkResurrector.Agent.PublishedLanguage),
// which no registry serves here: only the members that the wrapper sets.
using NetworkResurrector.Agent.PublishedLanguage.Dto;

namespace NetworkResurrector.Agent.PublishedLanguage.Commands;

public class Shutdown
{
    public ActionOwner? Owner { get; set; }
    public ActionOptions? Options { get; set; }
}

public class Restart
{
    public ActionOwner? Owner { get; set; }
    public ActionOptions? Options { get; set; }
}

public class Sleep
{
    public ActionOwner? Owner { get; set; }
    public ActionOptions? Options { get; set; }
}

public class Logout
{
    public ActionOwner? Owner { get; set; }
}

public class Lock
{
    public ActionOwner? Owner { get; set; }
}

public class Cancel
{
    public ActionOwner? Owner { get; set; }
}
