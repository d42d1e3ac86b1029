/*
 * Wraps one HttpClient with JSON helpers for GET, POST, PUT, PATCH and DELETE, plus file downloads
 * and local resources. Payloads are sent as UTF-8 JSON. Responses are either returned raw inside
 * an HttpResponseWrapper, deserialized without regard to name case, or unwrapped from a
 * GlobalResult<DownloadResponse>. SetBearerToken changes the client's default Authorization
 * header, so it applies to every later request through this client, including those that other
 * classes make through the httpClient property. Non-success statuses are reported through the
 * wrapper's Success flag rather than thrown.
 */
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Frontend.Shared.Utilities;
using Microsoft.AspNetCore.JsonPatch;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace ERP_Frontend.Shared.Http;

public class HttpService : IHttpService, IHttpLocalService
{
    /// <summary>
    /// Not readonly: the httpClient setter can replace it, and a bearer token set on the old client
    /// does not carry over.
    /// </summary>
    private HttpClient _httpClient;

    private JsonSerializerOptions defaultJsonSerializerOptions => new () { PropertyNameCaseInsensitive = true };

    public HttpService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void SetBearerToken(string bearerToken)
    {
        _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", bearerToken);
    }

    public HttpClient httpClient {
        get => _httpClient;
        set { _httpClient = value; }

    }

    /// <summary>
    /// Any non-success status returns an empty string instead of throwing.
    /// </summary>
    public async Task<string> GetResponse(string url)
    {
        var responseHTTP = await _httpClient.GetAsync(url);

        if (responseHTTP.IsSuccessStatusCode)
        {
            return await responseHTTP.Content.ReadAsStringAsync();
        }
        return "";
    }
    /// <summary>
    /// Expects the body to be a GlobalResult&lt;DownloadResponse&gt; and returns its Value only
    /// when Status is true. Otherwise it writes the message to the console and returns null. A
    /// non-success status returns null without writing anything.
    /// </summary>
    public async Task<DownloadResponse> GetFile(string url)
    {
        var response = await _httpClient.GetAsync(url);
        if (response.IsSuccessStatusCode)
        {
            var jsonResponse = await response.Content.ReadFromJsonAsync<GlobalResult<DownloadResponse>>();
            if (jsonResponse != null && jsonResponse.Status)
            {
                return jsonResponse.Value;
            }
            Console.WriteLine(jsonResponse?.Message);
        }
        return null;
    }
    /// <summary>
    /// Same unwrapping as GetFile, but the payload is first posted as JSON.
    /// </summary>
    public async Task<DownloadResponse> PostFile<T>(string url, T data)
    {
        var dataJson = JsonSerializer.Serialize(data);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        var response = await _httpClient.PostAsync(url, stringContent);
        if (response.IsSuccessStatusCode)
        {
            var jsonResponse = await response.Content.ReadFromJsonAsync<GlobalResult<DownloadResponse>>();
            if (jsonResponse != null && jsonResponse.Status)
            {
                return jsonResponse.Value;
            }
            Console.WriteLine(jsonResponse?.Message);
        }
        return null;
    }

    public async Task<HttpResponseWrapper<T>> Get<T>(string url)
    {
        try
        {
            var responseHTTP = await _httpClient.GetAsync(url);

            if (responseHTTP.IsSuccessStatusCode)
            {
                // A Content-Length of zero returns default(T) as a success without deserializing,
                // because an empty string is not valid JSON. An unknown length (null) still goes
                // to deserialization.
                if (responseHTTP.Content.Headers.ContentLength == 0)
                {
                    return new HttpResponseWrapper<T>(default, true, responseHTTP);
                }
                var response = await Deserialize<T>(responseHTTP, defaultJsonSerializerOptions);
                return new HttpResponseWrapper<T>(response, true, responseHTTP);
            }
            else
            {
                return new HttpResponseWrapper<T>(default, false, responseHTTP);
            }
        }
        catch (Exception ex)
        {
            // The new exception names the URL and keeps the caught exception as its inner exception.
            throw new Exception("Get: " + url, ex);
        }
    }

    public async Task<HttpResponseWrapper<object>> Post<T>(string url, T data)
    {
        // IgnoreCycles writes null for a reference that is already being serialized, so object
        // graphs with back-references serialize without throwing. Only this overload sets it.
        var jsonOptions = new JsonSerializerOptions
        {
            ReferenceHandler = System.Text.Json.Serialization.ReferenceHandler.IgnoreCycles
        };
        var dataJson = JsonSerializer.Serialize(data, jsonOptions);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        var response = await _httpClient.PostAsync(url, stringContent);
        // Response is always null; callers read the body through the wrapper's GetBody or
        // GetResult.
        return new HttpResponseWrapper<object>(null, response.IsSuccessStatusCode, response);
    }

    public async Task<HttpResponseWrapper<TResponse>> Post<T, TResponse>(string url, T data)
    {
        var dataJson = JsonSerializer.Serialize(data);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        var response = await _httpClient.PostAsync(url, stringContent);
        if (response.IsSuccessStatusCode)
        {
            var responseDeserialized = await Deserialize<TResponse>(response, defaultJsonSerializerOptions);
            return new HttpResponseWrapper<TResponse>(responseDeserialized, true, response);
        }
        else
        {
            return new HttpResponseWrapper<TResponse>(default, false, response);
        }
    }

    public async Task<HttpResponseWrapper<object>> Put<T>(string url, T data)
    {
        var dataJson = JsonSerializer.Serialize(data);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        var response = await _httpClient.PutAsync(url, stringContent);
        return new HttpResponseWrapper<object>(null, response.IsSuccessStatusCode, response);
    }

    /// <summary>
    /// Sends only data.Operations as a JSON array, serialized with System.Text.Json.
    /// </summary>
    public async Task<HttpResponseWrapper<object>> Patch<T>(string url, JsonPatchDocument<T> data) where T : class
    {
        var dataJson = JsonSerializer.Serialize(data.Operations);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        var response = await _httpClient.PatchAsync(url, stringContent);
        return new HttpResponseWrapper<object>(null, response.IsSuccessStatusCode, response);
    }

    /// <summary>
    /// Serializes data as it is, and deserializes the body only on a success status.
    /// </summary>
    public async Task<HttpResponseWrapper<TResponse>> Patch<T, TResponse>(string url, T data)
    {
        var dataJson = JsonSerializer.Serialize(data);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        var response = await _httpClient.PatchAsync(url, stringContent);

        if (response.IsSuccessStatusCode)
        {
            var responseDeserialized = await Deserialize<TResponse>(response, defaultJsonSerializerOptions);
            return new HttpResponseWrapper<TResponse>(responseDeserialized, true, response);

        }
        else
        {
            return new HttpResponseWrapper<TResponse>(default, false, response);
        }
    }

    public async Task<HttpResponseWrapper<object>> Delete(string url)
    {
        var responseHTTP = await _httpClient.DeleteAsync(url);
        return new HttpResponseWrapper<object>(null, responseHTTP.IsSuccessStatusCode, responseHTTP);
    }

    private async Task<T> Deserialize<T>(HttpResponseMessage httpResponse, JsonSerializerOptions options)
    {
        var responseString = await httpResponse.Content.ReadAsStringAsync();
        return JsonSerializer.Deserialize<T>(responseString, options);
    }

    /// <summary>
    /// GetStringAsync throws HttpRequestException on a non-success status, unlike the wrapper
    /// methods.
    /// </summary>
    public async Task<string> GetLocalResourceAsync(string requestUri)
    {
        return await _httpClient.GetStringAsync(requestUri);
    }
}
