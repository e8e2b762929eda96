namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// 调用结果
    /// </summary>
    public class Result
    {
        /// <summary>
        /// 0：成功；其他：拒绝或失败
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 查询的数据，或新建的主键
        /// </summary>
        public object Data { get; set; }
    }
}
