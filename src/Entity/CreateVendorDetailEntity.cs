namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// One bank account of a supplier. bDefault is false unless the caller sets it.
    /// </summary>
    public class CreateVendorDetailEntity
    {
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string cVenCode { get; set; }

        /// <summary>
        /// 银行开户行
        /// </summary>
        public string cBranch { get; set; }

        /// <summary>
        /// 银行
        /// </summary>
        public string cBank { get; set; }

        /// <summary>
        /// 银行账号
        /// </summary>
        public string cAccountNum { get; set; }

        /// <summary>
        /// 银行账号名称
        /// </summary>
        public string cAccountName { get; set; }

        /// <summary>
        /// 是否缺省标识
        /// </summary>
        public bool bDefault { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }
    }
}
