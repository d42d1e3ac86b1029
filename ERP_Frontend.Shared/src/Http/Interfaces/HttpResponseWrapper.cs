using System.Net.Http.Headers;

namespace ERP_Frontend.Shared.Http.Interfaces;

/// <summary>
/// The local-resource variant of the HTTP service. It re-declares httpClient so it can be set
/// directly.
/// </summary>
public interface IHttpLocalService : IHttpService
{
    HttpClient httpClient {get;set;}
}

/// <summary>
/// Calls return a wrapper that carries the response status, so callers check the wrapper rather
/// than catch exceptions.
/// </summary>
public interface IHttpService
{
    public Task<string> GetResponse(string url);

    public Task<HttpResponseWrapper<object>> Delete(string url);

    public Task<HttpResponseWrapper<T>> Get<T>(string url);

    public Task<HttpResponseWrapper<object>> Post<T>(string url, T data);

    /// <summary>
    /// The two-type overloads deserialize the response body into TResponse.
    /// </summary>
    public Task<HttpResponseWrapper<TResponse>> Post<T, TResponse>(string url, T data);

    public Task<HttpResponseWrapper<object>> Put<T>(string url, T data);

    /// <summary>
    /// Sends a JSON Patch document. T must be a reference type, as JsonPatchDocument requires.
    /// </summary>
    public Task<HttpResponseWrapper<object>> Patch<T>(string url, Microsoft.AspNetCore.JsonPatch.JsonPatchDocument<T> data) where T : class;

    public Task<HttpResponseWrapper<TResponse>> Patch<T, TResponse>(string url, T data);

    /// <summary>
    /// File endpoints return the downloaded content instead of a deserialized body.
    /// </summary>
    public Task<Utilities.DownloadResponse> GetFile(string url);

    public Task<Utilities.DownloadResponse> PostFile<T>(string url, T data);

    public HttpClient httpClient { get; set; }

    /// <summary>
    /// Sets the token that later requests send in the Authorization header.
    /// </summary>
    public void SetBearerToken(string bearerToken);
    public Task<string> GetLocalResourceAsync(string requestUri);
}
