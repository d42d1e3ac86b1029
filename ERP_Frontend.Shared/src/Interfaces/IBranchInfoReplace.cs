namespace ERP_Frontend.Shared.Interfaces
{
    /// <summary>
    /// Implemented by documents that substitute branch details, for example into printed tickets.
    /// </summary>
    public interface IBranchInfoReplace
    {
        void ReplaceBranchInfo(DTOs.SucursalDTO sucursalInfo);
    }
}
