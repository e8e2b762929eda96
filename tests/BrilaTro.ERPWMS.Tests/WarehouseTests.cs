/*
 * Tests advance shipping notices (ASN headers with ASNDetail lines) and inventory lots. An ID or
 * LotNo of "--add" asks for a new record, and the generated key comes back in Result.Data. Any
 * other value names a stored record to rewrite, and a value that isn't found is refused. Deletes
 * go by ASNCode or LotNo together with WorkPoint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrilaTro.ERPWMS.Entity;
using BrilaTro.ERPWMS.SQL;
using Xunit;

namespace BrilaTro.ERPWMS.Tests
{
    [Collection("Database")]
    public class WarehouseTests
    {
        /// <summary>
        /// Lines belong to the header's generated ID and are sorted by Sequence.
        /// </summary>
        private static DataTable Lines(string id) => LANTAVIAHelper.GetDataTableERP("select * from ASNDetail where ID = '" + id + "' order by Sequence");

        [Fact]
        public void NoticeIsAddedRewrittenAndDeleted()
        {
            // "--add" asks for a new notice. Its two lines carry quantities 10 and 2.5, both as
            // decimals.
            var notice = new CreateASNEntity { ID = "--add", ASNCode = "ASN-1", VenCode = "V1", Status = "1", WorkPoint = "WA", list = new List<CreateASNDetailEntity>
            {
                new CreateASNDetailEntity { ASNCode = "ASN-1", Sequence = "1", Quantity = 10, WorkPoint = "WA" },
                new CreateASNDetailEntity { ASNCode = "ASN-1", Sequence = "2", Quantity = 2.5m, WorkPoint = "WA" }
            } };

            Result added = CreateOrDeleteASNInfo.Create(new List<CreateASNEntity> { notice });
            // Exactly one key comes back, and it is the generated ID, not the "--add" marker.
            string id = Assert.Single((List<string>)added.Data);
            Assert.NotEqual("--add", id);
            // Row 1 is sequence "2"; its 2.5 quantity comes back as a decimal without rounding.
            Assert.Equal(2.5m, Lines(id).Rows[1]["Quantity"]);

            notice.ID = id;
            notice.Status = "2";
            notice.list.RemoveAt(0);
            Assert.Equal(0, CreateOrDeleteASNInfo.Create(new List<CreateASNEntity> { notice }).Code);
            Assert.Equal("2", LANTAVIAHelper.GetDataTableERP("select Status from ASN where ID = '" + id + "'").Rows[0][0]);
            Assert.Equal("2", ((DataRow)Assert.Single(Lines(id).Rows))["Sequence"]);

            // Deleting by ASNCode and WorkPoint must remove both the header and its lines.
            Assert.Equal(0, DeleteASNInfo.Create(new List<DeleteASNInfoEntity> { new DeleteASNInfoEntity { ASNCode = "ASN-1", WorkPoint = "WA" } }).Code);
            Assert.Empty(LANTAVIAHelper.GetDataTableERP("select * from ASN where ID = '" + id + "'").Rows);
            Assert.Empty(Lines(id).Rows);
        }

        [Fact]
        public void UnknownNoticeIsRefusedAndNothingIsWritten()
        {
            // The first entry is a valid new notice and the second names an unknown ID. ASN-NEW
            // must not be stored, so the whole batch is refused.
            Result rewrite = CreateOrDeleteASNInfo.Create(new List<CreateASNEntity> { new CreateASNEntity { ID = "--add", ASNCode = "ASN-NEW", WorkPoint = "WA" }, new CreateASNEntity { ID = "no-such-id", WorkPoint = "WA" } });
            Result delete = DeleteASNInfo.Create(new List<DeleteASNInfoEntity> { new DeleteASNInfoEntity { ASNCode = "ASN-NONE", WorkPoint = "WA" } });

            Assert.Contains("no-such-id", rewrite.Message);
            Assert.Empty(LANTAVIAHelper.GetDataTableERP("select * from ASN where ASNCode = 'ASN-NEW'").Rows);
            Assert.Contains("ASN-NONE", delete.Message);
        }

        [Fact]
        public void LotsAreAddedUnderNewNumbersEditedAndDeleted()
        {
            // Both entries ask for new lots and must get separate lot numbers.
            Result added = CreateOrDeleteInventoryLot.Create(new List<CreateInventoryLotEntity>
            {
                new CreateInventoryLotEntity { LotNo = "--add", InvCode = "INV-1", Quantity = 5, WorkPoint = "WL" },
                new CreateInventoryLotEntity { LotNo = "--add", InvCode = "INV-2", Quantity = 6, WorkPoint = "WL" }
            });
            var lotNos = (List<string>)added.Data;
            Assert.Equal(2, lotNos.Count);
            Assert.NotEqual(lotNos[0], lotNos[1]);
            // Each generated number starts with today's date as yyMMdd.
            Assert.StartsWith(DateTime.Now.ToString("yyMMdd"), lotNos[0]);

            // Passing an existing LotNo edits that lot, here its quantity and batch number.
            Assert.Equal(0, CreateOrDeleteInventoryLot.Create(new List<CreateInventoryLotEntity> { new CreateInventoryLotEntity { LotNo = lotNos[0], InvCode = "INV-1", Quantity = 7.5m, BatchNo = "B9", WorkPoint = "WL" } }).Code);
            DataRow lot = LANTAVIAHelper.GetDataTableERP("select * from InventoryLot where LotNo = '" + lotNos[0] + "'").Rows[0];
            Assert.Equal(7.5m, lot["Quantity"]);
            Assert.Equal("B9", lot["BatchNo"]);

            Assert.Equal(0, DeleteInventoryLot.Delete(new List<DeleteInventoryEntity> { new DeleteInventoryEntity { LotNo = lotNos[0], WorkPoint = "WL" } }).Code);
            // One lot is left under WL: the second lot added above. This relies on WL holding no
            // other lots.
            Assert.Single(LANTAVIAHelper.GetDataTableERP("select * from InventoryLot where WorkPoint = 'WL'").Rows);
        }

        [Fact]
        public void UnknownLotIsRefused()
        {
            // NO-LOT is neither "--add" nor stored, so both the edit and the delete must be
            // refused with messages that name it.
            Result edit = CreateOrDeleteInventoryLot.Create(new List<CreateInventoryLotEntity> { new CreateInventoryLotEntity { LotNo = "NO-LOT", WorkPoint = "WL" } });
            Result delete = DeleteInventoryLot.Delete(new List<DeleteInventoryEntity> { new DeleteInventoryEntity { LotNo = "NO-LOT", WorkPoint = "WL" } });

            Assert.Contains("NO-LOT", edit.Message);
            Assert.Contains("NO-LOT", delete.Message);
        }
    }
}
