using ERP_Frontend.Shared.DTOs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP_Frontend.Shared.Utilities
{
    /// <summary>
    /// Datos locales estaticos, y su debida inicializacion, del ERP
    /// </summary>
    public partial class LocalResources
    {
        /* Tipos de documentos usados en el portal de Hacienda, de uso interno en el frontend
         * Estructura: Codigo, Nombre
         * Ej: 01, Factura Electrónica
         */
        public static IEnumerable<TipoDocumentoDTO> tiposDocumento;
        /* Tipos de documentos usados en el portal de Hacienda desde regimen simplificado, de uso interno en el frontend
         * Estructura: Codigo, Nombre
         * Ej: 01, Factura Electrónica
         */
        public static IEnumerable<TipoDocumentoDTO> tiposDocumentoRegimenSimplificado;
        /* Tipos de documentos usados en el grid de Proformas
         */
        public static IEnumerable<TipoDocumentoDTO> proformaTipoDocumento;
        /* Tipos de documentos usados en el grid de Pedidos
         */
        public static IEnumerable<TipoDocumentoDTO> pedidoTipoDocumento;
        /* Tipos de documentos usados en el grid de Pedidos locales
         */
        public static IEnumerable<TipoDocumentoDTO> pedidoLocalTipoDocumento;
        /* Tipos de documentos usados en el grid de Consignaciones
         */
        public static IEnumerable<TipoDocumentoDTO> consignacionTipoDocumento;
        /* Tipos de ventas usados en el portal de Hacienda, de uso interno en el frontend
         * Estructura: Codigo, Nombre
         * Ej: 01, Venta de Mercancia
         */
        public static IEnumerable<TipoVentaDTO> tiposVenta;
        /* Lista de medios pagos para las facturas electronicas, con sus respectivos codigos de hacienda
         * Efectivo
         * Tarjeta
         * Transferencia – depósito bancario
         * Recaudado por terceros
         * SINPE
         */
        public static List<MedioPagoDTO> mediosPago;
        /* Tipos de Monedas que pueden usarse en las facturas electronicas
         * CRC Colones
         * USD Dólares
         */
        public static IEnumerable<MonedaDTO> monedas;
        /* Tarifas de impuesto por tipo.
         */
        public static Dictionary<string, decimal> tarifaImpuestos;
        /* Lista de tipos de otros cargos
         * Propinas 10%
         * Timbre de Colegios Profesionales
         */
        public static IEnumerable<TipoDocumentoOtrosCargosDTO> tiposOtrosCargos;
        /* Lista de tipos de documentos referencia
         * 01 Factura electrónica
         * 02 Nota de débito electrónica
         * 03 Nota de crédito electrónica
         * 04 Tiquete electrónico
         * 05 Nota de despacho
         */
        public static IEnumerable<TipoDocumentoReferenciaDTO> tiposDocumentoReferencia;
        /* Lista de tipos de referencia
         * 01 Anula documento de referencia
         * 02 Corrige monto
         * 04 Referencia a otros documentos
         * 99 Otros
         */
        public static IEnumerable<TipoReferenciaDTO> tiposReferencia;
        /* Lista de tipos de exoneraciones para facturas electronicas
         * 01 Compras Autorizadas
         * 02: Ventas Exentas (diplomáticos)
         * 03: Autorizado por Ley Especial
         */
        public static IEnumerable<TipoExoneracionDTO> tiposExoneraciones;
        /* Lista de instituciones para facturas electronicas
         * 01 Ministerio de Hacienda
         * 02: Tribunal Supremo de Elecciones
         */
        public static IEnumerable<InstitucionDTO> instituciones;
        /* Lista de provincias por defecto
         */
        public static IEnumerable<ProvinciaDTO> provincias;
        /* Lista de cantones por defecto
         */
        public static IEnumerable<CantonDTO> cantones;
        /* Lista de distritos por defecto
         */
        public static IEnumerable<DistritoDTO> distritos;
        /* Lista de tarifas de impuesto
         */
        public static IEnumerable<TarifaImpuestoDTO> tarifaImpuesto;
        /* Lista de tipos de identificacion
         * 01	Cédula física
         * 02	Cédula jurídica
         * 03	DIMEX
         * 04	NITE
         */
        public static IEnumerable<TipoIdentificacionDTO> tipoIdentificaciones;
        /* Lista de tipos de impuestos
         * 01	Impuesto general sobre las ventas
         * 02	Impuesto selectivo de consumo
         * 03	Impuesto único a los combustibles
         */
        public static IEnumerable<TipoImpuestoDTO> tipoImpuestos;
        /* Lista de tipos de codigo de producto
         * 01	Código del producto del vendedor
         * 02: Código del producto del comprador
         * 03: Código de producto de la partida arancelaria
         * 04: Código del sistema de codificación de productos de la salud
         * 05: Código de Producto del Registro de Medicamentos
         * 99: Otros
         */
        public static IEnumerable<TipoCodigoProductoDTO> tipoCodigoProducto;
        /* Lista de tipos de ajuste
         */
        public static IEnumerable<TipoAjusteDTO> tiposAjuste;
        /* Lista de tipos de telefono
         * CASA
         * OFICINA
         * FAX
         * CELULAR
         */
        public static IEnumerable<TipoTelefonoDTO> tipoTelefonos;
        /* Lista de medidas trabajadas por la aplicación
         * unidad
         * servicios profesionales
         * metros
         * etcetera
         */
        public static IEnumerable<MedidaDTO> medidas;
        /// <summary>
        /// DEPRECATED: No usar este campo directamente.
        /// Fallback hardcodeado cuando no hay cache ni conexion a la API.
        /// Usar ITipoPrecioRepository.GetByBranch() en su lugar.
        /// Los IDs y nombres reales se cargan dinamicamente desde TIPOPRECIO y TIPOPRECIOSUCURSAL.
        /// </summary>
        [Obsolete("Usar ITipoPrecioRepository.GetByBranch(). Este fallback solo se usa cuando no hay cache ni conexión.")]
        public static IEnumerable<TipoPrecioDTO> tipoPrecios;
        /* Lista de tipos de campo configurables
         */
        public static IEnumerable<TipoCampoDTO> tipoCampos;
        /* Lista de origenes de descuento
         * libre
         * promocion
         * cliente
         */
        public static IEnumerable<OrigenDescuentoDTO> origenDescuento;
        /* Lista de tipos de descuento
         * -ninguno
         * -promoción
         * -promoción automática
         * -descuento a cliente
         */
        public static IEnumerable<TipoDescuentoDTO> tipoDescuento;
        /* Lista de tipos de búsqueda de productos
         * Key: 1(codigoSistema), 2(barras), 3(descripcion), 4(codigoReferencia)
         */
        public static Dictionary<short, string> tipoBusquedaProducto;
        /* Lista de tipos de manejo de descuentos que puede aplicar a un producto
         * Key: origen, Value: Tipo
         */
        public static Dictionary<string, string> tipoManejoDescuento;
        /* Lista de tipos de precios que puede aplicar a un producto
         * Key: origen, Value: Tipo
         */
        public static Dictionary<string, string> tipoPrecioAEditar;

        // Tarifas CABYS Agropecuaria
        private static readonly (decimal tarifa, string descripcion) Tarifa13 = (13.0m, "Tarifa especial servicios profesionales CABYS");
        /// <summary>
        /// These two tuples are declared before the code arrays and the dictionary. Static field
        /// initializers run in textual order, so moving them below tarifasCabysAgropecuaria would
        /// leave Tarifa13 and Tarifa4 at their default value (0m, null) while the dictionary is
        /// built. Every CABYS code would then map to a 0% rate with a null description, and no
        /// error would be raised. The same ordering rule applies to the two arrays, which must also
        /// stay above the dictionary, and to the HashSet, which must stay below it.
        /// </summary>
        private static readonly (decimal tarifa, string descripcion) Tarifa4 = (4.0m, "Tarifa reducida veterinaria CABYS");

        // CABYS que aplican 13%: servicios profesionales
        private static readonly string[] codigosCabys13Porciento = {
            "8111000100001", "8112000000000", "8113000000000", "8114000000000", "8115000000000",
            "8115000000001", "8115000000002", "8115000000003", "8115000000004", "8115000000005",
            "8115000000006", "8115000000007", "8115000000008", "8115000000009", "8115000000010",
            "8115000000011", "8115000000012", "8115000000013", "8115000000014", "8115000000015",
            "8115000000016", "8116000000000", "8117000000000", "8118000100001", "8121000000000",
            "8129000000000", "8131000000000", "8132000100001", "8141000100001", "8141000100002",
            "8141000100003", "8141000100004", "8142000000000", "8143000000000", "8147000000000",
            "8149000000000", "8211000000001", "8211000000002", "8212000000000", "8221000000000",
            "8292000000000", "8292000000001", "8292000000002", "8299000200001", "8299000300000",
            "8299000300001", "8299000300002", "8299000300003", "8299000300004", "8299000300005",
            "8299000300006", "8299000300007", "8299000300008", "8299000300009", "8299000300010",
            "8299000300011", "8299000300901", "8310000000000", "8410000100000", "8411000000000",
            "8411000000001", "8411000000002", "8411000000003", "8421000000000", "8422002200002",
            "8422003000000", "8422003900000", "8422003900001", "8422004000000", "8422004500000",
            "8422004500001", "8422004500002", "8423000000000", "8423002000000", "8424000000000",
            "8425000000000", "8426000000000", "8427000000000", "8429000000000", "8429000000001",
            "8429000000002", "8429000000003", "8520000100000", "8531000000000", "8531000000001",
            "8531000000002", "8531000000003", "8531000000004", "8531000100000", "8531000100001",
            "8531000100002", "8531000900000", "8531000900001", "8531000900002", "8531000900003",
            "8531000900004", "8535000000000", "8539000200000", "8541000000000", "8541000000001",
            "8541000000002", "8541000000003", "8541000000004", "8541000000005", "8541000000006",
            "8541000100000", "8541000100001", "8541000100002", "8541000100003", "8549000000000",
            "8549000000001", "8549000000002", "8549000200000", "8549000200001", "8549000200002",
            "8549000200003", "8549000200004", "8549000200005", "8549000200006", "8549000300000",
            "8549000300001", "8549000300002", "8549000300003", "8549000300004", "8549000300005",
            "8549000300006", "8549000400000", "8549000400001", "8549000400002", "8549000400003",
            "8611000102001", "8611000102002", "8611000102003", "8611000102004", "8611000102005",
            "8611000102006", "8611000102007", "8611000102008", "8611000102009", "8611000102010",
            "8611000102011", "8611000102012", "8611000102013", "8611000500001", "8612000000000",
            "8621000100001", "8621000200001", "8699000400001", "9121000000100", "9161000000100",
            "9211000102000", "9231000000000", "9232000000100", "9232000000101", "9232000000102",
            "9241000000100", "9261000003000"
        };

        // CABYS que aplican 4%: servicios veterinarios y reparación agrícola
        private static readonly string[] codigosCabys4Porciento = {
            "8512000000003", "8512000000004", "8222004200000", "8299000300902"
        };

        // Diccionario unificado de todos los CABYS agropecuarios
        public static readonly Dictionary<string, (decimal tarifa, string descripcion)> tarifasCabysAgropecuaria
            = codigosCabys13Porciento
                .AsEnumerable()
                .Select(code => new { code, tarifa = Tarifa13 })
                .Concat(codigosCabys4Porciento.Select(code => new { code, tarifa = Tarifa4 }))
                .ToDictionary(x => x.code, x => (x.tarifa.tarifa, x.tarifa.descripcion));

        // HashSet para búsqueda rápida
        public static readonly HashSet<string> codigosCabysAgropecuaria = new HashSet<string>(tarifasCabysAgropecuaria.Keys);

        /// <summary>
        /// Returns true only for codes present in codigosCabys13Porciento or
        /// codigosCabys4Porciento. A single code such as "8512000000003" from the 4% list returns
        /// true just like a code from the 13% list, so this method cannot tell the two rates apart;
        /// use GetTarifaOriginalCabysAgropecuaria when the rate itself is needed.
        /// </summary>
        public static bool EsCabysAgropecuaria(string codigoCabys)
        {
            // HashSet.Contains throws on a null key, so null is filtered out here first. Empty and
            // whitespace-only strings are also treated as not agricultural, which keeps the result
            // in line with GetTarifaOriginalCabysAgropecuaria for the same input.
            if (string.IsNullOrWhiteSpace(codigoCabys)) return false;
            // The comparison is exact and ordinal, the HashSet default for string. Callers must
            // pass the 13-digit code exactly as it appears in the lists above, with no spaces or
            // separators.
            return codigosCabysAgropecuaria.Contains(codigoCabys);
        }

        /// <summary>
        /// Returns the rate and description paired with the code, or null when the code is null,
        /// blank or not in either list. The HashSet and this dictionary hold the same keys, so
        /// EsCabysAgropecuaria(x) is true exactly when this method returns a value for x. A null
        /// result means "no special agricultural rate". It does not mean a 0% rate, so callers must
        /// keep their own rate for the line instead of treating null as zero.
        /// </summary>
        public static (decimal tarifa, string descripcion)? GetTarifaOriginalCabysAgropecuaria(string codigoCabys)
        {
            // A null key would make TryGetValue throw, so null and whitespace input are turned
            // away here and give null instead of an exception. A blank code therefore means "not
            // agricultural" rather than an error.
            if (string.IsNullOrWhiteSpace(codigoCabys)) return null;

            // The lookup is an exact, case-sensitive string match with no trimming. A code that
            // arrives with surrounding spaces or without its leading digits is not found, and null
            // is returned just as for an unknown code.
            if (tarifasCabysAgropecuaria.TryGetValue(codigoCabys, out (decimal tarifa, string descripcion) tarifaInfo))
                return tarifaInfo;

            return null; // No es un CABYS de agropecuaria
        }
    }
}
