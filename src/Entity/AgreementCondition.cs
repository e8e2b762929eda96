using System;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// Filter for agreement queries. Nullable dates let either end of the modify-time range stay
    /// open.
    /// </summary>
    public class AgreementCondition
    {
        /// <summary>
        /// 合同协议编码
        /// </summary>
        public string cAgreementCode {get; set;}

        /// <summary>
        /// 修改时间从
        /// </summary>
        public DateTime? dModifyDateFrom {get; set;}

        /// <summary>
        /// 修改时间到
        /// </summary>
        public DateTime? dModifyDateTo    {get; set;}

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }

        /// <summary>
        /// Nullable, so a caller can leave paging unset; how an unset value is treated is up to the
        /// query.
        /// </summary>
        public int? PageIndex { get; set; }

        /// <summary>
        /// Nullable like PageIndex; an unset size is distinct from a size of 0.
        /// </summary>
        public int? PageSize { get; set; }
    }
}
