using AutoMapper;
using AutoMapper.QueryableExtensions;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ERP_Service.Repositories
{
    /// <summary>
    /// Saves and reads taxpayers; the update path replaces related branches, terminals, activities,
    /// administration and invoice format wholesale.
    /// </summary>
    public class ContribuyenteRepository : IContribuyenteRepository, IContribuyenteAuthService
    {
        protected readonly AppDbContext _context;
        private readonly IMapper _mapper;

        public ContribuyenteRepository(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        public void Save(List<Contribuyente> contribuyentes)
        {
            // Update contribuyentes already in the database
            List<int> IdsInDB = _context.Contribuyentes.Where(x => contribuyentes.Select(i => i.IdContribuyente).Contains(x.IdContribuyente)).Select(x => x.IdContribuyente).ToList();
            // Membership in IdsInDB decides update versus insert, so any id not already stored,
            // including an unset one, goes to Insert.
            foreach (var contribuyente in contribuyentes.Where(x => IdsInDB.Contains(x.IdContribuyente)))
            {

                // The includes load the related rows so the replacements in
                // UpdateContribuyenteProperties act on collections the context already tracks.
                var contribuyenteToUpdate = _context.Contribuyentes
                    .Include(x => x.ContribuyenteAdministracion)
                    .Include(x => x.ContribuyenteActividadEconomicas)
                    .Include(x => x.Sucursals).ThenInclude(x => x.Terminals)
                    .Include(x => x.FacturasFormato)
                    .Where(x => x.IdContribuyente == contribuyente.IdContribuyente)
                    .FirstOrDefault();

                if (contribuyenteToUpdate == null) // shouldn't happen
                    continue;

                UpdateContribuyenteProperties(contribuyente, contribuyenteToUpdate);
            }

            // Insert new contribuyentes into the database
            foreach (var contribuyenteToInsert in contribuyentes.Where(x => !IdsInDB.Contains(x.IdContribuyente)))
                Insert(contribuyenteToInsert);

            // Nothing is written until this single SaveChanges, so the whole batch of updates and
            // inserts is committed together.
            _context.SaveChanges();
        }

        private void UpdateContribuyenteProperties(Contribuyente contribuyente, Contribuyente contribuyenteToUpdate)
        {
            contribuyenteToUpdate.Nombre = contribuyente.Nombre;
            contribuyenteToUpdate.IdentificacionTipo = contribuyente.IdentificacionTipo;
            contribuyenteToUpdate.IdentificacionNumero = contribuyente.IdentificacionNumero;
            contribuyenteToUpdate.NombreComercial = contribuyente.NombreComercial;
            contribuyenteToUpdate.Provincia = contribuyente.Provincia;
            contribuyenteToUpdate.Canton = contribuyente.Canton;
            contribuyenteToUpdate.Distrito = contribuyente.Distrito;
            contribuyenteToUpdate.Barrio = contribuyente.Barrio;
            contribuyenteToUpdate.OtrasSenas = contribuyente.OtrasSenas;
            contribuyenteToUpdate.TelCodigoPais = contribuyente.TelCodigoPais;
            contribuyenteToUpdate.TelNumTelefono = contribuyente.TelNumTelefono;
            contribuyenteToUpdate.FaxCodigoPais = contribuyente.FaxCodigoPais;
            contribuyenteToUpdate.FaxNumTelefono = contribuyente.FaxNumTelefono;
            contribuyenteToUpdate.CorreoElectronico = contribuyente.CorreoElectronico;
            contribuyenteToUpdate.HaciendaUsuario = contribuyente.HaciendaUsuario;
            contribuyenteToUpdate.FechaModifica = System.DateTime.Now;
            contribuyenteToUpdate.HaciendaContrasena = contribuyente.HaciendaContrasena;
            contribuyenteToUpdate.Estado = contribuyente.Estado;
            contribuyenteToUpdate.FechaRegistro = contribuyente.FechaRegistro;
            contribuyenteToUpdate.CodigoPais = contribuyente.CodigoPais;
            contribuyenteToUpdate.FechaPago = contribuyente.FechaPago;
            contribuyenteToUpdate.CorreoCobro = contribuyente.CorreoCobro;
            contribuyenteToUpdate.OtrasSenasExtranjero = contribuyente.OtrasSenasExtranjero;

            // Activities flagged Eliminado are dropped from the incoming list, so only those not
            // marked deleted stay attached to the stored taxpayer.
            contribuyenteToUpdate.ContribuyenteActividadEconomicas = contribuyente.ContribuyenteActividadEconomicas.Where(x => !x.Eliminado).ToList();
            contribuyenteToUpdate.ContribuyenteAdministracion = contribuyente.ContribuyenteAdministracion;
            // Branches arrive with their terminals and replace the stored collection as given by
            // the caller.
            contribuyenteToUpdate.Sucursals = contribuyente.Sucursals;
            contribuyenteToUpdate.FacturasFormato = contribuyente.FacturasFormato;
        }

        private void Insert(Contribuyente contribuyenteToInsert)
        {
            // New rows always get both timestamps from the server clock, whatever values came in.
            contribuyenteToInsert.FechaRegistro = System.DateTime.Now;
            contribuyenteToInsert.FechaModifica = System.DateTime.Now;
            _context.Contribuyentes.Add(contribuyenteToInsert);
        }

        public ContribuyenteDTO GetContribuyente(int idContribuyente)
        {
            return _mapper.Map<ContribuyenteDTO>
                (
                    _context.Contribuyentes.AsNoTracking()
                    .FirstOrDefault
                    (x => 
                        x.IdContribuyente == idContribuyente
                    )
                );
        }

        /// <summary>
        /// Read-only lookup; returns the logo of the first invoice format found for the taxpayer,
        /// or null when none exists.
        /// </summary>
        public byte[] GetLogo(int idContribuyente)
        {
            return _context.FacturasFormatos.AsNoTracking()
                                            .FirstOrDefault(x => x.IdContribuyente == idContribuyente)?.Logo;
        }
    }
}
