namespace ERP_Service.Helpers
{
    /// <summary>
    /// Numeric values are the codes the printer receives, so keep them at 0, 1 and 2.
    /// </summary>
    public enum PosAlign { Left = 0, Center = 1, Right = 2 }
    /// <summary>
    /// Error correction levels for QR codes; the values are the byte codes sent to the printer, not
    /// ordinal positions.
    /// </summary>
    public enum QREcc { L = 48, M = 49, Q = 50, H = 51 }
}
