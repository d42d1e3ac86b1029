namespace ERP_Service.Workers.Interface
{
    public interface IDiscountsSync
    {
        /// <summary>
        /// Runs a discount sync for one taxpayer.
        /// </summary>
        Task sync(int IdContribuyente);
    }
}
