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
        CHILD
    }
}
