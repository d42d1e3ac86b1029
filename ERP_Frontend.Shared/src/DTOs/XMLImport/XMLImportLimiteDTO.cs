namespace ERP_Frontend.Shared.DTOs.XMLImport
{
    /// <summary>
    /// Weekly import quota; when EsIlimitado is true, ImportacionesUsadas and LimiteSemanal do not
    /// restrict PuedeImportar.
    /// </summary>
    public class XMLImportLimiteDTO
    {
        public bool PuedeImportar { get; set; }
        public bool EsIlimitado { get; set; }
        public int ImportacionesUsadas { get; set; }
        public int LimiteSemanal { get; set; }
    }
}
