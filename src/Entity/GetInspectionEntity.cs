/*
 * Inspection row tying ASN, DN and PO lines to a lot and item, with Quantity alongside its
 * qualified, unqualified and waived quantities.
 */
using System;

namespace BrilaTro.ERPWMS.Entity
{
    public class GetInspectionEntity
    {
        public string? ID { get; set; }
        public string? ASNCode { get; set; }
        public int ASNLine { get; set; }
        public string? DNCode { get; set; }
        public int DNLine { get; set; }
        public string? PO { get; set; }
        public int POLine { get; set; }
        public string? LotNo { get; set; }
        public string? InvCode { get; set; }
        /// <summary>
        /// Quantities start at 0, so a row read through ConvertToModel with NULL quantity columns
        /// keeps 0 instead of failing.
        /// </summary>
        public decimal Quantity { get; set; } = 0;
        public decimal QualifiedQuantity { get; set; } = 0;
        public decimal UnqualifiedQuantity { get; set; } = 0;
        public decimal WaiveQuantity { get; set; } = 0;
        public string? ECSCode { get; set; }
        public string? Type { get; set; }
        public string? MUSER { get; set; }
        public string? MUSERName { get; set; }
        public DateTime? dModifyDate { get; set; }
        public string? WorkPoint { get; set; }
    }
}
