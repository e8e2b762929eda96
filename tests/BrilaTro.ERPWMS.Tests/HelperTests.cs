/*
 * Checks LANTAVIAHelper directly: reading a connection string from a file of key=value lines, the
 * .NET types of a row read back from each column type, the result of ExecuteNonQuery, and that the
 * helpers free their pooled connection whether a statement succeeds or fails.
 */
using System;
using System.Data;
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
            // Password p=w checks that the value keeps its second = sign, and Encrypt=False must
            // come out as SqlConnectionEncryptOption.Optional.
            File.WriteAllLines(file, new[] { "Source=dbhost,1433", "Initial Catalog=ERP01", "User ID=sa", "Password=p=w", "Encrypt=False" });

            var builder = new SqlConnectionStringBuilder(LANTAVIAHelper.GetConnectStringTest(file));

            Assert.Equal("dbhost,1433", builder.DataSource);
            Assert.Equal("ERP01", builder.InitialCatalog);
            Assert.Equal("sa", builder.UserID);
            Assert.Equal("p=w", builder.Password);
            Assert.Equal(SqlConnectionEncryptOption.Optional, builder.Encrypt);
        }
    }

    [Collection("Database")]
    public class HelperTests
    {
        [Fact]
        public void RowComesBackWithItsTypes()
        {
            LANTAVIAHelper.ExecuteSqlERP("create table HelperCheck (Code nvarchar(50), Line int, Amount decimal(18,4), Rate real, Price float, Flag bit, Made datetime, Note nvarchar(4000))");
            // 9000 characters are 18000 bytes of UTF-16, more than one TDS packet, so the note
            // checks that a long value arrives whole.
            string note = new string('n', 9000);
            Assert.Equal(1, LANTAVIAHelper.ExecuteSqlERP("insert into HelperCheck values ('H1', 2, 12.5, 0.25, 1.5, 1, '2026-12-01 08:30:00', '" + note + "')"));

            DataRow row = LANTAVIAHelper.GetDataTableERP("select * from HelperCheck where Code = 'H1'").Rows[0];

            Assert.Equal("H1", row["Code"]);
            Assert.Equal(2, row["Line"]);
            Assert.Equal(12.5m, row["Amount"]);
            Assert.Equal(0.25f, row["Rate"]);
            Assert.Equal(1.5d, row["Price"]);
            Assert.Equal(true, row["Flag"]);
            Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), row["Made"]);
            Assert.Equal(note, row["Note"]);
            using (var con = new SqlConnection(LANTAVIAHelper.GetConnectStringTest(LANTAVIAHelper.FileNameCompanyCode)))
            {
                con.Open();
                var cmd = new SqlCommand { Connection = con };
                cmd.Parameters.AddWithValue("@Code", "nothing");
                // ExecuteNonQuery gives false when no row matches and true once a row is updated;
                // the same command is reused with a new parameter value.
                Assert.False(LANTAVIAHelper.ExecuteNonQuery("update HelperCheck set Line = 3 where Code = @Code", cmd));
                cmd.Parameters["@Code"].Value = "H1";
                Assert.True(LANTAVIAHelper.ExecuteNonQuery("update HelperCheck set Line = 3 where Code = @Code", cmd));
            }
        }

        [Fact]
        public void HelpersGiveTheirConnectionBackAlsoWhenTheStatementFails()
        {
            string company = LANTAVIAHelper.FileNameCompanyCode, master = File.ReadAllText("ConString");
            // With at most one pooled connection and a two-second timeout, a helper that kept its
            // connection open would make the next call wait and fail, so each helper runs twice
            // and again after a failing statement.
            File.WriteAllText("CompanyOneConnection", File.ReadAllText(company) + "\nMax Pool Size=1\nConnect Timeout=2");
            File.WriteAllText("ConString", master + "\nMax Pool Size=1\nConnect Timeout=2");
            LANTAVIAHelper.FileNameCompanyCode = "CompanyOneConnection";
            try
            {
                Assert.NotNull(LANTAVIAHelper.GetDataTableERP("select 1"));
                Assert.NotNull(LANTAVIAHelper.GetDataTableERP("select 1"));
                Assert.NotNull(LANTAVIAHelper.GetDataTable("select 1"));
                Assert.NotNull(LANTAVIAHelper.GetDataTable("select 1"));
                Assert.Throws<SqlException>(() => LANTAVIAHelper.ExecuteSqlERP("insert into NoSuchTable values (1)"));
                Assert.Throws<SqlException>(() => LANTAVIAHelper.ExecuteSql("insert into NoSuchTable values (1)"));
                Assert.Equal(1, LANTAVIAHelper.ExecuteSqlERP("insert into Agreement (cAgreementCode, WorkPoint) values ('HC1', 'WH')"));
                Assert.Equal(1, LANTAVIAHelper.ExecuteSql("insert into K_ERPData (CompanyCode) values ('HC1')"));
            }
            finally
            {
                // Both changed settings are restored so other tests in the collection see the
                // original files.
                LANTAVIAHelper.FileNameCompanyCode = company;
                File.WriteAllText("ConString", master);
            }
        }
    }
}
