/*
 * Stock-in row linking ASN, DN and PO lines to a receiving document line (RcvDoc/RcvDocLine), a
 * target warehouse and location, the quantity, the transaction type and the business code.
 */
using System;

namespace BrilaTro.ERPWMS.Entity
{
    public class GetPurchaseStockInEntity
    {
        public string? ID { get; set; }
        public string? LotNo { get; set; }
        public string? ASNCode { get; set; }
        public int ASNLine { get; set; }
        public string? DNCode { get; set; }
        public int DNLine { get; set; }
        public string? PO { get; set; }
        public int POLine { get; set; }
        public string? InvCode { get; set; }
        /// <summary>
        /// When loaded through ConvertToModel, the Quantity column must be decimal-typed, because
        /// values are assigned without conversion.
        /// </summary>
        public decimal Quantity { get; set; } = 0;
        public string? ToWarehouseCode { get; set; }
        public string? ToLocationCode { get; set; }
        public string? RcvDoc { get; set; }
        public int RcvDocLine { get; set; }
        public string? TransType { get; set; }
        public string? BusinessCode { get; set; }
        public string? MUSER { get; set; }
        public string? MUSERName { get; set; }
        public DateTime? dModifyDate { get; set; }
        public string? WorkPoint { get; set; }
    }
}
