/*
 * Checks AuthHandler, a delegating HTTP handler, against a stub token source and an inner
 * FakeHandler that answers 401. The token must travel as a Bearer header, the 401 must reach the
 * caller unchanged, and the redirect callback must fire only off login paths.
 */
using System.Net;
using ERP_Frontend.Shared.Auth;
using Xunit;

namespace ERP.Tests.Library;

public class AuthHandlerTests
{
    /// <summary>
    /// Token source whose read yields the constructor's token every time; writing and removing do
    /// nothing.
    /// </summary>
    private sealed class FixedToken(string token) : ITokenProvider
    {
        public Task<string> GetTokenAsync() => Task.FromResult(token);
        public Task SetTokenAsync(string value) => Task.CompletedTask;
        public Task Remove() => Task.CompletedTask;
    }

    private static async Task<(HttpResponseMessage, FakeHandler, List<string>)> Send(string url)
    {
        var server = new FakeHandler(HttpStatusCode.Unauthorized);
        var redirects = new List<string>();
        // redirects.Add is the handler's redirect callback, so each target it reports lands in the
        // list in order.
        var client = new HttpClient(new AuthHandler(new FixedToken("jwt-1"), redirects.Add) { InnerHandler = server });
        return (await client.GetAsync(url), server, redirects);
    }

    [Fact]
    public async Task SendAsync_AddsBearerToken_AndReportsA401OutsideLogin()
    {
        var (response, server, redirects) = await Send("http://erp.test/api/Producto/List");

        Assert.Equal("Bearer", server.Request.Headers.Authorization.Scheme);
        Assert.Equal("jwt-1", server.Request.Headers.Authorization.Parameter);
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Equal(new[] { "/login?expired=true" }, redirects);
    }

    [Fact]
    public async Task SendAsync_DoesNotReportA401OnALoginPath()
    {
        var (_, _, redirects) = await Send("http://erp.test/api/authentication/login?x=1");

        Assert.Empty(redirects);
    }
}
