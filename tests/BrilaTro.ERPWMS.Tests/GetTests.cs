using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrilaTro.ERPWMS.Entity;
using BrilaTro.ERPWMS.SQL;
using Xunit;

namespace BrilaTro.ERPWMS.Tests
{
    [Collection("Database")]
    public class GetTests
    {
        /// <summary>
        /// Fails the test unless Code is 0, then reads Data as a list of T; Data of any other type
        /// throws an InvalidCastException here.
        /// </summary>
        private static List<T> Rows<T>(Result result)
        {
            Assert.Equal(0, result.Code);
            return ((IList<T>)result.Data).ToList();
        }

        [Fact]
        public void AgreementsByCodeAndWorkPoint()
        {
            // AG1 also exists at work point WB and AG2 at WA, so only the first row matches both
            // filters; its 10:00 time checks that the datetime comes back with its hour.
            LANTAVIAHelper.ExecuteSqlERP("insert into Agreement values ('AG1', 'Frame', '2026-11-02 10:00:00', 'WA'), ('AG1', 'Other plant', '2026-11-02', 'WB'), ('AG2', 'Second', '2026-11-03', 'WA')");

            var rows = Rows<AgreementEntity>(GetAgreementInfo.Get(new AgreementCondition { cAgreementCode = "AG1", WorkPoint = "WA" }));

            Assert.Equal("Frame", Assert.Single(rows).cAgreementName);
            Assert.Equal(new DateTime(2026, 11, 2, 10, 0, 0), rows[0].dModifyDate);
        }

        [Fact]
        public void PagesComeInCodeOrder()
        {
            LANTAVIAHelper.ExecuteSqlERP("insert into Agreement (cAgreementCode, WorkPoint) values ('PG3', 'WP'), ('PG1', 'WP'), ('PG5', 'WP'), ('PG2', 'WP'), ('PG4', 'WP')");
            Func<int?, int?, string> page = (index, size) => string.Join(",", Rows<AgreementEntity>(GetAgreementInfo.Get(
                new AgreementCondition { WorkPoint = "WP", PageIndex = index, PageSize = size })).Select(a => a.cAgreementCode));

            // Pages count from 1 over rows sorted by code: index 2 with size 2 skips PG1 and PG2
            // to give PG3,PG4, index 3 gives the one row left, and index 4 gives none.
            Assert.Equal("PG3,PG4", page(2, 2));
            Assert.Equal("PG5", page(3, 2));
            Assert.Equal("", page(4, 2));
            // Without a page size the index is ignored and every row comes back.
            Assert.Equal("PG1,PG2,PG3,PG4,PG5", page(2, null));
        }

        [Fact]
        public void DeliveryNoticesByPOAndDateRange()
        {
            LANTAVIAHelper.ExecuteSqlERP("insert into DeliveryNotice (ID, DNCode, DNLine, PO, Quantity, dModifyDate, WorkPoint) values ('D1', 'DN1', 2, 'PO7', 5.5, '2026-11-10', 'WD'), ('D2', 'DN1', 1, 'PO7', 3, '2026-11-12', 'WD'), ('D3', 'DN2', 1, 'PO7', 1, '2026-12-20', 'WD'), ('D4', 'DN3', 1, 'PO8', 1, '2026-11-11', 'WD')");

            var rows = Rows<GetDNEntity>(GetDNInfo.Get(new GetDNCondition { PO = "PO7", WorkPoint = "WD", dModifyDateFrom = new DateTime(2026, 11, 1), dModifyDateTo = new DateTime(2026, 11, 30) }));

            // D3 falls after the date range and D4 has another PO, leaving D1 and D2, expected in
            // the reverse of their insert order; 5.5 checks that Quantity keeps its fraction.
            Assert.Equal(new[] { "D2", "D1" }, rows.Select(r => r.ID));
            Assert.Equal(5.5m, rows[1].Quantity);
        }

        [Fact]
        public void InspectionsFromADate()
        {
            LANTAVIAHelper.ExecuteSqlERP("insert into Inspection (ID, ASNCode, ASNLine, QualifiedQuantity, dModifyDate, WorkPoint) values ('I1', 'ASN-I', 1, 4, '2026-10-01', 'WI'), ('I2', 'ASN-I', 2, 6, '2026-10-05', 'WI')");

            // No work point is given, so only the code and the start date filter: I1, dated before
            // the 3rd, drops out.
            var rows = Rows<GetInspectionEntity>(GetInspectionInfo.Get(new GetInspectionCondition { ASNCode = "ASN-I", dModifyDateFrom = new DateTime(2026, 10, 3) }));

            Assert.Equal(6m, Assert.Single(rows).QualifiedQuantity);
        }

