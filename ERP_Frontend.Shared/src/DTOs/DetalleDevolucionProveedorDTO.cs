using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Supplier return line. Quantity is capped by a one-time maximum, and totals are computed on
    /// read.
    /// </summary>
    public class DetalleDevolucionProveedorDTO
    {
        private decimal _cantidadAnterior;
        private decimal? _impuestoNeto;
        private decimal _maxQuantity;
        private bool _maxInitialized;

        [Key]
        public int IdDevolucionProveedor { get; set; }

        [Key]
        public short NumeroLinea { get; set; }

        [StringLength(20)]
        public string Codigo { get; set; }

        // Propiedad protegida que interceptará todas las asignaciones de cantidad
        public decimal Cantidad
        {
            get => _cantidadAnterior;
            // Zero, negative or above-max values are dropped silently. A valid change rescales the
            // discount per unit. Example: discount 30 on quantity 3 becomes 20 when quantity is
            // set to 2.
            set
            {
                // Solo aceptar el valor si es mayor que cero y no mayor que máximo
                if (value > 0 && value <= _maxQuantity)
                {
                    // Calcular el monto del descuento proporcional basado en la nueva cantidad
                    if (MontoDescuento != null && MontoDescuento > 0)
                    {
                        // No divide-by-zero, because _cantidadAnterior starts at 1 and only ever
                        // takes positive values.
                        var montoUnitarioDescuento = (MontoDescuento ?? 0) / _cantidadAnterior;
                        UpdateDiscountAmmount(montoUnitarioDescuento * value);
                    }

                    _cantidadAnterior = value;
                }
                // Los valores no válidos se ignoran manteniendo el valor anterior
            }
        }

        [StringLength(15)]
        public string UnidadMedida { get; set; }

        [StringLength(20)]
        public string UnidadMedidaComercial { get; set; }

        [StringLength(200)]
        public string Detalle { get; set; }
        public decimal PrecioUnitario { get; set; }

        /// <summary>
        /// Computed; incoming values are ignored.
        /// </summary>
        public decimal MontoTotal
        {
            get { return PrecioUnitario * Cantidad; }
            set { } // Evita errores al deserializar
        }

        public decimal? MontoDescuento { get; set; }

        [StringLength(80)]
        public string? NaturalezaDescuento { get; set; }

        public decimal SubTotal
        {
            get { return MontoTotal - (MontoDescuento ?? 0); }
            set { } // Evita errores al deserializar
        }

        public decimal? PrecioAnterior { get; set; }

        // Calculado como SubTotal + ImpuestoNeto
        public decimal MontoTotalLinea
        {
            get { return SubTotal + (ImpuestoNeto ?? 0); }
            set { } // Evita errores al deserializar
        }

        [StringLength(15)]
        public string? PartidaArancelaria { get; set; }

        public decimal? ImpuestoNeto
        {
            get
            {
                // A stored positive tax wins. Zero or null falls back to ImpuestoNetoUnitario *
                // Cantidad.
                return (_impuestoNeto ?? 0) > 0 ? _impuestoNeto : (ImpuestoNetoUnitario * Cantidad);
            }
            set
            {
                _impuestoNeto = value; // Guardamos el valor en _impuestoNeto
            }
        }


        public decimal? BaseImponible { get; set; } // aplica solo para Tarifa de IVA diferente a 0 y 1 (Exento)

        // Método seguro para establecer la cantidad máxima
        public void SetMaxQuantity(decimal max)
        {
            // El valor máximo solo se establece la primera vez
            if (!_maxInitialized)
            {
                _maxInitialized = true;
                _maxQuantity = max;
            }
        }

        public void UpdateDiscountAmmount(decimal montoDescuento)
        {
            MontoDescuento = montoDescuento;
        }

        public decimal ImpuestoNetoUnitario { get; set; }

        // Constructor por defecto
        public DetalleDevolucionProveedorDTO()
        {
            // Deserialization can set Cantidad before SetMaxQuantity runs; this large default max
            // lets those values through.
            _cantidadAnterior = 1;
            _impuestoNeto = 0;
            _maxQuantity = 999999999999L;
            _maxInitialized = false;
        }
    }
}
