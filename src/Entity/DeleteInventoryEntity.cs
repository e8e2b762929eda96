namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// Identifies one lot to delete, matched by LotNo together with WorkPoint.
    /// </summary>
    public class DeleteInventoryEntity
    {
        /// <summary>
        /// 批次编码
        /// </summary>
        public string LotNo { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }

    }
}
