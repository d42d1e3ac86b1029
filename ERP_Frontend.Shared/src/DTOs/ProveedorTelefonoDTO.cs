using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class ProveedorTelefonoDTO
    {
        private int _idTipoTelefono;
        private string _descripcion;

        public int IdTelefono { get; set; }
        public int IdProveedor { get; set; }

        public int IdTipoTelefono
        {
            get => _idTipoTelefono;
            // Any assignment raises the flag, even with the same value, so a stored entry filled
            // through these setters reports changes until hasChanges is set false.
            set
            {
                _idTipoTelefono = value;
                _hasChanges = true;
            }
        }

        private string _telefono = "";

        [StringLength(30)]
        public string Telefono
        {
            get => _telefono;
            set
            {
                _telefono = value;
                _hasChanges = true;
            }
        }

        [StringLength(50)]
        public string Descripcion
        {
            get => _descripcion;
            set
            {
                _descripcion = value;
                _hasChanges = true;
            }
        }

        public DateTime FechaRegistro { get; set; }

        private bool _hasChanges = false;

        public bool validLine => !string.IsNullOrEmpty(Telefono) && !string.IsNullOrEmpty(Descripcion) && IdTipoTelefono > 0;

        public bool newLine => IdTelefono <= 0;
        public bool hasChanges
        {
            // New entries (IdTelefono zero or below) never report changes, whatever the flag
            // holds. Once an id is assigned, any earlier edit counts.
            get => !newLine && _hasChanges;
            set => _hasChanges = value;
        }
    }
}
