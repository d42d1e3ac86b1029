/*
 * Defines the contract an invoice line exposes to the shared grid and calculation code: product
 * identity, quantity and units, prices, boxes, discounts, taxes, bundle data, presentations and
 * stock. Default members carry the shared rules. A line is valid only with a unit and a positive
 * quantity, and boxes are worked out from units. The discount percentage comes from the stored
 * bundle value or is derived from the amount, and setting a percentage turns it into an amount
 * through AddDiscount. Implementers supply the remaining members.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;

namespace ERP_Frontend.Shared.UI.Interfaces
{
	public interface IDetalleDocumento
	{
		long? IdProducto { get; set; }		
		string CodigoProducto { get; set; }		
		decimal Cantidad { get; set; }		
		string UnidadMedida { get; set; }		
		string UnidadMedidaComercial {get;set;}		
		string Detalle { get; set; }
		string Codigo { get; set; }
		string TipoCodigoProducto { get; set; }
		decimal PrecioUnitario { get; set; }
		decimal? Cajas { get; set; }
		string rowClass { get; set; }
		decimal SubTotal { get; set; }
		decimal MontoTotalLinea { get; set; }

		/// <summary>
		/// A line with quantity 0 or no unit of measure counts as invalid.
		/// </summary>
		public bool validLine { get => !string.IsNullOrEmpty(UnidadMedida) && Cantidad > 0m; }

		//Metodos de la interfaz
		void guardarCodigoValido();
		void revierteCodigoInvalido();
		void setProductPriceWithTaxes(decimal productPrice);
		void setProductTaxesDetails(string Codigo, string CodigoTarifa);
		
		decimal? UnidadesPorCaja { get; set; }
		void ActualizaUnidadesAlIngresarCajas();
			
		/// <summary>
		/// Boxes are units divided by units per box, rounded to 2 decimals: 25 units at 12 per box
		/// gives 2.08. A quantity of 0 sets Cajas to 1, and with no units per box Cajas is left
		/// unchanged.
		/// </summary>
		void ActualizaCajasAlIngresarUnidades()
		{
			if (UnidadesPorCaja > 0 && UnidadesPorCaja is not null)
			{
				Cajas = UnidadesPorCaja > 0 && Cantidad > 0 ? Math.Round(Cantidad / UnidadesPorCaja!.Value, 2) : 1;
			}		
		}


		//Informacion del descuento
		decimal MontoDescuento { get; }

		[Range(0, 100, ErrorMessage = "El % de descuento debe estar entre 0 y 100.")]
		decimal PorcentajeDescuento {
			// For a bundle with a stored percentage that value wins. Otherwise the percentage is
			// derived from the amount, or is 0 when there is no discount amount.
			get
			{
				// Si es surtido y tenemos el porcentaje guardado, usarlo
				if (EsSurtido && PorcentajeDescuentoSurtidoUI.HasValue)
				{
					return PorcentajeDescuentoSurtidoUI.Value;
				}
				return MontoDescuento > 0 ? GetDiscountPercentage() : 0;
			}
			set
			{
				SetDiscountFromLine(value);
			}
		}
		/// <summary>
		/// Returns early when MontoTotal is 0, leaving existing discounts untouched. Otherwise it
		/// computes the compound amount on MontoTotal and adds it with an empty reason and the
		/// default type "99".
		/// </summary>
		void SetDiscountFromLine(decimal percentaje)
		{
			// Precalcular el monto del descuento usando el porcentaje recibido
			if (MontoTotal == 0)
				return;
			var discountAmount = ProductExtensions.CompoundDiscountAmount(percentaje, MontoTotal);
			AddDiscount(discountAmount, percentaje, string.Empty);
		}

		decimal MontoTotal { get; set; }

		string GetDiscountDescription();
		decimal GetDiscountPercentage();
		void AddDiscount(decimal amount, decimal porcentaje, string reason, string idTipoDescuento = "99");
		void RemoveDiscounts();

		List<ImpuestoDocumento> ImpuestosDocumento();
		decimal? ImpuestoNeto { get; set; }
		
		/// <summary>
		/// Valida si el CABYS del producto es válido para devolver IVA
		/// CABYS que SÍ devuelven IVA: 8351000000000, 8352000000000, 8359000000000
		/// CABYS que SÍ devuelven IVA: 93xxxxxxxxx
		/// </summary>
		bool CabysValidoParaIVADevuelto() 
		{ 
			// True for one of the three listed codes or any code starting with "93"; a null Codigo
			// gives false.
			var cabysValidos = new[] { "8351000000000", "8352000000000", "8359000000000" };
			return cabysValidos.Contains(Codigo) || (Codigo?.StartsWith("93") ?? false);
		}
		string NumeroVinoSerie { get; set; }
		string IdTipoTransaccion { get; set; }
		string RegistroMedicamento { get; set; }
		string FormaFarmaceutica { get; set; }
        
		// ────── SURTIDO ──────
		/// <summary>
		/// Detalle de surtidos en formato JSON (array de objetos con estructura LineaDetalleSurtidoDTO)
		/// </summary>
		string DetalleSurtidos { get; set; }

		/// <summary>
		/// Indica si este detalle es un surtido de un paquete
		/// </summary>
		bool EsSurtido { get; set; }

		/// <summary>
		/// Cache en memoria de componentes del paquete.
		/// </summary>
		List<ERP_Frontend.Shared.DTOs.ProductoLineaPaqueteDTO> ComponentesPaqueteCache { get; set; }

		/// <summary>
		/// Cache en memoria del precio unitario del paquete CON impuestos (usado para surtido).
		/// </summary>
		decimal? PrecioConImpuestosPaqueteCache { get; set; }

		/// <summary>
		/// Porcentaje de descuento almacenado en memoria cuando el producto es un surtido.
		/// NULL cuando no es surtido; el porcentaje se deriva via GetDiscountPercentage().
		/// </summary>
		decimal? PorcentajeDescuentoSurtidoUI { get; set; }

		// ── Presentaciones ──────────────────────────────────────────────
		int? IdPresentacion { get; set; }
		decimal? CantidadPresentaciones { get; set; }
		decimal? UnidadesPorPresentacion { get; set; }
		/// <summary>Nombre de presentación para mostrar en grid (no se persiste)</summary>
		string NombrePresentacion { get; set; }
		/// <summary>Lista de presentaciones disponibles para el grid (no se persiste)</summary>
		List<ERP_Frontend.Shared.DTOs.ProductoPresentacionDTO>? PresentacionesDisponibles { get; set; }
		// ────────────────────────────────────────────────────────────────

		// Existencia y tipo de producto
		/// <summary>Existencia disponible del producto al momento de añadir.</summary>
		decimal? ExistenciaDisponible { get; set; }
		/// <summary>Indica si el producto permite existencia negativa.</summary>
		bool? PermiteExistenciaNegativaValidacion { get; set; }

		int? IdTipoProductoValidacion { get; set; }

	}
}
