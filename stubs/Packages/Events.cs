// Stand-in for the results of the agent's contract package (NetworkResurrector.Agent.PublishedLanguage),
// which no registry serves here: the wrapper calls none of their members.
namespace NetworkResurrector.Agent.PublishedLanguage.Events;

public class ShutdownResult { }

public class RestartResult { }

public class SleepResult { }

public class LogoutResult { }

public class LockResult { }

public class CancelResult { }
