/*
 * Tests the purchase-side writers: vendor item prices with quantity tiers, planning values on
 * inventory items, and arrival-date replies to purchase order lines. Each test seeds rows or
 * writes through a SQL class, then reads the tables back through LANTAVIAHelper to see what was
 * stored. Some tests check that a batch holding one bad entry leaves its other entries unwritten.
 */
using System.Collections.Generic;
using System.Data;
using BrilaTro.ERPWMS.Entity;
using BrilaTro.ERPWMS.SQL;
using Xunit;

namespace BrilaTro.ERPWMS.Tests
{
    /// <summary>
    /// xUnit runs test classes that share a collection name one after another, so these tests don't
    /// run in parallel with the other "Database" classes on the same tables.
    /// </summary>
    [Collection("Database")]
    public class PurchaseTests
    {
        [Fact]
        public void PricesAreWrittenWithTheirTiers()
        {
            // Two tiers: from quantity 0 at 2.5 and from 100 at 2. Only P1 gets them; P2 has no
            // list, so Create must also accept a price without tiers.
            var tiers = new List<CreateVendorInventoryPriceDetailEntity> { new CreateVendorInventoryPriceDetailEntity { iLowerLimit = 0, iUnitPrice = 2.5f }, new CreateVendorInventoryPriceDetailEntity { iLowerLimit = 100, iUnitPrice = 2 } };

            // Data in the returned Result holds the written IDs in input order.
            Result result = CreateVendorInventoryPrice.Create(new List<CreateVendorInventoryPriceEntity>
            {
                new CreateVendorInventoryPriceEntity { ID = "P1", cVenCode = "V1", cInvCode = "I1", iSupplyType = 1, WorkPoint = "WP", list = tiers },
                new CreateVendorInventoryPriceEntity { ID = "P2", cVenCode = "V1", cInvCode = "I2", WorkPoint = "WP" }
            });

            Assert.Equal(new List<string> { "P1", "P2" }, result.Data);
            // Tier rows are found by the parent price's ID. Sorting by iLowerLimit makes row 0 the
            // 0 tier and row 1 the 100 tier.
            DataTable stored = LANTAVIAHelper.GetDataTableERP("select * from VendorInventoryPriceDetail where ID = 'P1' order by iLowerLimit");
            // The expected values are floats because the cells are compared as boxed objects, and
            // a boxed float equals only another float.
            Assert.Equal(2.5f, stored.Rows[0]["iUnitPrice"]);
            Assert.Equal(100f, stored.Rows[1]["iLowerLimit"]);
        }

        [Fact]
        public void PriceWithAStoredIDIsRefused()
        {
            // Stores P-DUP first, so the next call meets an ID that already exists.
            CreateVendorInventoryPrice.Create(new List<CreateVendorInventoryPriceEntity> { new CreateVendorInventoryPriceEntity { ID = "P-DUP" } });

            // P-NEW is valid and comes first; the refusal must still keep it out of the table.
            Result result = CreateVendorInventoryPrice.Create(new List<CreateVendorInventoryPriceEntity> { new CreateVendorInventoryPriceEntity { ID = "P-NEW" }, new CreateVendorInventoryPriceEntity { ID = "P-DUP" } });

            Assert.Contains("P-DUP", result.Message);
            Assert.Empty(LANTAVIAHelper.GetDataTableERP("select * from VendorInventoryPrice where ID = 'P-NEW'").Rows);
        }

