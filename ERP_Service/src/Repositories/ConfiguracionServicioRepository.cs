/*
 * Reads and writes ConfiguracionServicio rows, which are looked up by taxpayer id.
 * GetConfigurations returns all of them for the sync loop to walk, and the other two methods read
 * or upsert each row's access code.
 */
using ERP_Frontend.Shared.ERPService.DTOs;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Repositories
{
    public class ConfiguracionServicioRepository : IConfiguracionServicioRepository
    {
        protected readonly AppDbContext _context;

        public ConfiguracionServicioRepository(AppDbContext context)
        {
            _context = context;
        }
        public List<ConfiguracionServicio> GetConfigurations()
        {
            return  _context.ConfiguracionServicio.ToList();
        }

        /// <summary>
        /// Only the rows with an access code, the ones the sync workers can log in with.
        /// </summary>
        public List<ConfiguracionServicio> GetValidConfigurations()
        {
            return _context.ConfiguracionServicio.Where(x => !string.IsNullOrEmpty(x.CodigoAcceso)).ToList();
        }

        public ConfiguracionServicio Get(int IdContribuyente)
        {
            return _context.ConfiguracionServicio.Find(IdContribuyente);
        }

        public ConfiguracionServicio GetAsNoTracking(int IdContribuyente)
        {
            return _context.ConfiguracionServicio.AsNoTracking().FirstOrDefault(x => x.IdContribuyente == IdContribuyente);
        }

        /// <summary>
        /// Writes the given row, tracked or an untracked copy, inserting it when the id has no row;
        /// like UpdateSecurityCode it returns true whenever SaveChanges does not throw.
        /// </summary>
        public bool SaveChanges(ConfiguracionServicio configuracionServicio)
        {
            ConfiguracionServicio? stored = _context.ConfiguracionServicio.Find(configuracionServicio.IdContribuyente);
            if (stored == null)
                _context.Add(configuracionServicio);
            else if (stored != configuracionServicio)
                _context.Entry(stored).CurrentValues.SetValues(configuracionServicio);
            _context.SaveChanges();
            return true;
        }

        /// <summary>
        /// Every row with the name of its taxpayer, which stays null when the taxpayer is not stored.
        /// </summary>
        public List<ConfiguracionServicioDTO> GetAllWithContribuyenteInfo()
        {
            return (from configuracion in _context.ConfiguracionServicio
                    join contribuyente in _context.Contribuyentes on configuracion.IdContribuyente equals contribuyente.IdContribuyente into contribuyentes
                    from contribuyente in contribuyentes.DefaultIfEmpty()
                    select new ConfiguracionServicioDTO
                    {
                        IdContribuyente = configuracion.IdContribuyente,
                        CodigoAcceso = configuracion.CodigoAcceso,
                        IdTerminal = configuracion.IdTerminal,
                        IdSucursal = configuracion.IdSucursal,
                        PuertoCOM = configuracion.PuertoCOM,
                        UsaPedidosLocales = configuracion.UsaPedidosLocales,
                        UrlservicioPedidos = configuracion.UrlservicioPedidos,
                        BaudRateBalanza = configuracion.BaudRateBalanza,
                        UsaImpresoraLocal = configuracion.UsaImpresoraLocal,
                        NombreImpresora = configuracion.NombreImpresora,
                        AutoDetectarPuertoBalanza = configuracion.AutoDetectarPuertoBalanza,
                        TipoImpresion = configuracion.TipoImpresion,
                        NombreContribuyente = contribuyente.Nombre
                    }).ToList();
        }

        /// <summary>
        /// Find searches by primary key and returns null when no row matches; the ?. operator turns
        /// that into a null result.
        /// </summary>
        public string? GetSecurityCode(int IdContribuyente)
        {
            return _context.ConfiguracionServicio.Find(IdContribuyente)?.CodigoAcceso;
        }

        /// <summary>
        /// Inserts a new row when none exists for the id and otherwise overwrites the code; it
        /// returns true whenever SaveChanges does not throw.
        /// </summary>
        public bool UpdateSecurityCode(int IdContribuyente, string securityCode)
        {
            ConfiguracionServicio? configuracion = _context.ConfiguracionServicio.Find(IdContribuyente);
            if(configuracion == null)
            {
                configuracion = new ConfiguracionServicio
                {
                    IdContribuyente = IdContribuyente,
                    CodigoAcceso = securityCode
                };
                _context.Add(configuracion);
            }
            else
            {
                configuracion.CodigoAcceso = securityCode;
            }
            _context.SaveChanges();
            return true;
        }
    }
}
