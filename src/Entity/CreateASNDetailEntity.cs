using System;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// One notice line. Quantity is nullable, while Amount, DNQuantity and DNAmount default to 0
    /// when omitted.
    /// </summary>
    public class CreateASNDetailEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 发货单编码
        /// </summary>
        public string ASNCode { get; set; }

        /// <summary>
        /// 发货单行号
        /// </summary>
        public string Sequence { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        public string LotNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal? Quantity { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 累计送货数量
        /// </summary>
        public decimal DNQuantity { get; set; }

        /// <summary>
        /// 累计送货金额
        /// </summary>
        public decimal DNAmount { get; set; }

        /// <summary>
        /// 制单人
        /// </summary>
        public string MUSER { get; set; }

        /// <summary>
        /// 制单人
        /// </summary>
        public string MUSERName { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }

        /// <summary>
        /// 制单时间
        /// </summary>
        public DateTime? MTIME { get; set; }
    }
}
