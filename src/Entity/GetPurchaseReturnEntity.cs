/*
 * Purchase-return line identified by ReturnCode/ReturnLine and linked to its order by PO/POLine;
 * Quantity has no initializer, so a NULL column leaves it 0 through ConvertToModel.
 */
using System;

namespace BrilaTro.ERPWMS.Entity
{
    public class GetPurchaseReturnEntity
    {
        public string? ID { get; set; }
        public string? ReturnCode { get; set; }
        public int ReturnLine { get; set; }
        public string? InvCode { get; set; }
        public decimal Quantity { get; set; }
        public string? PO { get; set; }
        public int POLine { get; set; }
        public string? MUSER { get; set; }
        public string? MUSERName { get; set; }
        public DateTime? dModifyDate { get; set; }
        public string? WorkPoint { get; set; }
    }
}
