/*
 * Per-contribuyente timestamps of the last product and customer syncs, with a generated id.
 */
using System;

namespace ERP_Service.Model;

public partial class FechaSincronizacion
{
    public int IdFechaSincronizacion { get; set; }

    public int IdContribuyente { get; set; }

    public DateTime Productos { get; set; }

    public DateTime Clientes { get; set; }
}
