/*
 * Tests CreateVendorInfo and UpdateVendorInfo against the Vendor and VendorBank tables. Suppliers
 * are created together with their bank accounts. A batch that contains an already stored code
 * writes nothing. Updates change the fields they are given, keep the ones left null, and write a
 * new account list. The Banks helper reads a supplier's accounts in a fixed order so tests can
 * index the rows.
 */
using System.Collections.Generic;
using System.Data;
using BrilaTro.ERPWMS.Entity;
using BrilaTro.ERPWMS.SQL;
using Xunit;

namespace BrilaTro.ERPWMS.Tests
{
    [Collection("Database")]
    public class VendorTests
    {
        /// <summary>
        /// Sorting by cAccountNum fixes the row order: "001" before "002", and "n1" before "n2".
        /// </summary>
        private static DataTable Banks(string cVenCode) => LANTAVIAHelper.GetDataTableERP("select * from VendorBank where cVenCode = '" + cVenCode + "' order by cAccountNum");

        [Fact]
        public void CreateWritesSuppliersWithTheirAccounts()
        {
            // V-C1 brings two accounts, one marked default; V-C2 brings none and must still be
            // written.
            Result result = CreateVendorInfo.Create(new List<CreateVendorEntity>
            {
                new CreateVendorEntity { cVenCode = "V-C1", cVenName = "First", iVenTaxRate = 13, bVenTax = true, WorkPoint = "WV", list = new List<CreateVendorDetailEntity>
                {
                    new CreateVendorDetailEntity { cBank = "Bank A", cAccountNum = "001", bDefault = true },
                    new CreateVendorDetailEntity { cBank = "Bank B", cAccountNum = "002" }
                } },
                new CreateVendorEntity { cVenCode = "V-C2", cVenName = "Second", WorkPoint = "WV" }
            });

            Assert.Equal(0, result.Code);
            Assert.Equal(new List<string> { "V-C1", "V-C2" }, result.Data);
            Assert.Equal(2, LANTAVIAHelper.GetDataTableERP("select * from Vendor where cVenCode in ('V-C1', 'V-C2')").Rows.Count);
            DataTable banks = Banks("V-C1");
            Assert.Equal(2, banks.Rows.Count);
            // The account rows carry the supplier's WorkPoint even though the detail entities set
            // none.
            Assert.Equal("WV", banks.Rows[0]["WorkPoint"]);
            Assert.Equal(true, banks.Rows[0]["bDefault"]);
        }

        [Fact]
        public void BatchWithAStoredCodeWritesNothing()
        {
            // Stores V-D1, so the next batch contains a code that already exists.
            CreateVendorInfo.Create(new List<CreateVendorEntity> { new CreateVendorEntity { cVenCode = "V-D1", WorkPoint = "WV" } });

            // V-D2 is new and has an account; V-D1 is already stored. The whole batch must be
            // refused, so neither V-D2's vendor row nor its account row may appear.
            Result result = CreateVendorInfo.Create(new List<CreateVendorEntity>
            {
                new CreateVendorEntity { cVenCode = "V-D2", WorkPoint = "WV", list = new List<CreateVendorDetailEntity> { new CreateVendorDetailEntity { cAccountNum = "9" } } },
                new CreateVendorEntity { cVenCode = "V-D1", WorkPoint = "WV" }
            });

            Assert.NotEqual(0, result.Code);
            Assert.Contains("V-D1", result.Message);
            Assert.Empty(LANTAVIAHelper.GetDataTableERP("select * from Vendor where cVenCode = 'V-D2'").Rows);
            Assert.Empty(Banks("V-D2").Rows);
        }

        [Fact]
        public void UpdateChangesValuesAndReplacesAccounts()
        {
            // cVenAbbName is set only here, so its value after the update shows whether a null
            // field is kept.
            CreateVendorInfo.Create(new List<CreateVendorEntity> { new CreateVendorEntity { cVenCode = "V-U1", cVenName = "Old", cVenAbbName = "Kept", iVenTaxRate = 13, WorkPoint = "WV",
                list = new List<CreateVendorDetailEntity> { new CreateVendorDetailEntity { cAccountNum = "old" } } } });

            // The update leaves cVenAbbName null, changes the name and tax rate, and sends two new
            // accounts.
            Result result = UpdateVendorInfo.Update(new List<UpdateVendorEntity> { new UpdateVendorEntity { cVenCode = "V-U1", cVenName = "New", iVenTaxRate = 9, WorkPoint = "WV",
                list = new List<UpdateVendorDetailEntity> { new UpdateVendorDetailEntity { cAccountNum = "n1" }, new UpdateVendorDetailEntity { cAccountNum = "n2" } } } });

            Assert.Equal(0, result.Code);
            DataRow vendor = LANTAVIAHelper.GetDataTableERP("select * from Vendor where cVenCode = 'V-U1'").Rows[0];
            Assert.Equal("New", vendor["cVenName"]);
            Assert.Equal("Kept", vendor["cVenAbbName"]);
            // The tax rate comes back as a float, so it is compared with 9f.
            Assert.Equal(9f, vendor["iVenTaxRate"]);
            DataTable banks = Banks("V-U1");
            // Rows 0 and 1 must be the new accounts, in account-number order.
            Assert.Equal(new[] { "n1", "n2" }, new[] { banks.Rows[0]["cAccountNum"], banks.Rows[1]["cAccountNum"] });
        }

        [Fact]
        public void UpdateOfAnUnknownSupplierIsRefused()
        {
            // No supplier has this code, so the update must fail with a message that names the
            // code.
            Result result = UpdateVendorInfo.Update(new List<UpdateVendorEntity> { new UpdateVendorEntity { cVenCode = "V-NONE", cVenName = "x", WorkPoint = "WV" } });

            Assert.NotEqual(0, result.Code);
            Assert.Contains("V-NONE", result.Message);
        }
    }
}
