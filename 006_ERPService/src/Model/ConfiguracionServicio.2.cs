/*
 * Maps one access code to each contribuyente id, which is its key.
 */
namespace ERP_Service.Model;

public partial class ConfiguracionServicio
{
    public int IdContribuyente { get; set; }

    public string CodigoAcceso { get; set; } = null!;
}
