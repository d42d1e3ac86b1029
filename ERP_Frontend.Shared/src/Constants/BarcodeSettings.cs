using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.Constants
{
    /// <summary>
    /// A barcode layout. Start and length pairs select substrings of the scanned code.
    /// </summary>
    public class BarcodeSettings
    {
        [Key]
        public int IdBarcodeSettings { get; set; }

        public string Nombre { get; set; }

        public int InicioCodigoProducto { get; set; }
        public int LongitudCodigoProducto { get; set; }

        public int InicioPesoProducto { get; set; }
        public int LongitudPesoProducto { get; set; }

        /// <summary>
        /// Only meaningful when IncluyePeso is true. A value of 0 would divide by zero if applied.
        /// </summary>
        public int DivisorPeso { get; set; }

        public bool IncluyePeso { get; set; }

        public int InicioPrecioTotal { get; set; }
        public int LongitudPrecioTotal { get; set; }
        public bool IncluyePrecioTotal { get; set; } = false;
        /// <summary>
        /// Expected total barcode length, 13 unless a layout overrides it.
        /// </summary>
        public int LongitudCodigoBarras { get; set; } = 13;
    }
}
