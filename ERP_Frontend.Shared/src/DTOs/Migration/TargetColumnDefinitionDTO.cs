namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// One column of a migration's target table.
    /// </summary>
    public class TargetColumnDefinitionDTO
    {
    }
}
