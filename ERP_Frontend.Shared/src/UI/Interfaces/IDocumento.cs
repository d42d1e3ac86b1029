using ERP_Frontend.Shared.DataAnnotations;
using ERP_Frontend.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http.Json;

namespace ERP_Frontend.Shared.UI.Interfaces
{
    /// <summary>
    /// Base model for a sales document. Each total is computed from the detail lines when
    /// DetallesDocumento() returns at least one line; otherwise it returns the value stored through
    /// its setter. Derived classes must override DetallesDocumento, GetOtrosCargos, MediosDePago
    /// and SetMedioPago, because the base versions throw NotImplementedException.
    /// </summary>
    public class IDocumento
    {
        /// <summary>
        /// The getter trims, but the stored value does not, so StringLength is checked against the
        /// trimmed text.
        /// </summary>
        [StringLength(20)]
        public string? NumeroConsecutivo { get => _numeroConsecutivo?.Trim(); set => _numeroConsecutivo = value; }

        /// <summary>
        /// Código de moneda
        /// </summary>
        [StringLength(3)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Moneda requerida")]
        public string Moneda { get; set; }
        public decimal? TipoCambio { get; set; }

        /// <summary>
        /// Id del tipo de documento
        /// </summary>
        [StringLength(2)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Tipo de documento requerido")]
        public string IdTipoDocumento { get; set; }


        [StringLength(100)]
        public string? CondicionVentaOtros { get; set; }

        /// <summary>
        /// Código de actividad económica emisor
        /// </summary>  
        [Required(AllowEmptyStrings = false, ErrorMessage = "Código de actividad económica requerido")]
        [StringLength(6)]
        public string CodigoActividad { get; set; }

        /// <summary>
        /// Tipo persona contribuyente que recibió exoneración provincial
        /// </summary>  
        [StringLength(12)]
        public string? ERegistroFiscal8707 { get; set; }


        #region "Receptor"

        /// <summary>
        /// Nombre del cliente
        /// </summary>        
        [Required(AllowEmptyStrings = false, ErrorMessage = "Debe seleccionar un Cliente")]
        [MinLength(3, ErrorMessage = "Debe ingresar al menos 3 caracteres")]
        public string RNombre { get; set; }

        /// <summary>
        /// Tipo de identificación
        /// </summary>        
        public string? RIdentificacionTipo { get; set; }

        /// <summary>
        /// Número de identificación del cliente
        /// </summary>        
        public string? RIdentificacionNumero { get; set; }

        /// <summary>
        /// Extranjero
        /// </summary>       
        public string? RIdentificacionExtranjero { get; set; }

        /// <summary>
        /// Nombre comercial
        /// </summary>
        public string? RNombreComercial { get; set; }

        public byte? RProvincia { get; set; }

        public byte? RCanton { get; set; }

        public byte? RDistrito { get; set; }

        /// <summary>
        /// Barrio
        /// </summary>
        public string? RBarrio { get; set; }

        /// <summary>
        /// Dirección
        /// </summary>
        public string? ROtrasSenas { get; set; }

        /// <summary>
        /// Código de país del teléfono con tres dígitos
        /// </summary>
        public int? RCodigoPais { get; set; }

        /// <summary>
        /// Contacto (teléfono)
        /// </summary>
        public int? RNumTelefono { get; set; }

        /// <summary>
        /// Código de país del fax con tres dígitos
        /// </summary>
        public int? RFaxCodigoPais { get; set; }

        /// <summary>
        /// Fax
        /// </summary>
        public int? RFaxNumTelefono { get; set; }

        /// <summary>
        /// Correo electrónico del receptor
        /// </summary>
        public string? RCorreoElectronico { get; set; }

        /// <summary>
        /// Código de actividad económica receptor
        /// </summary>  
        [StringLength(6)]
        public string? CodigoActividadReceptor { get; set; }


        public string? RcodigoJalvofen { get; set; }

        #endregion

        #region "Pago"

        public bool ComprobanteElectronico
        {
            get { return _comprobanteElectronico; }
            set { _comprobanteElectronico = value; }
        }

        /// <summary>
        /// Plazo del crédito
        /// </summary>
        [StringLength(10)]
        public string? PlazoCredito
        {
            get
            {
                // When a positive day count is set, its text form takes priority over any free
                // text stored in _plazoCredito.
                return PlazoCreditoEnDias?.ToString() ?? _plazoCredito;
            }
            set { _plazoCredito = value; }
        }
        /// <summary>
        /// Plazo del crédito en días
        /// </summary>        
        [RequiredIf("CondicionVenta", new object[] { CondicionVentaCredito, "04" }, ErrorMessage = "Plazo del crédito requerido")]
        public int? PlazoCreditoEnDias
        {
            // Zero or negative days read as null, so RequiredIf reports the term as missing on
            // credit ("02") or "04" sales.
            get { return _plazoCreditoEnDias > 0 ? _plazoCreditoEnDias : null; }
            set
            {
                _plazoCreditoEnDias = value;
                // This keeps the text term in step with the day count. Setting null here also
                // clears the text.
                PlazoCredito = _plazoCreditoEnDias == null ? null : _plazoCreditoEnDias?.ToString();
            }
        }
        /// <summary>
        /// Número de nota de crédito
        /// </summary>        
        [StringLength(50)]
        public string? NotaCxc { get; set; }
        /// <summary>
        /// "02" is the card payment type in MediosDePago and also the credit sale condition in
        /// CondicionVenta.
        /// </summary>
        const string IdMedioPagoTarjeta = "02";
        const string CondicionVentaCredito = "02";

        /// <summary>
        /// Id del receptor
        /// </summary>        
        [RequiredIf("CondicionVenta", new object[] { CondicionVentaCredito, "04" }, ErrorMessage = "El cliente debe estar registrado para tener documentos a crédito")]
        public int? IdReceptor
        {
            // An id of 0 or less reads as null, so the RequiredIf check fails for an unregistered
            // customer on a credit or "04" sale.
            get { return _idReceptor > 0 ? _idReceptor : null; }
            set { _idReceptor = value; }
        }

        /// <summary>
        /// Condición venta
        /// </summary>          
        [Required(AllowEmptyStrings = false, ErrorMessage = "Condición venta requerido")]
        public string CondicionVenta { get; set; }
        public bool EsCreditoOApartado()
        {
            // True for sale condition "02" or "04". These are the same values that make IdReceptor
            // and PlazoCreditoEnDias required.
            return CondicionVenta == CondicionVentaCredito || CondicionVenta == "04";
        }

        public bool documentoCreditoConReceptor()
        {
            // Only "02" counts here, not "04", and the receiver id must be positive.
            return CondicionVenta == CondicionVentaCredito && (IdReceptor ?? 0) > 0;
        }

        #endregion

        /// <summary>
        /// Two kinds of line count here. Assortment lines (DetalleSurtidos) add Item2 of
        /// CalcularMontosSurtidoPorTipo times Cantidad. Plain service lines add MontoTotal when
        /// their first tax's CodigoTarifa passes EsGravado. TotalServExonerado is then subtracted,
        /// so the exonerated part is not counted twice in TotalVenta.
        /// </summary>
        public decimal? TotalServGravados
        {
            get
            {
                bool isService = false, hasTaxes = false;
                decimal servTaxedSubTotal = 0, servTaxedSubTotalIva = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x=>x.validLine))
                    {
                        if (!string.IsNullOrEmpty(line.DetalleSurtidos))
                        {
                            isService = true;
                            var taxedParts = line.DetalleSurtidos.CalcularMontosSurtidoPorTipo();
                            servTaxedSubTotalIva = taxedParts.Item2;
                            servTaxedSubTotal += servTaxedSubTotalIva * line.Cantidad;                            
                        }
                        else
                        {
                            // isService is not reset per line by the assortment branch, but it is
                            // overwritten here before use. hasTaxes is never reset, so a line with
                            // no tax code keeps the previous line's result.
                            isService = line.Codigo.ComputeProductType() == (short)ProductTypeEnum.Service;
                            if (isService)//Mira si el producto es servicio
                            {
                                var impuesto = line.ImpuestosDocumento()?.FirstOrDefault();
                                if (impuesto != null && !string.IsNullOrEmpty(impuesto.CodigoTarifa))
                                {
                                    hasTaxes = impuesto.CodigoTarifa.EsGravado();
                                }
                                if (hasTaxes)//Si llego aqui es es porque no es excento ni exonerado, es Gravado
                                {
                                    servTaxedSubTotal += line.MontoTotal;
                                }
                            }
                        }
                    }                    
                }
                else
                {
                    return this._totalServGravados;
                }
                return servTaxedSubTotal - (this.TotalServExonerado);
            }
            set
            {
                _totalServGravados = value ?? 0;
            }
        }
        /// <summary>
        /// Same walk as TotalServGravados, but it uses the exempt split
        /// (CalcularMontosSurtidoExentosPorTipo) and ComputeExento. Nothing is subtracted.
        /// </summary>
        public decimal? TotalServExentos
        {
            get
            {
                bool isService = false, hasTaxes = false;
                decimal servTaxedSubTotal = 0, servTaxedSubTotalIva = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x => x.validLine))
                    {
                        if (!string.IsNullOrEmpty(line.DetalleSurtidos))
                        {                            
                            var taxedParts = line.DetalleSurtidos.CalcularMontosSurtidoExentosPorTipo();
                            servTaxedSubTotalIva = taxedParts.Item2;
                            servTaxedSubTotal += servTaxedSubTotalIva * line.Cantidad;
                        }
                        else
                        {
                            isService = line.Codigo.ComputeProductType() == (short)ProductTypeEnum.Service;
                            if (isService)//Mira si el producto es servicio
                            {
                                var impuesto = line.ImpuestosDocumento()?.FirstOrDefault();
                                if (impuesto != null && !string.IsNullOrEmpty(impuesto.CodigoTarifa))
                                {
                                    hasTaxes = impuesto.CodigoTarifa.ComputeExento();
                                }
                                if (hasTaxes)
                                {
                                    servTaxedSubTotal += line.MontoTotal;
                                }
                            }
                        }
                    }                    
                }
                else
                {
                    return this._totalServExentos;
                }
                return servTaxedSubTotal;
            }
            set { _totalServExentos = value ?? 0; }
        }
        /// <summary>
        /// Goods counterpart of TotalServGravados. Item1 of the assortment split holds the goods
        /// share, and TotalMercExonerada is subtracted at the end.
        /// </summary>
        public decimal? TotalMercanciasGravadas
        {
            get
            {
                bool isService = false, hasTaxes = false;
                decimal mercTaxedSubTotal = 0, mercTaxedSubTotalIva = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x => x.validLine))
                    {
                        if (!string.IsNullOrEmpty(line.DetalleSurtidos))
                        {
                            var taxedParts = line.DetalleSurtidos.CalcularMontosSurtidoPorTipo();
                            mercTaxedSubTotalIva = taxedParts.Item1;
                            mercTaxedSubTotal += mercTaxedSubTotalIva * line.Cantidad;
                        }
                        else
                        {
                            isService = line.Codigo.ComputeProductType() == (short)ProductTypeEnum.Service;
                            if(!isService)//Mira si el producto es servicio
                            {
                                var impuesto = line.ImpuestosDocumento()?.FirstOrDefault();
                                if (impuesto != null && !string.IsNullOrEmpty(impuesto.CodigoTarifa))
                                {
                                    hasTaxes = impuesto.CodigoTarifa.EsGravado();
                                }
                                if (hasTaxes)//Si llego aqui es es porque no es excento ni exonerado, es Gravado
                                {
                                    mercTaxedSubTotal += line.MontoTotal;
                                }
                            }                            
                        }
                    }                    
                }
                else
                {
                    return _totalMercanciasGravadas;
                }            
                return mercTaxedSubTotal - this.TotalMercExonerada;
            }
            set
            {
                this._totalMercanciasGravadas = value ?? 0;
            }
        }
        /// <summary>
        /// Goods counterpart of TotalServExentos. It uses Item1 of the exempt assortment split.
        /// </summary>
        public decimal? TotalMercanciasExentas
        {
            get
            {
                bool isService = false, hasTaxes = false;
                decimal mercTaxedSubTotal = 0, mercTaxedSubTotalIva = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x => x.validLine))
                    {                        
                        if (!string.IsNullOrEmpty(line.DetalleSurtidos))
                        {
                            var taxedParts = line.DetalleSurtidos.CalcularMontosSurtidoExentosPorTipo();
                            mercTaxedSubTotalIva = taxedParts.Item1;
                            mercTaxedSubTotal += mercTaxedSubTotalIva * line.Cantidad;
                        }
                        else
                        {
                            isService = line.Codigo.ComputeProductType() == (short)ProductTypeEnum.Service;
                            if(!isService)//Mira si el producto es servicio
                            {
                                var impuesto = line.ImpuestosDocumento()?.FirstOrDefault();
                                if (impuesto != null && !string.IsNullOrEmpty(impuesto.CodigoTarifa))
                                {
                                    hasTaxes = impuesto.CodigoTarifa.ComputeExento();
                                }
                                if (hasTaxes)
                                {
                                    mercTaxedSubTotal += line.MontoTotal;
                                }
                            }                            
                        }
                    }                    
                }
                else
                {
                    return this._totalMercanciasExentas;
                }            
                return mercTaxedSubTotal;
            }
            set
            {
                this._totalMercanciasExentas = value ?? 0;
            }
        }
        /// <summary>
        /// The setters of these combined totals do nothing. If either part is null the sum is null,
        /// which TotalVenta treats as 0.
        /// </summary>
        public decimal? TotalGravado { get { return this.TotalServGravados + this.TotalMercanciasGravadas; } set { } }
        public decimal? TotalExento { get { return this.TotalMercanciasExentas + this.TotalServExentos; } set { } }

        /// <summary>
        /// Sale total equals exempt + taxed + exonerated + not subject. Because the taxed figures
        /// already have the exoneration removed, each amount is counted once.
        /// </summary>
        public decimal TotalVenta { get { return (this.TotalExento ?? 0) + (this.TotalGravado ?? 0) + (this.TotalExonerado ?? 0) + (this.TotalNoSujeto ?? 0); } set { } }

        /// <summary>
        /// Only plain lines count, so discounts on assortment lines are left out of this sum.
        /// </summary>
        public decimal? TotalDescuentos
        {
            get
            {
                decimal totalDescuentos = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x => x.validLine))
                    {
                        
                        if (string.IsNullOrEmpty(line.DetalleSurtidos))
                        {
                            totalDescuentos += line.MontoDescuento;
                        }
                    }                    
                }
                else
                {
                    return this._totalDescuentos;
                }                
                return totalDescuentos;
            }
            set
            {
                _totalDescuentos = value.GetValueOrDefault();
            }
        }
        /// <summary>
        /// Net sale equals TotalVenta minus TotalDescuentos. This is the base for the 10% service
        /// charge.
        /// </summary>
        public decimal TotalVentaNeta { get { return this.TotalVenta - (this.TotalDescuentos ?? 0); } set { } }
        /// <summary>
        /// Adds ImpuestoNeto across valid lines, with null counted as 0. Assortment lines count
        /// here too.
        /// </summary>
        public decimal? TotalImpuesto
        {
            get
            {
                decimal totalImpuesto = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x => x.validLine))
                    {
                        totalImpuesto += line.ImpuestoNeto ?? 0;
                    }                    
                }
                else
                {
                    return this._totalImpuesto;
                }                
                return totalImpuesto;
            }
            set
            {
                _totalImpuesto = value.GetValueOrDefault();
            }
        }
        private decimal ComputeBruto()
        {
            UpdateOtrosCargos();
            return (this.TotalVentaNeta + this.TotalImpuesto.GetValueOrDefault() + this.TotalOtrosCargos.GetValueOrDefault());
        }

        /// <summary>
        /// The card total is the sum of payments whose IdMedioPago is "02". If there are card
        /// payments but their amounts add up to 0 or less, the last stored TotalComprobante is used
        /// instead. With no card payments the result is 0.
        /// </summary>
        private decimal ComputeTotalPagadoConTarjeta()
        {
            var cardPayment = (MediosDePago() ?? Enumerable.Empty<MedioPagoDocumento>())
                .Where(x => x.IdMedioPago == IdMedioPagoTarjeta);

            if (cardPayment.Count() > 0)
            {
                var total = cardPayment.Sum(x => x.Monto.GetValueOrDefault());
                // Falling back to _totalComprobante means the previous recalculation's total is
                // used. For example, card lines with null amounts count as paid in full.
                return total > 0 ? total : this._totalComprobante;
            }
            else
            {
                return 0m;
            }
        }

        // Impuestos elegibles para IVA devuelto
        private decimal ComputeEligibleTaxes()
        {
            decimal suma = 0m;

            var rows = DetallesDocumento()
                               ?.Where(x => x.validLine)
                               .ToList();

            if (rows == null || rows.Count == 0)
                return 0m;

            foreach (var r in rows)
            {

                if (!r.CabysValidoParaIVADevuelto())
                {
                    continue;
                }

                suma += (r.ImpuestoNeto ?? 0m);
            }

            return Math.Round(suma, 5);
        }

        private const decimal IvadevueltoMax = 1m;
        private static decimal Round5(decimal v) => Math.Round(v, 5);

        /// <summary>
        /// Returns 0 unless the gross, the eligible taxes and the card payment are all positive.
        /// Apart from that check, the card amount does not limit the result.
        /// </summary>
        private decimal ComputeIvaDevueltoAgainstBruto(
            decimal bruto, decimal impuestosElegibles, decimal pagadoConTarjeta)
        {
            if (bruto <= 0m || impuestosElegibles <= 0m || pagadoConTarjeta <= 0m)
                return 0m;

            var factorDevolucion = IvadevueltoMax;

            // IvadevueltoMax and factorDevolucion are equal, so their difference is always 0 and
            // this branch always runs. The refund is the full eligible tax rounded to 5 decimals. The
            // multiplication below is only reached if the factor is set apart from IvadevueltoMax.
            if (IvadevueltoMax - factorDevolucion <= 0.0000001m)
                return Round5(impuestosElegibles);

            return Round5(impuestosElegibles * factorDevolucion);
        }

        // Calculo normal
        private bool _recalcInProgress;

        /// <summary>
        /// Order matters. ComputeBruto first writes the 10% service charge, so the gross includes
        /// it. The refunded VAT is then taken from that gross and the result is stored in
        /// _totalComprobante. The flag stops a re-entrant call from recalculating while a
        /// recalculation is already running.
        /// </summary>
        public void RecalcularTotales()
        {
            // This is a plain field, not a lock. It only guards against re-entry on the same
            // thread.
            if (_recalcInProgress) return;
            _recalcInProgress = true;
            try
            {
                var bruto = ComputeBruto();
                var impuestosElegibles = ComputeEligibleTaxes();
                var pagadoTarjeta = ComputeTotalPagadoConTarjeta();

                _totalIvadevuelto = ComputeIvaDevueltoAgainstBruto(
                    bruto, impuestosElegibles, pagadoTarjeta);

                // Example: net sale 1000, tax 130 and service charge 100 give a gross of 1230. If
                // 130 of that tax is eligible and the card paid 1230, the refund is 130 and the
                // document total is 1100.
                _totalComprobante = bruto - _totalIvadevuelto;   // aquí SÍ se debe descontar
            }
            finally
            {
                _recalcInProgress = false;
            }
        }

        public decimal TotalComprobante
        {
            get { return _totalComprobante; }
            set { _totalComprobante = value; }
        }

        /// <summary>
        /// Per line, for valid non-service lines whose first tax code does not pass ComputeExento,
        /// this adds MontoTotal scaled by exoneration over rate. The exoneration is capped at the
        /// rate, so the ratio never exceeds 1. Example: rate 13, exoneration 10 and MontoTotal 1000
        /// give 769.23..., and exoneration 20 gives 1000. A rate of 0 or null adds nothing.
        /// Assortment lines are not split here.
        /// </summary>
        public decimal? TotalMercExonerada
        {
            get
            {
                var hasTaxes = false;
                var isService = false;
                decimal mercTaxedSubTotal = 0, taxedSubTotalIva = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x => x.validLine))
                    {
                        taxedSubTotalIva = 0;
                        isService = line.Codigo.ComputeProductType() == (short)ProductTypeEnum.Service;
                        if (!isService)
                        {
                            var impuesto = line.ImpuestosDocumento()?.FirstOrDefault();
                            if (impuesto != null && !string.IsNullOrEmpty(impuesto.CodigoTarifa))
                            {
                                hasTaxes = impuesto.CodigoTarifa.ComputeExento();
                                // Convert.ToDecimal turns a null PorcentajeExoneracion into 0, and
                                // it throws if the value cannot be converted.
                                var porcentajeExo = Convert.ToDecimal(impuesto.PorcentajeExoneracion) >= (impuesto.Tarifa ?? 0) ? (impuesto.Tarifa ?? 0) : Convert.ToDecimal(impuesto.PorcentajeExoneracion);
                                
                                var valorPorExo = porcentajeExo;
                                if (!hasTaxes)
                                {                                    
                                    taxedSubTotalIva = ((impuesto.Tarifa ?? 0) > 0 ? valorPorExo / (impuesto.Tarifa ?? 0) : 0) * line.MontoTotal;
                                    mercTaxedSubTotal += taxedSubTotalIva;                                    
                                }
                            }
                        }
                    }                    
                }
                else
                {
                    return _totalMercExonerada;
                }                                
                return mercTaxedSubTotal;
            }
            set
            {
                _totalMercExonerada = value ?? 0;
            }
        }
        /// <summary>
        /// Service counterpart of TotalMercExonerada. It uses the same capped exoneration-over-rate
        /// ratio on MontoTotal.
        /// </summary>
        public decimal? TotalServExonerado
        {
            get
            {
                bool hasTaxes = false;
                bool isService = false;
                decimal servExoneradoSubTotal = 0, taxedSubTotalIva = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x=>x.validLine))
                    {
                        taxedSubTotalIva = 0;
                        isService = line.Codigo.ComputeProductType() == (short)ProductTypeEnum.Service;
                        if (isService)
                        {
                            var impuesto = line.ImpuestosDocumento()?.FirstOrDefault();
                            if (impuesto != null && !string.IsNullOrEmpty(impuesto.CodigoTarifa))
                            {
                                hasTaxes = impuesto.CodigoTarifa.ComputeExento();                                
                                var porcentajeExo = Convert.ToDecimal(impuesto.PorcentajeExoneracion) >= (impuesto.Tarifa ?? 0) ? (impuesto.Tarifa ?? 0) : Convert.ToDecimal(impuesto.PorcentajeExoneracion);
                                
                                var valorPorExo = porcentajeExo;
                                if (!hasTaxes)
                                {                                    
                                    taxedSubTotalIva = ((impuesto.Tarifa ?? 0) > 0 ? valorPorExo / (impuesto.Tarifa ?? 0) : 0) * line.MontoTotal;
                                    servExoneradoSubTotal += taxedSubTotalIva;
                                }
                            }
                        }
                    }                    
                }
                else
                {
                    return this._totalServExonerado;
                }              
                return servExoneradoSubTotal;
            }
            set
            {
                this._totalServExonerado = value ?? 0;
            }
        }
        public decimal? TotalExonerado { get { return this.TotalMercExonerada + this.TotalServExonerado; } set { } }

        public decimal? TotalIvadevuelto { get => this._totalIvadevuelto; set => this._totalIvadevuelto = value ?? 0; }


        /// <summary>
        /// Reads the sum of MontoCargo from GetOtrosCargos and never from a stored field. Assigning
        /// to it has no effect. It reflects the 10% charge only after UpdateOtrosCargos has run.
        /// </summary>
        public decimal? TotalOtrosCargos
        {
            get
            {
                var otrosCargos = GetOtrosCargos();
                return otrosCargos?.Sum(x => x.MontoCargo) ?? 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// Ids de medios de pago
        /// </summary> 
        [Required(AllowEmptyStrings = false, ErrorMessage = "Medio de pago requerido")]
        public string IdMedioPago { get; set; }

        /// <summary>
        /// Only the first other-charge whose TipoDocumento matches IdTipoDocumentoImpuestoServicio
        /// is updated. If that field is null or no charge matches, nothing changes. This writes
        /// into the list from GetOtrosCargos, so the change is only kept if that method returns the
        /// same list each time.
        /// </summary>
        private void UpdateOtrosCargos()
        {
            var otrosCargos = GetOtrosCargos();
            var cargoServicio = otrosCargos?.FirstOrDefault(x => x.TipoDocumento == this.IdTipoDocumentoImpuestoServicio);
            if (cargoServicio != null)
                cargoServicio.MontoCargo = TotalVentaNeta * 0.10m;//10% sobre el total venta    
        }
        public int? IdOrigenDocumento { get; set; }
        public short? IdTipoPrecioTerminal { get; set; }

        /// <summary>
        /// Assortment amounts from the no-subject split are multiplied by Cantidad, like the taxed
        /// and exempt totals. Plain service lines count when their tax code passes ComputeNoSujeta.
        /// </summary>
        public decimal? TotalServNoSujeto
        {
            get
            {
                bool isService = false, hasTaxes = false;
                decimal servTaxedSubTotal = 0, servTaxedSubTotalIva = 0;
                if(DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x => x.validLine))
                    {
                        if (!string.IsNullOrEmpty(line.DetalleSurtidos))
                        {                            
                            var taxedParts = line.DetalleSurtidos.CalcularMontosSurtidoNoSujetosPorTipo();
                            servTaxedSubTotalIva = taxedParts.Item2;
                            servTaxedSubTotal += servTaxedSubTotalIva * line.Cantidad;
                        }
                        else
                        {
                            isService = line.Codigo.ComputeProductType() == (short)ProductTypeEnum.Service;
                            if (isService)//Mira si el producto es servicio
                            {
                                var impuesto = line.ImpuestosDocumento()?.FirstOrDefault();
                                if (impuesto != null && !string.IsNullOrEmpty(impuesto.CodigoTarifa))
                                {
                                    hasTaxes = impuesto.CodigoTarifa.ComputeNoSujeta();
                                }
                                if (hasTaxes)//Si llego aqui es porque es No Sujeta
                                {
                                    servTaxedSubTotal += line.MontoTotal;
                                }
                            }
                        }
                    }
                }
                else
                {
                    return this._totalServNoSujeto;
                }
                return servTaxedSubTotal;
            }
            // Unlike the other setters, this keeps null. TotalNoSujeto then becomes null, and
            // TotalVenta counts that as 0.
            set { _totalServNoSujeto = value; }
        }
        /// <summary>
        /// Goods counterpart of TotalServNoSujeto. It uses Item1 of the split, also times
        /// Cantidad.
        /// </summary>
        public decimal? TotalMercNoSujeta
        {
            get
            {
                bool isService = false, hasTaxes = false;
                decimal mercTaxedSubTotal = 0, mercTaxedSubTotalIva = 0;
                if (DetallesDocumento()?.Count > 0)
                {
                    foreach (var line in DetallesDocumento().Where(x => x.validLine))
                    {
                        if (!string.IsNullOrEmpty(line.DetalleSurtidos))
                        {
                            var taxedParts = line.DetalleSurtidos.CalcularMontosSurtidoNoSujetosPorTipo();
                            mercTaxedSubTotalIva = taxedParts.Item1;
                            mercTaxedSubTotal += mercTaxedSubTotalIva * line.Cantidad;
                        }
                        else
                        {
                            isService = line.Codigo.ComputeProductType() == (short)ProductTypeEnum.Service;
                            if (!isService)//Mira si el producto es servicio
                            {
                                var impuesto = line.ImpuestosDocumento()?.FirstOrDefault();
                                if (impuesto != null && !string.IsNullOrEmpty(impuesto.CodigoTarifa))
                                {
                                    hasTaxes = impuesto.CodigoTarifa.ComputeNoSujeta();
                                }
                                if (hasTaxes)//Si llego aqui es porque es No Sujeta
                                {
                                    mercTaxedSubTotal += line.MontoTotal;
                                }
                            }                            
                        }
                    }                                      
                }
                else
                {
                    return _totalMercNoSujeta;
                }
                return mercTaxedSubTotal;
            }
            set { _totalMercNoSujeta = value ?? 0; }
        }

        public decimal? TotalNoSujeto { get { return this.TotalMercNoSujeta + this.TotalServNoSujeto; } set { } }

        #region methods
        /// <summary>
        /// The comparison is exact and case-sensitive, so "crc" or padded text gives false.
        /// </summary>
        public bool DocumentoColones { get => (this.Moneda == "CRC"); }
        public bool EsAgropecuario { get; set; }

        /// <summary>
        /// Every computed total calls this, often more than once per read, so an override should be
        /// cheap and return the same list each time. A null or empty list makes the totals fall
        /// back to their stored fields.
        /// </summary>
        public virtual List<IDetalleDocumento> DetallesDocumento() { throw new NotImplementedException("Este metodo debe ser implementado en la clase derivada."); }
        public virtual List<DocumentoOtrosCargos> GetOtrosCargos() { throw new NotImplementedException("Este metodo debe ser implementado en la clase derivada."); }
        public virtual List<MedioPagoDocumento> MediosDePago() { throw new NotImplementedException("Este metodo debe ser implementado en la clase derivada."); }
        public virtual void SetMedioPago(string IdMedioPago) { throw new NotImplementedException("Este metodo debe ser implementado en la clase derivada."); }

        private string? _numeroConsecutivo, _plazoCredito;
        private bool _comprobanteElectronico;
        private int? _plazoCreditoEnDias;
        private int? _idReceptor;
        private short? _IdTipoPrecio;
        private decimal _totalServGravados, _totalServExentos, _totalMercanciasGravadas, _totalMercanciasExentas, _totalDescuentos,
            _totalImpuesto, _totalComprobante, _totalIvadevuelto, _totalMercExonerada, _totalServExonerado;

        public string IdTipoDocumentoImpuestoServicio;

        /// <summary>
        /// Reads as 1 when nothing has been set.
        /// </summary>
        public short? IdTipoPrecio
        {
            get
            {
                return (_IdTipoPrecio ?? 1);
            }
            set { _IdTipoPrecio = value; }
        }

        private decimal? _totalServNoSujeto, _totalMercNoSujeta;
        #endregion
    }
}
