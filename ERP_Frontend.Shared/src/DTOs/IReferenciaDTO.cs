using ERP_Frontend.Shared.DTOs.Hacienda;
using ERP_Frontend.Shared.DTOs.Migration;
using System;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// A document reference. The two Habilita flags are read-only and show whether the matching
    /// "Otro" field applies.
    /// </summary>
    public interface IReferenciaDTO
    {
        string TipoDoc { get;  set;  }
        string Numero { get; set; }
        DateTime FechaEmision { get; set; }
        string Codigo { get; set; }
        string Razon { get; set; }
        string TipoDocRefOtro { get;  set;  }
        string CodigoReferenciaOtro { get;  set;  }
        

        /// <summary>
        /// Implementers compute these values, usually from TipoDoc or Codigo.
        /// </summary>
        bool HabilitaTipoDocRefOtro { get; }
        bool HabilitaCodigoReferenciaOtro { get; }
    }
}
