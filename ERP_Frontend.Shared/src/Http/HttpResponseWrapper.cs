/*
 * Bundles a deserialized response with its success flag and the raw HttpResponseMessage, so
 * callers can read the body later. GetResult turns the body into a GlobalResult<T2>. A 422 body is
 * read as ValidationResult<T2>, and its field errors are appended to Message, joined by <br>.
 * Other statuses are read directly, and any exception during parsing becomes a
 * GlobalErrorResult<T2> carrying the exception message.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using ERP_Frontend.Shared.Utilities;

namespace ERP_Frontend.Shared.Http
{
    public class HttpResponseWrapper<T>
    {
        public HttpResponseWrapper(T response, bool success, HttpResponseMessage httpResponseMessage)
        {
            Success = success;
            Response = response;
            HttpResponseMessage = httpResponseMessage;
        }

        public bool Success { get; set; }
        public T Response { get; set; }
        public HttpResponseMessage HttpResponseMessage { get; set; }

        public async Task<string> GetBody()
        {
            return await HttpResponseMessage.Content.ReadAsStringAsync();
        }

        public async Task<string> GetResponse()
        {
            return await HttpResponseMessage.Content.ReadAsStringAsync();
        }
        public async Task<GlobalResult<T2>> GetResult<T2>()
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            var response = await GetBody();
            GlobalResult<T2> globalResult;
            try
            {
                if (this.HttpResponseMessage.StatusCode != System.Net.HttpStatusCode.UnprocessableEntity)
                {
                    globalResult = JsonSerializer.Deserialize<GlobalResult<T2>>(response, options);
                }
                else
                {
                    globalResult = JsonSerializer.Deserialize<ValidationResult<T2>>(response, options);
                    // Example: Message "Invalid" with one error Field "Name", Message "required"
                    // becomes "Invalid<br>Name: required".
                    globalResult.Message =
                        globalResult.Message + "<br>" +
                        string.Join("<br>", ((ValidationResult<T2>)globalResult).Errors.Select(x => x.Field + ": " + x.Message));
                }
            }
            catch(Exception ex)
            {
                // Malformed JSON, or a 422 body whose Errors is null, lands here. A non-422 body
                // of JSON null is not caught and returns null.
                globalResult = new GlobalErrorResult<T2>() { Message = ex.Message };
            }

            return globalResult;
        }
    }
}
