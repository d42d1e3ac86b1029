namespace ERP_Frontend.Shared.Utilities
{
    /// <summary>
    /// Product kind as ProductExtensions.ComputeProductType gives it: 1 product, 2 service.
    /// </summary>
    public enum ProductTypeEnum : short
    {
        Product = 1,
        Service = 2
    }

    public static class Enums
    {
    }
}

// Namespaces that the files import and that hold no type yet.
namespace ERP_Frontend.Shared.Models { }
namespace ERP_Frontend.Shared.UI.Components.Modal { }
namespace ERP_Frontend.Shared.UI.Utilities { }
