/*
 * Purchase-order line identified by POCode and Sequence, with vendor, department, item,
 * quantities, prices, taxes, currency, status, dates and addresses.
 */
using System;

namespace BrilaTro.ERPWMS.Entity
{
    public class POEntity
    {
        public string? POCode { get; set; }
        public int Sequence { get; set; }
        public string? VenCode { get; set; }
        public string? DepCode { get; set; }
        public string? PersonCode { get; set; }
        public int POType { get; set; }
        public string? InvCode { get; set; }
        /// <summary>
        /// The float properties are System.Single; because ConvertToModel assigns values
        /// unconverted, their source columns must be SQL real, since a SQL float column yields a
        /// double and makes SetValue throw.
        /// </summary>
        public float Quantity { get; set; }
        public float Amount { get; set; }
        public float UnitPrice { get; set; }
        public float iMoney { get; set; }
        public float iTaxPrice { get; set; }
        public float iPerTaxRate { get; set; }
        public float iTax { get; set; }
        public float iSum { get; set; }
        public string? Currency { get; set; }
        public float nFlat { get; set; }
        public int Status { get; set; }
        public DateTime? dArriveDate { get; set; }
        public string? cMemo { get; set; }
        public string? cbMemo { get; set; }
        public string? CreatePerson { get; set; }
        /// <summary>
        /// CreateDateTime is text while the other dates are nullable DateTime, so its column must
        /// be string-typed.
        /// </summary>
        public string? CreateDateTime { get; set; }
        public DateTime? dEndDate { get; set; }
        public string? cModifyPerson { get; set; }
        public DateTime? dModifyDate { get; set; }
        public float iReceivedQTY { get; set; }
        public string? ShipAddress { get; set; }
        public string? AcceptAddress { get; set; }
        public string? InvVersion { get; set; }
    }
}
