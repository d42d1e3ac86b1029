/*
 * Base of the controllers that work for a signed-in till user: routes, Bearer authorization, the
 * user read from the token's claims, and forwarding of a request to the main ERP server (BaseUrl)
 * without making the till wait for it.
 */
using AutoMapper;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Repositories.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Net.Http.Json;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public abstract class BaseController : ControllerBase
    {
        protected BaseController(IMapper mapper, IConfiguracionServicioRepository configuracionServicioRepository)
        {
        }

        /// <summary>
        /// The user of the request's token; the extension is called by name, since this.GetUser()
        /// would call this method again.
        /// </summary>
        protected UsuarioDTO GetUser() => ERP_Backend.Shared.Extensions.Controller.GetUser(this);

        /// <summary>
        /// Sends data to the main ERP server at BaseUrl + path with the caller's token, in the
        /// background: the answer to the till does not wait for it, and a failure is only logged.
        /// </summary>
        protected void SendDataToMainService(string path, HttpMethod method, object data)
        {
            var logger = HttpContext.RequestServices.GetRequiredService<ILogger<BaseController>>();
            try
            {
                var client = HttpContext.RequestServices.GetRequiredService<IHttpClientFactory>().CreateClient();
                client.BaseAddress = new Uri(HttpContext.RequestServices.GetRequiredService<IConfiguration>().GetValue<string>("BaseUrl"));
                var request = new HttpRequestMessage(method, path) { Content = JsonContent.Create(data) };
                var authorization = Request.Headers.Authorization.ToString();
                if (!string.IsNullOrEmpty(authorization)) request.Headers.TryAddWithoutValidation("Authorization", authorization);

                _ = Task.Run(async () =>
                {
                    try
                    {
                        using var response = await client.SendAsync(request);
                        if (!response.IsSuccessStatusCode)
                            logger.LogWarning("SendDataToMainService {Method} {Path} -> {StatusCode}", method, path, response.StatusCode);
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex, "SendDataToMainService {Method} {Path} falló", method, path);
                    }
                });
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "SendDataToMainService {Method} {Path} falló", method, path);
            }
        }
    }
}
