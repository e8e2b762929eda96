/*
 * Stock-in query filter: with GetList, a set ASNCode, PO or WorkPoint filters its same-named
 * column, the dates bound dModifyDate, and PageIndex/PageSize pick a page.
 */
using System;

namespace BrilaTro.ERPWMS.Entity
{
    public class GetPurchaseStockInCondition
    {
        public string? ASNCode { get; set; }
        public string? PO { get; set; }
        public DateTime? dModifyDateFrom { get; set; }
        public DateTime? dModifyDateTo { get; set; }
        public string? WorkPoint { get; set; }
        public int? PageIndex { get; set; }
        public int? PageSize { get; set; }
    }
}
