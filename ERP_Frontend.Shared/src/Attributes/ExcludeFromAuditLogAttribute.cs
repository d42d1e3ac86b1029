using System;

namespace ERP_Frontend.Shared.Attributes
{
    /// <summary>
    /// Marker only. It holds no data and is read by whatever builds the audit log.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ExcludeFromAuditLogAttribute : Attribute { }

}
