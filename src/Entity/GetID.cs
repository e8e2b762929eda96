namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// 标识查询内容
    /// </summary>
    public enum GetID
    {
        /// <summary>
        /// 所有数据
        /// </summary>
        ALL,
        /// <summary>
        /// 父数据
        /// </summary>
        FATHER,
        /// <summary>
        /// 子数据
        /// </summary>
        CHILD,
        /// <summary>
        /// 账套单号
        /// </summary>
        Acc,
        /// <summary>
        /// 应付单号
        /// </summary>
        AccYear,
        /// <summary>
        /// 反查行单号
        /// </summary>
        AccYearCheck,
        /// <summary>
        /// 入库单号
        /// </summary>
        RD,
        /// <summary>
        /// 2011行单号
        /// </summary>
        ACC2011
    }
}
