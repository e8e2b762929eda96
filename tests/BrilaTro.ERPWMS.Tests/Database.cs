using System;
using System.IO;
using BrilaTro.ERPWMS.Entity;
using SqlServerStandIn;
using Xunit;

namespace BrilaTro.ERPWMS.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port and points the library at it, as a caller does.
    /// </summary>
    public class Database
    {
        public Database()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            int port = new TdsServer("tests.db", new[] { "Schema.sql" }).Start(0);
            string config = "Source=127.0.0.1," + port + "\nInitial Catalog={0}\nUser ID=sa\nPassword=stand-in\nEncrypt=False";
            File.WriteAllText("ConString", string.Format(config, "DemoMasterDataDB"));
            File.WriteAllText("Company", string.Format(config, "ERP"));
            LANTAVIAHelper.FileNameCompanyCode = "Company";
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<Database>
    {
    }
}
