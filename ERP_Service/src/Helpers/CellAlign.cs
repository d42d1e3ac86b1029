namespace ERP_Service.Helpers
{
    /// <summary>
    /// Values match PosAlign, so reordering either enum breaks any cast between them.
    /// </summary>
    public enum CellAlign { Left = 0, Center = 1, Right = 2 }
}
