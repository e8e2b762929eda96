/*
 * Per-item purchase planning parameters for a work point; every field is nullable, so
 * SetParameters sends unset values as DBNull.
 */
namespace BrilaTro.ERPWMS.Entity
{
    public class PurchasePlanParameterEntity
    {
        public string? cInvCode { get; set; }
        public float? fMinSupply { get; set; }
        public float? fSupplyMulti { get; set; }
        public float? iInvAdvance { get; set; }
        public string? WorkPoint { get; set; }


    }
}
