namespace ERP_Service.Workers.Interface
{
    public interface IPresentacionProductoSync
    {
        /// <summary>
        /// Runs a product-presentation sync for one taxpayer.
        /// </summary>
        Task sync(int IdContribuyente);
    }
}
