/*
 * Reply arrival date for a PO line and sub-line with its quantity, the date held as text; all
 * fields are nullable, so SetParameters sends unset ones as DBNull.
 */
namespace BrilaTro.ERPWMS.Entity
{
    public class ReplyPOArrivalDateEntity
    {
        public string? POCode { get; set; }
        public int? Sequence { get; set; }
        public int? SubSequence { get; set; }
        public float? Quantity { get; set; }
        public string? dReplyArriveDate { get; set; }
        public string? WorkPoint { get; set; }
    }
}