        [Fact]
        public void PlanningValuesAreSetAndNullKeepsTheStoredOne()
        {
            // Every planning value starts at 1, so any field the update leaves alone is easy to
            // spot.
            LANTAVIAHelper.ExecuteSqlERP("insert into Inventory (cInvCode, fMinSupply, fSupplyMulti, iInvAdvance, WorkPoint) values ('PL1', 1, 1, 1, 'WL'), ('PL2', 1, 1, 1, 'WL')");

            // PL2 sets only fMinSupply; its null fSupplyMulti and iInvAdvance must keep the stored
            // 1s.
            Result result = UpdatePurchasePlanParameter.Update(new List<PurchasePlanParameterEntity>
            {
                new PurchasePlanParameterEntity { cInvCode = "PL1", fMinSupply = 50, fSupplyMulti = 10, iInvAdvance = 7, WorkPoint = "WL" },
                new PurchasePlanParameterEntity { cInvCode = "PL2", fMinSupply = 20, WorkPoint = "WL" }
            });

            // Code 0 means success; the failure checks only require a nonzero Code.
            Assert.Equal(0, result.Code);
            DataTable items = LANTAVIAHelper.GetDataTableERP("select fMinSupply, fSupplyMulti, iInvAdvance from Inventory where WorkPoint = 'WL' order by cInvCode");
            // Sorting by cInvCode puts PL1 in row 0. All three columns come back as float,
            // iInvAdvance included.
            Assert.Equal(new object[] { 50f, 10f, 7f }, items.Rows[0].ItemArray);
            Assert.Equal(new object[] { 20f, 1f, 1f }, items.Rows[1].ItemArray);
            // PL1 exists only under WorkPoint WL, so this request under OTHER finds no item and
            // must fail.
            Assert.NotEqual(0, UpdatePurchasePlanParameter.Update(new List<PurchasePlanParameterEntity> { new PurchasePlanParameterEntity { cInvCode = "PL1", WorkPoint = "OTHER" } }).Code);
        }

        [Fact]
        public void RepliesAreRecordedUnderSubSequenceAndReplaced()
        {
            // One order line, PO-R sequence 1, for the replies to target.
            LANTAVIAHelper.ExecuteSqlERP("insert into PurchaseOrder (POCode, Sequence, WorkPoint) values ('PO-R', 1, 'WR')");
            // Two replies split the line into sub-sequences 1 and 2 with their own quantity and
            // date. The dates are sent as text.
            var first = new ReplyPOArrivalDateEntity { POCode = "PO-R", Sequence = 1, SubSequence = 1, Quantity = 5, dReplyArriveDate = "2026-12-20", WorkPoint = "WR" };
            var second = new ReplyPOArrivalDateEntity { POCode = "PO-R", Sequence = 1, SubSequence = 2, Quantity = 3, dReplyArriveDate = "2026-12-28", WorkPoint = "WR" };
            ReplyPOArrivalDate.Update(new List<ReplyPOArrivalDateEntity> { first, second });
            // Resends only sub-sequence 1 with its quantity changed from 5 to 4.
            first.Quantity = 4;

            Assert.Equal(0, ReplyPOArrivalDate.Update(new List<ReplyPOArrivalDateEntity> { first }).Code);

            DataTable replies = LANTAVIAHelper.GetDataTableERP("select SubSequence, Quantity, dReplyArriveDate from POArrivalReply where POCode = 'PO-R' order by SubSequence");
            // Still two rows: the resent reply replaced its own row and left sub-sequence 2
            // untouched.
            Assert.Equal(2, replies.Rows.Count);
            Assert.Equal(4f, replies.Rows[0]["Quantity"]);
            // The date sent as text is stored in a date column and comes back as DateTime.
            Assert.Equal(new System.DateTime(2026, 12, 28), replies.Rows[1]["dReplyArriveDate"]);
        }

        [Fact]
        public void ReplyToAnUnknownLineOrWithoutADateIsRefused()
        {
            // Only sequence 1 exists, so sequence 2 below is an unknown line.
            LANTAVIAHelper.ExecuteSqlERP("insert into PurchaseOrder (POCode, Sequence, WorkPoint) values ('PO-X', 1, 'WR')");

            Result unknown = ReplyPOArrivalDate.Update(new List<ReplyPOArrivalDateEntity> { new ReplyPOArrivalDateEntity { POCode = "PO-X", Sequence = 2, SubSequence = 1, dReplyArriveDate = "2026-12-20", WorkPoint = "WR" } });
            Result notADate = ReplyPOArrivalDate.Update(new List<ReplyPOArrivalDateEntity> { new ReplyPOArrivalDateEntity { POCode = "PO-X", Sequence = 1, SubSequence = 1, dReplyArriveDate = "soon", WorkPoint = "WR" } });

            // The refusal names the line as order code and sequence joined by a slash.
            Assert.Contains("PO-X/2", unknown.Message);
            Assert.Contains("soon", notADate.Message);
            // Neither refused reply may leave a row.
            Assert.Empty(LANTAVIAHelper.GetDataTableERP("select * from POArrivalReply where POCode = 'PO-X'").Rows);
        }
    }
}
