/*
 * Tests AccountsRepository.LoginUsingAccessCode through a real HttpService backed by a fake
 * handler. Each case fixes one status code and body, then checks the result or the exception. A
 * 200 yields the server's token, and a 401 is returned as a refusal rather than thrown. A 500
 * throws the GlobalResult message, and a 404 throws the raw body.
 */
using System.Net;
using System.Text;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Http;
using ERP_Frontend.Shared.Repositories;
using Xunit;

namespace ERP.Tests.Library;

/// <summary>Answers every request with a fixed status and JSON body, and keeps the last request.</summary>
internal sealed class FakeHandler(HttpStatusCode status, string body = "{}") : HttpMessageHandler
{
    /// <summary>
    /// Null until the first request is sent.
    /// </summary>
    public HttpRequestMessage Request { get; private set; }

    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        Request = request;
        return Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(body, Encoding.UTF8, "application/json") });
    }
}

public class AccountsRepositoryTests
{
    private static readonly AuthenticationRequestByAccessCodeDTO LoginData = new() { IdContribuyente = 7, AccessCode = "1234" };

    /// <summary>
    /// The base address ends in a slash, so a relative route resolves under /api/, which the path
    /// assertion in the 200 test checks.
    /// </summary>
    private static AccountsRepository Repository(FakeHandler handler) =>
        new(new HttpService(new HttpClient(handler) { BaseAddress = new Uri("http://erp.test/api/") }));

    [Fact]
    public async Task Login_On200_ReturnsTheServersToken()
    {
        var handler = new FakeHandler(HttpStatusCode.OK, """{"authenticated":true,"token":{"token":"abc"}}""");

        var response = await Repository(handler).LoginUsingAccessCode(LoginData);

        Assert.True(response.authenticated);
        Assert.Equal("abc", response.token.Token);
        Assert.Equal("/api/Authentication/LoginUsingAccessCode", handler.Request.RequestUri.AbsolutePath);
    }

    [Fact]
    public async Task Login_On401_ReturnsTheRefusalInsteadOfThrowing()
    {
        var handler = new FakeHandler(HttpStatusCode.Unauthorized, """{"authenticated":false,"message":"Código inválido"}""");

        var response = await Repository(handler).LoginUsingAccessCode(LoginData);

        Assert.False(response.authenticated);
        Assert.Equal("Código inválido", response.message);
    }

    [Fact]
    public async Task Login_On500_ThrowsTheGlobalResultMessage()
    {
        // The body is a GlobalResult, so the thrown ApplicationException carries its message field
        // rather than the whole JSON.
        var handler = new FakeHandler(HttpStatusCode.InternalServerError, """{"status":false,"message":"Base de datos caída"}""");

        var ex = await Assert.ThrowsAsync<ApplicationException>(() => Repository(handler).LoginUsingAccessCode(LoginData));

        Assert.Equal("Base de datos caída", ex.Message);
    }

    [Fact]
    public async Task Login_On404_ThrowsTheRawBody()
    {
        // The body is not JSON, so the exception message is the text exactly as it was received.
        var handler = new FakeHandler(HttpStatusCode.NotFound, "no such route");

        var ex = await Assert.ThrowsAsync<ApplicationException>(() => Repository(handler).LoginUsingAccessCode(LoginData));

        Assert.Equal("no such route", ex.Message);
    }
}
