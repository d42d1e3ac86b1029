using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Unbilled expense. Subtotal and Total are always derived from Detalles, and TotalImpuestos is
    /// derived when Detalles has items.
    /// </summary>
    public class GastoNoFacturadoDTO
    {
        public long IdGastoNoFacturado { get; set; }
        public int IdContribuyente { get; set; }

        /// <summary>
        /// Range starting at 1 rejects the default 0, so a cost center must be chosen.
        /// </summary>
        [Required(ErrorMessage = "El centro de costo es requerido")]
        [Range(1, int.MaxValue, ErrorMessage = "Debe seleccionar un centro de costo")]
        public int IdCentroCosto { get; set; }

        public int? IdProveedor { get; set; }

        [Required(ErrorMessage = "La fecha del gasto es requerida")]
        public DateOnly FechaGasto { get; set; } = DateOnly.FromDateTime(DateTime.Today);

        [StringLength(50, ErrorMessage = "El número de documento no puede exceder 50 caracteres")]
        public string? NumeroDocumento { get; set; }

        public string? Observaciones { get; set; }

        [Required]
        [StringLength(3)]
        public string Moneda { get; set; } = "CRC";

        /// <summary>
        /// Range treats TipoCambio as a double, so 0 and negative values fail. The default of 1
        /// fits the default CRC currency.
        /// </summary>
        [Range(0.00001, double.MaxValue, ErrorMessage = "El tipo de cambio debe ser mayor a cero")]
        public decimal TipoCambio { get; set; } = 1m;

        public decimal TotalGasto { get; set; }

        public bool Anulado { get; set; }

        [StringLength(500)]
        public string? MotivoAnulacion { get; set; }

        public DateTime? FechaAnulacion { get; set; }

        public int? IdUsuarioAnulacion { get; set; }

        public DateTime FechaRegistro { get; set; }

        public int IdUsuarioRegistro { get; set; }

        public DateTime? FechaModifica { get; set; }

        public int? IdUsuarioModifica { get; set; }

        public string IdSucursal { get; set; } = string.Empty;

        public string? NombreCentroCosto { get; set; }

        public string? CodigoCentroCosto { get; set; }

        public string? NombreProveedor { get; set; }

        public string? NombreSucursal { get; set; }

        public string? NombreUsuarioRegistro { get; set; }

        public string? NombreUsuarioModifica { get; set; }

        public List<DetalleGastoNoFacturadoDTO> Detalles { get; set; } = new();

        /// <summary>
        /// The setter ignores its value, so a Subtotal sent by the server or model binding never
        /// overrides the sum of the lines. Without lines it is 0.
        /// </summary>
        public decimal Subtotal
        {
            get => Detalles?.Sum(d => d.Subtotal) ?? 0m;
            set { }
        }

        private decimal _totalImpuestosPersistido;

        /// <summary>
        /// Total de impuestos: si hay detalles se calcula en vivo; si no,
        /// usa el valor persistido leído del documento.
        /// </summary>
        public decimal TotalImpuestos
        {
            // With lines of tax 13 and 5 this returns 18 whatever was stored. With no lines it
            // returns the stored header value.
            get => Detalles != null && Detalles.Any()
                ? Detalles.Sum(d => d.MontoImpuesto)
                : _totalImpuestosPersistido;
            set => _totalImpuestosPersistido = value;
        }

        /// <summary>
        /// The setter ignores its value. Without lines, Total is 0 even when TotalImpuestos still
        /// holds a stored value.
        /// </summary>
        public decimal Total
        {
            get => Detalles?.Sum(d => d.MontoTotal) ?? 0m;
            set { }
        }
    }
}
