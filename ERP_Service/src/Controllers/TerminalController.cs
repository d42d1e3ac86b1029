/*
 * Looks up one terminal of the signed-in user's taxpayer by branch and terminal id and returns it
 * as a TerminalDTO; every request needs a Bearer token.
 */
using AutoMapper;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using ERP_Frontend.Shared.DTOs;

using ERP_Backend.Shared.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]")]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class TerminalController : ControllerBase
    {
        private readonly AppDbContext _context;
        private readonly IMapper _mapper;

        public TerminalController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        /// <summary>
        /// The route resolves to Terminal/Get/{idSucursal}/{idTerminal}, because the class route
        /// has no action segment.
        /// </summary>
        [HttpGet("Get/{idSucursal}/{idTerminal}")]
        public IActionResult Get(string idSucursal, string idTerminal)
        {
            var user = this.GetUser();
            var terminal = _context.Terminals.FirstOrDefault(x => x.IdContribuyente == user.IdContribuyente && x.IdSucursal == idSucursal && x.IdTerminal == idTerminal);
            // Any failure to match all three keys, including a terminal under another taxpayer,
            // gives 404 Not Found.
            if(terminal == null) return NotFound();
            return Ok(_mapper.Map<TerminalDTO>(terminal));
        }
    }
}