        [Fact]
        public void InventoryUpToADateWithItsDateAsText()
        {
            LANTAVIAHelper.ExecuteSqlERP("insert into Inventory (cInvCode, cInvName, iTaxRate, bPurchase, dModifyDate, WorkPoint) values ('INV-A', 'Bolt', 0.13, 1, '2026-09-01 07:08:09', 'WN'), ('INV-B', 'Nut', 0.13, 0, '2026-09-09', 'WN')");

            var rows = Rows<InventoryEntity>(GetInventoryInfo.Get(new InventoryCondition { WorkPoint = "WN", dModifyDateTo = new DateTime(2026, 9, 5) }));

            InventoryEntity item = Assert.Single(rows);
            // The date comes back as text in yyyy-MM-dd HH:mm:ss form, and the bit and real
            // columns as bool and float; INV-B is dated after the cutoff.
            Assert.Equal("2026-09-01 07:08:09", item.dModifyDate);
            Assert.True(item.bPurchase);
            Assert.Equal(0.13f, item.iTaxRate);
        }

        [Fact]
        public void PurchaseOrderLinesByCode()
        {
            LANTAVIAHelper.ExecuteSqlERP("insert into PurchaseOrder (POCode, Sequence, Quantity, CreateDateTime, WorkPoint) values ('PO-G', 2, 8, '2026-08-01 12:00:00', 'WO'), ('PO-G', 1, 4, '2026-08-01 12:00:00', 'WO'), ('PO-H', 1, 1, '2026-08-02', 'WO')");

            var rows = Rows<POEntity>(GetPOInfo.Get(new POCondition { POCode = "PO-G" }));

            // Lines come back in Sequence order although sequence 2 was inserted first.
            Assert.Equal(new[] { 1, 2 }, rows.Select(r => r.Sequence));
            Assert.Equal("2026-08-01 12:00:00", rows[0].CreateDateTime);
            Assert.Equal(4f, rows[0].Quantity);
        }

        [Fact]
        public void PurchaseReturnsByVendor()
        {
            LANTAVIAHelper.ExecuteSqlERP("insert into PurchaseReturn (ID, ReturnCode, ReturnLine, VendorCode, PO, WorkPoint) values ('R1', 'RT1', 1, 'V-R', 'PO1', 'WR'), ('R2', 'RT2', 1, 'V-S', 'PO1', 'WR')");

            var rows = Rows<GetPurchaseReturnEntity>(GetPurchaseReturnInfo.Get(new GetPurchaseReturnCondition { VendorCode = "V-R", PO = "PO1" }));

            Assert.Equal("RT1", Assert.Single(rows).ReturnCode);
        }

        [Fact]
        public void StockInsByNoticeAndOrder()
        {
            LANTAVIAHelper.ExecuteSqlERP("insert into PurchaseStockIn (ID, RcvDoc, RcvDocLine, ASNCode, PO, WorkPoint) values ('S1', 'RC1', 1, 'ASN-S', 'PO-S', 'WS'), ('S2', 'RC1', 2, 'ASN-S', 'PO-T', 'WS')");

            var rows = Rows<GetPurchaseStockInEntity>(GetPurchaseStockInInfo.Get(new GetPurchaseStockInCondition { ASNCode = "ASN-S", PO = "PO-T" }));

            Assert.Equal("S2", Assert.Single(rows).ID);
        }

        [Fact]
        public void NoDatabaseGivesFailureInResultAndLog()
        {
            string company = LANTAVIAHelper.FileNameCompanyCode;
            // Port 1 on the loopback address with a two-second timeout makes the connection fail
            // quickly; the company file name is static, so the finally block restores it for the
            // other tests.
            File.WriteAllText("Closed", "Source=127.0.0.1,1\nInitial Catalog=ERP\nEncrypt=False\nConnect Timeout=2");
            LANTAVIAHelper.FileNameCompanyCode = "Closed";
            try
            {
                Result result = GetPOInfo.Get(new POCondition());

                Assert.NotEqual(0, result.Code);
                // The failure message must also appear in Log/GetPOInfo.txt under the base
                // directory.
                Assert.Contains(result.Message, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "GetPOInfo.txt")));
            }
            finally
            {
                LANTAVIAHelper.FileNameCompanyCode = company;
            }
        }
    }
}
