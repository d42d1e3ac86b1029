/*
 * Holds one "other charge" on a document, with validation attributes for the form: a required
 * two-character type code, a required detail of up to 160 characters, an amount and optional
 * third-party identification fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.DataAnnotations;

namespace ERP_Frontend.Shared.UI.Interfaces
{
	public class DocumentoOtrosCargos
	{
		[StringLength(2)]
		[Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
		public string TipoDocumento { get; set; }

		[StringLength(20)]
		public string NumeroIdentidadTercero { get; set; }

		[StringLength(100)]
		public string NombreTercero { get; set; }

		public decimal? Porcentaje { get; set; }

		/// <summary>
		/// The range starts just above 0, so an amount of 0 or below fails validation and shows "Campo
		/// requerido".
		/// </summary>
		[Range(double.Epsilon, Int32.MaxValue, ErrorMessage = "Campo requerido")]
		[Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
		public decimal MontoCargo { get; set; }

		[StringLength(2)]
		public string IdTipoIdentificacion { get; set; }

		/// <summary>
		/// Required only when TipoDocumento is "99".
		/// </summary>
		[StringLength(100)]
		[RequiredIf("TipoDocumento", "99", AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
		public string TipoDocumentoOtros { get; set; }

		[StringLength(160)]
		[Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
		public string Detalle { get; set; } = null!;

	}
}
