/*
 * Reads and writes ConfiguracionServicio rows, which are looked up by taxpayer id.
 * GetConfigurations returns all of them for the sync loop to walk, and the other two methods read
 * or upsert each row's access code.
 */
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;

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
