using System.Text;

namespace NetworkResurrector.Agent.Wrapper.Tests;

// Stands where the network would: keeps each request with its body and answers an empty JSON result.
internal class RecordingHandler(List<(HttpRequestMessage Request, string Body)> sent) : HttpMessageHandler
{
    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken
    )
    {
        sent.Add((request, await request.Content!.ReadAsStringAsync(cancellationToken)));
        return new HttpResponseMessage { Content = new StringContent("{}", Encoding.UTF8, "application/json") };
    }
}
