namespace ERP_Frontend.Shared.Utilities
{
    public partial class LocalResources
    {
    }
}
