/*
 * Holds one phone number of a customer and tracks whether an existing row was edited. The setters
 * of type, number and description raise a private change flag. hasChanges reports that flag only
 * for rows that already have an IdTelefono, while newLine and validLine let callers tell unsaved
 * rows and complete rows apart.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    public class ReceptorTelefonoDTO
    {
        public int IdTelefono { get; set; }
        public int IdReceptor { get; set; }
        private int _idTipoTelefono;
        /// <summary>
        /// Any assignment sets the flag, even writing the same value or filling the row on load.
        /// The flag has to be cleared through hasChanges = false to track edits from a loaded
        /// state.
        /// </summary>
        public int IdTipoTelefono { get => _idTipoTelefono; set
            {
                _idTipoTelefono = value;
                _hasChanges = true;
            }
        }
        private decimal _telefono=0;
        /// <summary>
        /// Stored as a whole number of up to 20 digits, so leading zeros of a phone number are not
        /// kept.
        /// </summary>
        [Column(TypeName = "decimal(20, 0)")]
        public decimal Telefono { get => _telefono; set
            {
                _telefono = value;
                _hasChanges = true;
            }
        }
        private string _descripcion;
        [StringLength(50)]
        public string? Descripcion {
            get => _descripcion;set
            {
                _descripcion = value;
                _hasChanges = true;
            }
        }
        public DateTime FechaRegistro { get; set; }

        /// <summary>
        /// A row counts as complete only with a positive number and a positive type; zero, the
        /// default for both, fails.
        /// </summary>
        public bool validLine { get => Telefono > 0 && IdTipoTelefono > 0; }
        public bool newLine { get => IdTelefono <= 0; }
        bool _hasChanges = false;
        /// <summary>
        /// Stays false for new rows whatever the flag holds, so only rows with IdTelefono above
        /// zero report edits.
        /// </summary>
        public bool hasChanges
        {
            get => !newLine && _hasChanges;
            set => _hasChanges = value;
        }
        
    }
}
