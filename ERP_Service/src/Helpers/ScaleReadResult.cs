namespace ERP_Service.Helpers
{
    /// <summary>
    /// Outcome of a scale reading: the weight and the port that answered, or the failure when no
    /// port did (Success false, Weight 0).
    /// </summary>
    public class ScaleReadResult
    {
        public bool Success { get; set; }
        public decimal Weight { get; set; }
        public string Port { get; set; }
        public string Error { get; set; }
    }
}
