using System;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// Filter for delivery notices. Either end of the date range may be left null.
    /// </summary>
    public class GetDNCondition
    {
        /// <summary>
        /// 发货单号
        /// </summary>
        public string ASNCode { get; set; }

        /// <summary>
        /// 采购订单编码
        /// </summary>
        public string PO { get; set; }

        /// <summary>
        /// 修改时间从
        /// </summary>
        public DateTime? dModifyDateFrom { get; set; }

        /// <summary>
        /// 修改时间到
        /// </summary>
        public DateTime? dModifyDateTo { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }

        /// <summary>
        /// Nullable; an unset value means paging was not requested by the caller.
        /// </summary>
        public int? PageIndex { get; set; }

        /// <summary>
        /// Nullable; an unset size is distinct from a size of 0.
        /// </summary>
        public int? PageSize { get; set; }
    }
}
