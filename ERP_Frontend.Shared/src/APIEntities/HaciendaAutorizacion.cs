using System;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.APIEntities
{
    public class HaciendaAutorizacion
    {
        public string numeroDocumento { get; set; }
        public string identificacion { get; set; }
        /// <summary>
        /// Nullable because not every authorization carries a project code.
        /// </summary>
        public int? codigoProyectoCFIA { get; set; }
        public DateTime fechaEmision { get; set; }
        public DateTime fechaVencimiento { get; set; }
        public decimal porcentajeExoneracion { get; set; }
        public HaciendaDocumento tipoDocumento { get; set; }
        public string CodigoInstitucion { get; set; }
        public string nombreInstitucion { get; set; }
        public List<string> cabys { get; set; }
        /// <summary>
        /// Nullable so that an unknown value stays distinct from false.
        /// </summary>
        public bool? poseeCabys{ get; set; }

    }
}
