// Stand-in for the agent that runs on each machine. It takes the six commands on the agent's routes,
// prints each with the Authorization header it came with, acts on nothing and answers the action's result.
using System.Text.Json;
using NetworkResurrector.Agent.PublishedLanguage.Commands;
using NetworkResurrector.Agent.PublishedLanguage.Events;
using LockCommand = NetworkResurrector.Agent.PublishedLanguage.Commands.Lock;

var app = WebApplication.Create(args);

void Map<TCommand, TResult>(string action)
    where TResult : new() =>
    app.MapPost(
        $"host/{action}",
        (TCommand command, HttpRequest request) =>
        {
            Console.WriteLine(
                $"{action}: {JsonSerializer.Serialize(command)} Authorization: {request.Headers.Authorization}"
            );
            return new TResult();
        }
    );

Map<Shutdown, ShutdownResult>("shutdown");
Map<Restart, RestartResult>("restart");
Map<Sleep, SleepResult>("sleep");
Map<Logout, LogoutResult>("logout");
Map<LockCommand, LockResult>("lock");
Map<Cancel, CancelResult>("cancel");

app.Run();
