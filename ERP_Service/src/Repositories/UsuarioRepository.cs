using AutoMapper;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Repositories
{
    /// <summary>
    /// Local copy of the users: SaveUsers stores the users synced from the main server with their
    /// accesses and taxpayer links, and the login of ERP_Backend.Auth reads them back as UsuarioDTO.
    /// </summary>
    public class UsuarioRepository : IUsuarioRepository, IUserAuthService
    {
        protected readonly AppDbContext _context;
        private readonly IMapper _mapper;

        public UsuarioRepository(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        public void SaveUsers(List<Usuario> usuarios)
        {
            var ids = usuarios.Select(x => x.IdUsuario).ToList();
            var usuariosInDB = _context.Usuarios
                .Include(x => x.UsuarioAccesos)
                .Include(x => x.ContribuyenteUsuarios)
                .Where(x => ids.Contains(x.IdUsuario))
                .ToDictionary(x => x.IdUsuario);

            foreach (var usuario in usuarios)
            {
                // Navigations that came with the JSON are dropped so that only these rows are
                // written; UsuarioAccesoRepository skips the accesses flagged Eliminado.
                var accesos = usuario.UsuarioAccesos.ToList();
                var contribuyentes = usuario.ContribuyenteUsuarios.ToList();
                accesos.ForEach(x => x.IdUsuarioNavigation = null!);
                contribuyentes.ForEach(x => { x.IdUsuarioNavigation = null!; x.IdContribuyenteNavigation = null!; });
                usuario.UsuarioAccesos = new List<UsuarioAcceso>();
                usuario.ContribuyenteUsuarios = new List<ContribuyenteUsuario>();
                usuario.IdContribuyenteNavigation = null;

                if (!usuariosInDB.TryGetValue(usuario.IdUsuario, out var usuarioToUpdate))
                {
                    usuario.FechaRegistro = usuario.FechaRegistro == default ? DateTime.Now : usuario.FechaRegistro;
                    usuarioToUpdate = usuario;
                    _context.Usuarios.Add(usuarioToUpdate);
                }
                else
                {
                    _context.Entry(usuarioToUpdate).CurrentValues.SetValues(usuario);
                }

                // The incoming accesses and taxpayer links replace the stored ones.
                Replace(usuarioToUpdate.UsuarioAccesos, accesos, (a, b) => a.IdAcceso == b.IdAcceso);
                Replace(usuarioToUpdate.ContribuyenteUsuarios, contribuyentes, (a, b) => a.IdContribuyente == b.IdContribuyente);
            }

            _context.SaveChanges();
        }

        /// <summary>
        /// Stored rows missing from incoming are deleted, matching ones take the incoming values
        /// and the rest are added.
        /// </summary>
        private void Replace<T>(ICollection<T> stored, List<T> incoming, Func<T, T, bool> sameKey) where T : class
        {
            foreach (var item in stored.Where(x => !incoming.Any(i => sameKey(x, i))).ToList())
            {
                stored.Remove(item);
                _context.Remove(item);
            }
            foreach (var item in incoming)
            {
                var existing = stored.FirstOrDefault(x => sameKey(x, item));
                if (existing != null)
                    _context.Entry(existing).CurrentValues.SetValues(item);
                else
                    stored.Add(item);
            }
        }

        public Dictionary<int, string> GetNombresByIds(List<int> userIds)
        {
            return _context.Usuarios.AsNoTracking()
                .Where(x => userIds.Contains(x.IdUsuario))
                .ToDictionary(x => x.IdUsuario, x => x.Nombre);
        }

        public UsuarioDTO GetUserByIdentification(string identificationNumber)
        {
            return _mapper.Map<UsuarioDTO>(_context.Usuarios.AsNoTracking().FirstOrDefault(x => x.Cedula == identificationNumber));
        }

        /// <summary>
        /// The quick access code belongs to the user's link with the taxpayer, so only users linked
        /// to idContribuyente are found.
        /// </summary>
        public UsuarioDTO GetUserByAccessCode(int idContribuyente, string encodedAccessCode)
        {
            var link = _context.ContribuyenteUsuarios.AsNoTracking()
                .Include(x => x.IdUsuarioNavigation)
                .FirstOrDefault(x => x.IdContribuyente == idContribuyente && x.CodigoAccesoRapido == encodedAccessCode);
            if (link == null)
                return null;

            var usuario = _mapper.Map<UsuarioDTO>(link.IdUsuarioNavigation);
            usuario.IdContribuyente = idContribuyente;
            usuario.CodigoAccesoRapido = link.CodigoAccesoRapido;
            return usuario;
        }
    }
}
