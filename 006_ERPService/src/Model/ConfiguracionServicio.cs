/*
 * Holds one service setting row per taxpayer, keyed by a caller-supplied IdContribuyente, with a
 * required CodigoAcceso.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Service.Model
{
    public class ConfiguracionServicio
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdContribuyente { get; set; }

        [Required]
        [MaxLength(80)]
        public string CodigoAcceso { get; set; }
    }
}
