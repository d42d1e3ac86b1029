/*
 * Describes a scheduled task of a taxpayer that runs at HoraEjecucion. It records whether a run is
 * in progress and when the last run and the last successful run happened, and keeps its run
 * history in TareaJalvofenLogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    public class TareaJalvofenDTO
    {
        [Key]
        public int IdTareaJalvofen { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(60)]
        public string Descripcion { get; set; } = null!;
        [StringLength(30)]
        public string NombreClase { get; set; } = null!;
        /// <summary>
        /// Holds only a time of day, with no date.
        /// </summary>
        public TimeOnly HoraEjecucion { get; set; }
        public bool EjecucionEnProceso { get; set; }
        /// <summary>
        /// Nullable, so a task with no recorded successful run can be represented. Kept apart from
        /// UltimaEjecucion, so the two can differ when the latest run did not succeed.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? UltimaEjecucionExitosa { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? UltimaEjecucion { get; set; }

        public virtual ContribuyenteDTO? IdContribuyenteNavigation { get; set; } = null!;
        public virtual ICollection<TareaJalvofenLogDTO>? TareaJalvofenLogs { get; set; } = new List<TareaJalvofenLogDTO>();
    }
}
