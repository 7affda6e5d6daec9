/*
 * Copies selected headers of the current incoming request, only Authorization, onto an outgoing
 * HttpClient's default headers.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Microsoft.Net.Http.Headers;

namespace NetworkResurrector.Agent.Wrapper.Services.Internal;

internal class HttpHeadersService
{
    private readonly IHttpContextAccessor _httpAccessor;
    private readonly string[] _headersToForward = [HeaderNames.Authorization];

    public HttpHeadersService(IHttpContextAccessor httpAccessor)
    {
        _httpAccessor = httpAccessor;
    }

    public void SetHeadersFromContext(HttpClient httpClient)
    {
        foreach (var header in _headersToForward)
        {
            // HttpContext is dereferenced directly, so this must run while an HTTP request is in
            // progress; an absent header yields an empty value and is skipped.
            var receivedHeader = _httpAccessor.HttpContext!.Request.Headers[header];
            if (receivedHeader != StringValues.Empty)
                httpClient.DefaultRequestHeaders.Add(header, receivedHeader.ToString());
        }
    }
}
