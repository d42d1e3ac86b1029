using System;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs
{
    public class ChangeLogDTO
    {
        public long EventId { get; set; }
        /// <summary>
        /// Raw before and after JSON as received. Differences holds the per-field breakdown for
        /// display.
        /// </summary>
        public string? OldValuesJson { get; set; }
        public string? NewValuesJson { get; set; }
        public DateTime LastUpdated { get; set; }
        public string? TableName { get; set; }
        public string? Action { get; set; }
        public string? TransactionId { get; set; }
        public string? NombreUsuario { get; set; }
        public string? CorreoUsuario { get; set; }
        public string? SourceType { get; set; }
        public string? IdSucursal { get; set; }
        public string? IdTerminal { get; set; }
        /// <summary>
        /// Starts as an empty list so it can be iterated without a null check.
        /// </summary>
        public List<ChangeLogDifference> Differences { get; set; } = new List<ChangeLogDifference>();
    }

    public class ChangeLogDifference
    {
        public string? DisplayName { get; set; }
        public string? OldValue { get; set; }
        public string? NewValue { get; set; }
    }

    /// <summary>
    /// Changes that share one TransactionId.
    /// </summary>
    public class ChangeLogGroupDTO
    {
        public string? TransactionId { get; set; }
        public DateTime LastUpdated { get; set; }
        public string? NombreUsuario { get; set; }
        public string? CorreoUsuario { get; set; }
        /// <summary>
        /// Set by the sender, not derived from Changes, so the two can disagree.
        /// </summary>
        public int ChangeCount { get; set; }
        public List<ChangeLogDTO> Changes { get; set; } = new List<ChangeLogDTO>();
    }
}
