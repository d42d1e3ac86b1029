namespace ERP_Frontend.Shared.Repositories.Interfaces
{
    /// <summary>
    /// Marks the accounts repository used by a local service; it asks nothing beyond IAccountsRepository.
    /// </summary>
    public interface ILocalAccountsRepository
    {
    }
}
