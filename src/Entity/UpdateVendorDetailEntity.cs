namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// 供应商银行信息实体类
    /// </summary>
    public class UpdateVendorDetailEntity
    {
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string cVenCode { get; set; }
        /// <summary>
        /// 开户银行
        /// </summary>
        public string cBranch { get; set; }
        /// <summary>
        /// 银行名称
        /// </summary>
        public string cBank { get; set; }
        /// <summary>
        /// 银行账号
        /// </summary>
        public string cAccountNum { get; set; }
        /// <summary>
        /// 银行账户名
        /// </summary>
        public string cAccountName { get; set; }
        /// <summary>
        /// 默认账号 0,否;1,是
        /// </summary>
        public bool bDefault { get; set; }
        /// <summary>
        /// 工作点编号
        /// </summary>
        public string WorkPoint { get; set; }
    }
}
