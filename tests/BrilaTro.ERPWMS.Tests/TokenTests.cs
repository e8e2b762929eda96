/*
 * Checks that GetToken issues a token from the credentials seeded in K_ERPData and accepts it only
 * for its own type, and that Log.WriteLogFile appends a line to a file in the Log folder.
 */
using System;
using System.IO;
using BrilaTro.ERPWMS.Entity;
using BrilaTro.ERPWMS.SQL;
using Xunit;

namespace BrilaTro.ERPWMS.Tests
{
    [Collection("Database")]
    public class TokenTests
    {
        [Fact]
        public void LoginGivesTokenThatCheckTakesForItsTypeOnly()
        {
            // Seeded with ExecuteSql, not the ExecuteSqlERP used for the other tables.
            LANTAVIAHelper.ExecuteSql("insert into K_ERPData (CompanyCode, AppKey, AppSecret) values ('A005', 'portal', 's3cret')");
            var getToken = new GetToken();

            string token = getToken.Get(new GetToken.LANTAVIALogin { LoginID = "portal", Secret = "s3cret" });

            Assert.NotNull(token);
            // The token is accepted for type V and refused for type C.
            Assert.True(getToken.Check(token, "V"));
            Assert.False(getToken.Check(token, "C"));
            Assert.False(getToken.Check("not a token", "V"));
            Assert.Null(getToken.Get(new GetToken.LANTAVIALogin { LoginID = "portal", Secret = "wrong" }));
            // The token is exactly DoSign of "portal|V" keyed by the secret, so it can be rebuilt
            // from login, type and secret. Another secret gives a different value.
            Assert.Equal(GetToken.DoSign("portal|V", "s3cret"), token);
            Assert.NotEqual(GetToken.DoSign("portal|V", "other"), token);
        }

        [Fact]
        public void WriteLogFileAppendsTheLine()
        {
            Log.WriteLogFile("stopped at entry 2", "LogTest.txt");

            string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "LogTest.txt"));
            // Only the text after a space on the last line is checked; whatever the logger writes
            // before it is not.
            Assert.EndsWith(" stopped at entry 2", lines[^1]);
        }
    }
}
