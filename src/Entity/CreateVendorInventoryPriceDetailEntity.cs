namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// One quantity tier. All fields are float, so prices such as 0.1 are not held exactly.
    /// </summary>
    public class CreateVendorInventoryPriceDetailEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 下限（起订量）
        /// </summary>
        public float? iLowerLimit { get; set; }

        /// <summary>
        /// 上限
        /// </summary>
        public float? iUpperLimit { get; set; }

        /// <summary>
        /// 采购单位的单价
        /// </summary>
        public float? iUnitPrice { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public float? iTaxRate { get; set; }

        /// <summary>
        /// 含税单价
        /// </summary>
        public float? iTaxUnitPrice { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }
    }
}
