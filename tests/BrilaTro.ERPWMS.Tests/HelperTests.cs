using System.IO;
using BrilaTro.ERPWMS.Entity;
using Microsoft.Data.SqlClient;
using Xunit;

namespace BrilaTro.ERPWMS.Tests
{
    public class ConnectStringTests
    {
        [Fact]
        public void ConfigFileGivesConnectionString()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "Source=dbhost,1433", "Initial Catalog=ERP01", "User ID=sa", "Password=pw", "Encrypt=False" });

            var builder = new SqlConnectionStringBuilder(LANTAVIAHelper.GetConnectStringTest(file));

            Assert.Equal("dbhost,1433", builder.DataSource);
            Assert.Equal("ERP01", builder.InitialCatalog);
            Assert.Equal("sa", builder.UserID);
            Assert.Equal("pw", builder.Password);
            Assert.Equal(SqlConnectionEncryptOption.Optional, builder.Encrypt);
        }
    }
}
