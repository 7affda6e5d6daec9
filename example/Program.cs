// A back end's part: it registers the library and sends the action it is asked for to the machine's agent.
using NetworkResurrector.Agent.Wrapper;
using NetworkResurrector.Agent.Wrapper.Services;

var builder = WebApplication.CreateBuilder(args);
builder.Services.UseResurrectorAgentServices();
var app = builder.Build();

app.MapPost(
    "/{action}/{machine}/{port:int}",
    async (string action, string machine, int port, IResurrectorAgentService agent) =>
        action switch
        {
            "shutdown" => Results.Ok(await agent.Shutdown(machine, port)),
            "restart" => Results.Ok(await agent.Restart(machine, port)),
            "sleep" => Results.Ok(await agent.Sleep(machine, port)),
            "logout" => Results.Ok(await agent.Logout(machine, port)),
            "lock" => Results.Ok(await agent.Lock(machine, port)),
            "cancel" => Results.Ok(await agent.Cancel(machine, port)),
            _ => Results.NotFound(),
        }
);

app.Run();
