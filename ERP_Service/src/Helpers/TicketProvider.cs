/*
 * Lays out the POS tickets of an invoice (with its parcel, when there is one) and of a customer
 * receipt on a PosTicketBuilder. Amounts use the invariant culture with two decimals.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Service.Helpers.Interfaces;
using System.Globalization;

namespace ERP_Service.Helpers
{
    public class TicketProvider : ITicketProvider
    {
        /// <summary>
        /// Builds the invoice ticket in a fixed order (issuer, header, lines, totals, payments,
        /// extra texts, parcel, package count, signature space, key with QR, closing line) and
        /// returns the builder without printing it. DetalleFacturas must not be null, since OrderBy
        /// on a null sequence throws; the other lists fall back to empty.
        /// </summary>
        public PosTicketBuilder GetFacturaTicket(FacturaDTO documento, TicketParams ticketParams, EncomiendaDTO encomienda = null, int totalBultos = 0)
        {
            // A null parameter object becomes the defaults, so every flag read below has a value.
            ticketParams ??= new TicketParams();
            var t = new PosTicketBuilder();

            // Emisor
            t.Line(documento.ENombreComercial ?? documento.ENombre, PosAlign.Center, true);
            // The legal name is added only when a distinct commercial name was printed above; when
            // ENombreComercial is null the first line already showed ENombre.
            if (!string.IsNullOrEmpty(documento.ENombreComercial) && documento.ENombreComercial != documento.ENombre) t.Line(documento.ENombre, PosAlign.Center);
            t.Line($"Ced: {documento.EIdentificacionNumero}", PosAlign.Center);
            if (documento.ENumTelefono > 0) t.Line($"Tel: {documento.ENumTelefono}", PosAlign.Center);
            if (!string.IsNullOrEmpty(documento.ECorreoElectronico)) t.Line(documento.ECorreoElectronico, PosAlign.Center);
            if (!string.IsNullOrEmpty(documento.EOtrasSenas)) t.Line(documento.EOtrasSenas, PosAlign.Center);
            t.Separator();

            // Documento
            t.Line(ticketParams.textoDocumento ?? NombreDocumento(documento.IdTipoDocumento), PosAlign.Center, true);
            t.LeftRight("Consecutivo:", documento.NumeroConsecutivo);
            // FechaEmision falls back to FechaRegistro; if both are null the interpolation prints
            // an empty date.
            t.LeftRight("Fecha:", $"{documento.FechaEmision ?? documento.FechaRegistro:dd/MM/yyyy HH:mm}");
            if (ticketParams.ShowTerminalName) t.LeftRight("Terminal:", ticketParams.NombreTerminal ?? documento.NombreTerminal);
            if (!string.IsNullOrEmpty(documento.NombreUsuario)) t.LeftRight("Cajero:", documento.NombreUsuario);
            if (!string.IsNullOrEmpty(documento.NombreVendedor)) t.LeftRight("Vendedor:", documento.NombreVendedor);
            // Only "02" counts as credit, e.g. "02" with 30 days prints "Crédito 30 días"; any
            // other value, null included, prints "Contado".
            t.LeftRight("Condición:", documento.CondicionVenta == "02" ? $"Crédito {documento.PlazoCreditoEnDias} días" : "Contado");
            if (!string.IsNullOrEmpty(documento.RNombre))
            {
                t.Line($"Cliente: {documento.RNombre}");
                if (!string.IsNullOrEmpty(documento.RIdentificacionNumero)) t.Line($"Ced: {documento.RIdentificacionNumero}");
            }
            t.Separator();

            // Líneas
            t.LeftRight("Descripción / Cant x Precio", "Total");
            // Lines print by NumeroLinea, whatever order the list holds them in.
            foreach (var d in documento.DetalleFacturas.OrderBy(x => x.NumeroLinea))
            {
                t.Line(ticketParams.ShowProductCode ? $"{d.CodigoProducto} {d.Detalle}" : d.Detalle);
                // Quantities drop trailing zeros (2.500 prints "2.5") while money keeps two
                // decimals with a thousands separator (1234.5 prints "1,234.50").
                t.LeftRight($"  {Q(d.Cantidad)} x {M(d.PrecioUnitario)}", M(d.MontoTotal));
                if (ticketParams.ShowBoxes && d.Cajas > 0) t.Line($"  Cajas: {Q(d.Cajas)}");
                // The percentage comes from GetDiscountPercentage and uses the quantity format, so
                // up to three decimals.
                if (ticketParams.ShowDiscountInLine && d.MontoDescuento > 0) t.LeftRight($"  Desc. {Q(d.GetDiscountPercentage())}%", $"-{M(d.MontoDescuento)}");
            }
            t.Separator();

            // Totales
            t.LeftRight("Subtotal:", M(documento.TotalVenta));
            if (documento.TotalDescuentos > 0) t.LeftRight("Descuentos:", $"-{M(documento.TotalDescuentos)}");
            t.LeftRight("Impuestos:", M(documento.TotalImpuesto));
            // Each extra charge gets its own row between taxes and the total, labelled with its
            // Detalle.
            foreach (var cargo in documento.FacturaOtrosCargos ?? new List<FacturaOtrosCargosDTO>()) t.LeftRight($"{cargo.Detalle}:", M(cargo.MontoCargo));
            if (documento.TotalIvadevuelto > 0) t.LeftRight("IVA devuelto:", $"-{M(documento.TotalIvadevuelto)}");
            t.LeftRight($"TOTAL {documento.Moneda}:", M(documento.TotalComprobante), true);
            // The positive-rate check keeps the division from hitting zero; e.g. a total of
            // 5,300.00 at a rate of 530 prints 10.00.
            if (ticketParams.ShowTotalInDolars && documento.DocumentoColones && documento.TipoCambio > 0)
                t.LeftRight("TOTAL USD:", M(documento.TotalComprobante / documento.TipoCambio));
            foreach (var pago in documento.MedioPagoFacturas ?? new List<MedioPagoFacturaDTO>())
            {
                t.LeftRight($"{NombreMedioPago(pago.IdMedioPago)}:", M(pago.Monto));
                // Amount paid and change are added only when PagaCon is above zero.
                if (pago.PagaCon > 0) t.LeftRight("  Paga con:", M(pago.PagaCon)).LeftRight("  Vuelto:", M(pago.Vuelto));
            }
            // Texts with an empty Valor are skipped, and the label falls back to Codigo when
            // NombreAMostrar is null.
            foreach (var texto in (documento.OtroTextos ?? new List<OtroTextoDTO>()).Where(x => !string.IsNullOrEmpty(x.Valor)))
                t.Line($"{texto.NombreAMostrar ?? texto.Codigo}: {texto.Valor}");

            // Encomienda
            if (encomienda != null)
            {
                t.Separator();
                t.Line($"Encomienda #{encomienda.NumeroEncomienda}", PosAlign.Center, true);
                t.Line($"Remitente: {encomienda.EmisorNombre}");
                t.Line($"Destinatario: {encomienda.ReceptorNombre}");
                if (!string.IsNullOrEmpty(encomienda.ReceptorTelefono)) t.Line($"Tel: {encomienda.ReceptorTelefono}");
                if (!string.IsNullOrEmpty(encomienda.DestinoNombre)) t.Line($"Destino: {encomienda.DestinoNombre}");
                if (!string.IsNullOrEmpty(encomienda.RutaNombre)) t.Line($"Ruta: {encomienda.RutaNombre}");
                t.Line($"Paga en: {encomienda.LugarPagoDescripcion}");
                if (!string.IsNullOrEmpty(encomienda.Observaciones)) t.Line(encomienda.Observaciones);
            }
            // The package count prints whenever it is positive, with or without a parcel.
            if (totalBultos > 0) t.LeftRight("Bultos:", totalBultos.ToString(), true);

            // Firma: en crédito, o también de contado si así se pide
            if (documento.CondicionVenta == "02" || ticketParams.ShowSpaceSignatureInCash)
                t.Line().Line().Line(new string('_', 32), PosAlign.Center).Line(ticketParams.SignatureLabel ?? "Firma", PosAlign.Center);

            // With a key, it is printed as text and also encoded as a QR code; without one, both
            // are left out.
            if (!string.IsNullOrEmpty(documento.Clave))
            {
                t.Separator();
                t.Line("Clave:").Line(documento.Clave);
                t.QR(documento.Clave);
            }
            t.Line("Gracias por su compra", PosAlign.Center);
            return t;
        }

        /// <summary>
        /// Builds the payment-receipt ticket: header, one row per settled invoice, the customer's
        /// balance before and after, payment methods, and a signature space that is always added.
        /// </summary>
        public PosTicketBuilder GetReciboTicket(ReceptorReciboDTO documento, ReciboParams ticketParams)
        {
            ticketParams ??= new ReciboParams();
            var t = new PosTicketBuilder();
            // The document column takes whatever width the two 12-character amount columns leave;
            // with a width of 42 it gets 18.
            int w = t.Width;

            t.Line(documento.NombreContribuyente, PosAlign.Center, true);
            t.Line("Recibo de dinero", PosAlign.Center, true);
            // A null Consecutivo falls back to the receipt's IdRecibo.
            t.LeftRight("Recibo:", (documento.Consecutivo ?? documento.IdRecibo).ToString());
            t.LeftRight("Fecha:", $"{documento.FechaRegistro:dd/MM/yyyy HH:mm}");
            if (!string.IsNullOrEmpty(documento.NombreUsuario)) t.LeftRight("Cajero:", documento.NombreUsuario);
            t.Line($"Cliente: {documento.NombreCliente}");
            t.Separator();

            t.Columns(("Documento", w - 24, CellAlign.Left), ("Saldo", 12, CellAlign.Right), ("Abono", 12, CellAlign.Right));
            foreach (var d in documento.ReceptorReciboDetalles ?? new List<ReceptorReciboDetalleDTO>())
            {
                t.Columns((d.FacturaConsecutivo, w - 24, CellAlign.Left), (M(d.SaldoAnterior), 12, CellAlign.Right), (M(d.Abono), 12, CellAlign.Right));
                if (d.Intereses > 0) t.LeftRight("  Intereses:", M(d.Intereses));
                // Line discounts show only when the receipt parameters enable discounts, matching
                // the total discount row below.
                if (ticketParams.usaDescuentos && d.MontoDescuento > 0) t.LeftRight($"  Desc. {Q(d.PorcentajeDescuento)}%", $"-{M(d.MontoDescuento)}");
            }
            t.Separator();

            t.LeftRight("Saldo anterior:", M(documento.SaldoAnteriorCliente));
            if (documento.Intereses > 0) t.LeftRight("Intereses:", M(documento.Intereses));
            if (ticketParams.usaDescuentos && documento.TotalDescuento > 0) t.LeftRight("Descuento:", $"-{M(documento.TotalDescuento)}");
            t.LeftRight("Abono:", M(documento.Abono), true);
            t.LeftRight("Saldo actual:", M(documento.SaldoNuevoCliente));
            t.LeftRight("Monto recibido:", M(documento.MontoRecibo));
            if (!string.IsNullOrEmpty(documento.MontoLetras)) t.Line(documento.MontoLetras);
            foreach (var pago in documento.MedioPagoRecibos ?? new List<MedioPagoReciboDTO>())
                t.LeftRight($"{NombreMedioPago(pago.IdMedioPago)} {pago.Banco} {pago.Documento}".Trim() + ":", M(pago.Monto));
            if (!string.IsNullOrEmpty(documento.Detalle)) t.Line(documento.Detalle);

            t.Line().Line().Line(new string('_', 32), PosAlign.Center).Line("Recibido por", PosAlign.Center);
            return t;
        }

        /// <summary>
        /// Null amounts print as 0.00; the invariant culture fixes "," as the group separator and
        /// "." as the decimal point whatever the machine's locale.
        /// </summary>
        private static string M(decimal? monto) => (monto ?? 0).ToString("N2", CultureInfo.InvariantCulture);
        /// <summary>
        /// Up to three decimals with no trailing zeros: 3 prints "3", 0.250 prints "0.25"; null
        /// prints "0".
        /// </summary>
        private static string Q(decimal? cantidad) => (cantidad ?? 0).ToString("0.###", CultureInfo.InvariantCulture);

        /// <summary>
        /// Used only when the parameters give no document title; an unknown or null code prints
        /// "Documento".
        /// </summary>
        private static string NombreDocumento(string idTipoDocumento) => idTipoDocumento switch
        {
            "01" => "Factura Electrónica",
            "02" => "Nota de Débito Electrónica",
            "03" => "Nota de Crédito Electrónica",
            "04" => "Tiquete Electrónico",
            _ => "Documento"
        };

        /// <summary>
        /// Shared by invoices and receipts; an unknown or null code prints "Otros".
        /// </summary>
        private static string NombreMedioPago(string idMedioPago) => idMedioPago switch
        {
            "01" => "Efectivo",
            "02" => "Tarjeta",
            "03" => "Cheque",
            "04" => "Transferencia",
            "05" => "Recaudado por terceros",
            "06" => "SINPE Móvil",
            _ => "Otros"
        };
    }
}
