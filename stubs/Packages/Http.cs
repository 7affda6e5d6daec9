// Stand-in for the Netmash.Extensions.Http package, which no registry serves here:
// the one call the wrapper makes, handed on to System.Net.Http.Json.
using System.Net.Http.Json;

namespace Netmash.Extensions.Http;

public static class HttpClientExtensions
{
    public static async Task<TResult> ExecutePostRequest<TResult, TBody>(
        this HttpClient httpClient,
        string requestUri,
        TBody body
    )
    {
        using var response = await httpClient.PostAsJsonAsync(requestUri, body);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<TResult>())!;
    }
}
