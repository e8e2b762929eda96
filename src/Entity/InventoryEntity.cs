/*
 * Inventory item record with codes, names, units, tax rate, validity dates and sale, purchase and
 * self flags.
 */
using System;

namespace BrilaTro.ERPWMS.Entity
{
    public class InventoryEntity
    {
        public string? cInvCode { get; set; }
        public string? cInvAddCode { get; set; }
        public string? cInvName { get; set; }
        public string? cInvStd { get; set; }
        public string? cComUnitCode { get; set; }
        public string? cAssComUnitCode { get; set; }
        public string? cInvMnemCode { get; set; }
        /// <summary>
        /// ConvertToModel assigns values without conversion, so iTaxRate needs a SQL real column
        /// and dModifyDate, unlike the DateTime dates, needs a text column.
        /// </summary>
        public float iTaxRate { get; set; }
        public DateTime? dSDate { get; set; }
        public DateTime? dEDate { get; set; }
        public string? cCurrencyName { get; set; }
        public string? cInvCName { get; set; }
        public string? cEnglishName { get; set; }
        public string? cPurPersonCode { get; set; }
        public bool bSale { get; set; }
        public bool bPurchase { get; set; }
        public bool bSelf { get; set; }
        public string? dModifyDate { get; set; }
        public string? cInvPersonCode { get; set; }
    }
}
