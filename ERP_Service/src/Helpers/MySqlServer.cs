/*
 * Supplies a fixed MySQL server version of 11.3, creating a new instance on every read of Version.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace ERP_Service.Helpers
{
    public class MySqlServer
    {
        public static ServerVersion Version => new MySqlServerVersion(new Version(11, 3));
    }
}
