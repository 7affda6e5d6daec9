// Stand-in for the data types of the agent's contract package (NetworkResurrector.Agent.PublishedLanguage),
// which no registry serves here: the wrapper calls none of their members.
namespace NetworkResurrector.Agent.PublishedLanguage.Dto;

public class ActionOwner { }

public class ActionOptions { }
