/*
 * Calls the backend's authentication endpoints through the HttpClient held by IHttpService. It
 * covers password login, security-code and access-code login, token renewal and security-code
 * validation. Each call serializes its DTO as JSON, posts it, and deserializes the body without
 * regard to property-name case. Login responses are parsed on success and also on 401, so a
 * rejected login comes back as a DTO rather than an exception. A 500 body is read as GlobalResult
 * and rethrown as ApplicationException with its Message; any other status is rethrown with the raw
 * body. ValidateSecurityCode reports every failure as a GlobalResult with Status false instead of
 * throwing.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Frontend.Shared.Repositories.Interfaces;
using ERP_Frontend.Shared.Utilities;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace ERP_Frontend.Shared.Repositories;

public class AccountsRepository: IAccountsRepository, ILocalAccountsRepository
{
    /// <summary>
    /// Requests use relative paths such as "Authentication/Login", so the client behind this
    /// service must have a BaseAddress set.
    /// </summary>
    private readonly IHttpService _httpService;


    public AccountsRepository(IHttpService httpService)
    {
        _httpService = httpService;
    }
    /// <summary>
    /// A new options object is built on each access; case-insensitive matching lets camelCase JSON
    /// fill PascalCase properties.
    /// </summary>
    private JsonSerializerOptions defaultJsonSerializerOptions => new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

    public async Task<AuthenticationResponseDTO> Login(AuthenticationRequestDTO data)
    {
        var dataJson = JsonSerializer.Serialize(data);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        HttpResponseMessage response = await _httpService.httpClient.PostAsync("Authentication/Login", stringContent);

        // A 401 body is read like a success body, so callers must inspect the returned DTO to tell
        // a rejected login from an accepted one.
        if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.Unauthorized)
        {
            return await Deserialize<AuthenticationResponseDTO>(response, defaultJsonSerializerOptions);
        }
        if (response.StatusCode == HttpStatusCode.InternalServerError)
        {
            var options = new JsonSerializerOptions {PropertyNameCaseInsensitive = true};
            var responseBody = await response.Content.ReadAsStringAsync();
           var globalResult=  JsonSerializer.Deserialize<GlobalResult>(responseBody, options);
            throw new ApplicationException(globalResult?.Message);

        }

        // Any other status, for example 400 or 404, throws with the raw response body as the
        // message.
        throw new ApplicationException(response.Content.ReadAsStringAsync().Result);
    }
    /// <summary>
    /// Security-code overload: any failure is rethrown as a plain Exception whose message holds the
    /// response body, data.ToString(), the original message and its stack trace.
    /// </summary>
    public async Task<AuthenticationResponseDTO> Login(AuthenticationRequestBySecurityCodeDTO data)
    {
        // Starts empty so the catch can still build its message when the request fails before any
        // body is read.
        string stringResponse = string.Empty;
        try
        {
            var dataJson = JsonSerializer.Serialize(data);
            var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

            HttpResponseMessage response = await _httpService.httpClient.PostAsync("Authentication/LoginWithCode", stringContent);
            // The body is captured here for the error message; manageLoginResponse then reads the
            // same content again.
            stringResponse = await response.Content.ReadAsStringAsync();

            return await manageLoginResponse(response);

        }
        catch (Exception ex)
        {
            throw new Exception($"Error en AccountsRepository.Login // Response: {stringResponse} // {data.ToString()} // {ex.Message} // {ex.StackTrace}");
        }
    }
    public async Task<AuthenticationResponseDTO> LoginUsingAccessCode(AuthenticationRequestByAccessCodeDTO data)
    {
        var dataJson = JsonSerializer.Serialize(data);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        HttpResponseMessage response = await _httpService.httpClient.PostAsync("Authentication/LoginUsingAccessCode", stringContent);

        return await manageLoginResponse(response);
    }

    /// <summary>
    /// Shared status handling for the code-based logins, with the same rules as the password Login:
    /// success and 401 deserialize, 500 rethrows GlobalResult.Message, and anything else rethrows
    /// the raw body.
    /// </summary>
    private async Task<AuthenticationResponseDTO> manageLoginResponse(HttpResponseMessage response)
    {

        if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.Unauthorized)
        {
            return await Deserialize<AuthenticationResponseDTO>(response, defaultJsonSerializerOptions);
        }
        if (response.StatusCode == HttpStatusCode.InternalServerError)
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            var responseBody = await response.Content.ReadAsStringAsync();
            var globalResult = JsonSerializer.Deserialize<GlobalResult>(responseBody, options);
            // A 500 body that is the JSON literal null gives a null globalResult, so the exception
            // message is null.
            throw new ApplicationException(globalResult?.Message);

        }

        throw new ApplicationException(response.Content.ReadAsStringAsync().Result);
    }

    /// <summary>
    /// Renewal also deserializes a 401 body into UserToken, so a refused renewal returns an object
    /// rather than throwing; there is no separate 500 branch.
    /// </summary>
    public async Task<UserToken> RegenerateToken(TokenInfo loginData)
    {
        var dataJson = JsonSerializer.Serialize(loginData);
        var stringContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

        HttpResponseMessage response = await _httpService.httpClient.PostAsync("Authentication/RegenerateToken", stringContent);

        if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.Unauthorized)
        {
            return await Deserialize<UserToken>(response, defaultJsonSerializerOptions);
        }

        throw new ApplicationException(response.Content.ReadAsStringAsync().Result);
    }

    public async Task<GlobalResult> ValidateSecurityCode(string securityCode, int idContribuyente)
    {
        try
        {
            // Escaping keeps characters such as & or + in the code from splitting or changing the
            // query string.
            var encodedCode = Uri.EscapeDataString(securityCode);
            var response = await _httpService.httpClient.GetAsync($"Authentication/ValidateSecurityCode?securityCode={encodedCode}&idContribuyente={idContribuyente}");
            var responseString = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {

                var result = JsonSerializer.Deserialize<GlobalResult>(responseString, defaultJsonSerializerOptions);
              
                // A body of JSON null deserializes to null, which is replaced by a failure result
                // so callers never receive null.
                if(result == null)
                {
                    result = new GlobalResult();
                    result.Status = false;
                    result.Message = "Error al procesar respuesta";
                }
                return result;
            }

            // Any non-success status gets this fixed message; the response body is ignored.
            return new GlobalResult { Status = false, Message = "Error al validar el código de seguridad" };
        }

        catch (Exception ex)
        {
            // Connection errors, JSON errors and a null securityCode all end here as a failure
            // result.
            return new GlobalResult { Status = false, Message = "Error de conexión: " + ex.Message };
        }
    }

    private async Task<T> Deserialize<T>(HttpResponseMessage httpResponse, JsonSerializerOptions options)
    {
        var responseString = await httpResponse.Content.ReadAsStringAsync();
        return JsonSerializer.Deserialize<T>(responseString, options);
    }

}
