using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Supplier with phones and bank accounts; collections are never null after construction.
    /// </summary>
    public class ProveedorDTO
    {
        public ProveedorDTO()
        {
            ProveedorTelefonos = new HashSet<ProveedorTelefonoDTO>();
            ProveedorCuentaBancaria = new HashSet<ProveedorCuentaBancariaDTO>();
            // Removed phones and accounts are kept apart so the save can delete them.
            ProveedorTelefonosDeleted = new HashSet<ProveedorTelefonoDTO>();
            ProveedorCuentaBancariaDeleted = new HashSet<ProveedorCuentaBancariaDTO>();
        }

        public int IdProveedor { get; set; }

        public int IdContribuyente { get; set; }

        [StringLength(50)]
        public string? Contacto { get; set; }

        [StringLength(150)]
        public string? Correo { get; set; }

        public decimal? LimiteCredito { get; set; }

        private decimal? saldoActual;
        /// <summary>
        /// Reads never return null: a missing balance reads as 0.
        /// </summary>
        public decimal? SaldoActual { get => saldoActual.GetValueOrDefault(); set => saldoActual = value; }

        [StringLength(100)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
        public string Nombre { get; set; } = null!;

        [StringLength(2)]
        public string IdentificacionTipo { get; set; } = "01";

        [StringLength(20)]
        public string? IdentificacionNumero { get; set; }

        [StringLength(3)]
        public string? IdPais { get; set; }

        /// <summary>
        /// Defaults to province 1.
        /// </summary>
        public int? IdProvincia { get; set; } = 1;

        public int? IdCanton { get; set; }

        public int? IdDistrito { get; set; }

        [StringLength(250)]
        public string? OtrasSenas { get; set; }

        public DateTime FechaRegistro { get; set; }

        public DateTime? FechaModifica { get; set; }

        public bool Eliminado { get; set; }

        public string? IdSucursal { get; set; }

        [StringLength(6)]
        public string? CodigoActividad { get; set; }

        public virtual ICollection<ProveedorTelefonoDTO> ProveedorTelefonos { get; set; }
        public virtual ICollection<ProveedorCuentaBancariaDTO> ProveedorCuentaBancaria { get; set; }

        public virtual ICollection<ProveedorTelefonoDTO> ProveedorTelefonosDeleted { get; set; }
        public virtual ICollection<ProveedorCuentaBancariaDTO> ProveedorCuentaBancariaDeleted { get; set; }

    }
}
