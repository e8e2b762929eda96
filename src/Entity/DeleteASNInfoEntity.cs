namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// Identifies one notice to delete, matched by ASNCode together with WorkPoint.
    /// </summary>
    public class DeleteASNInfoEntity
    {
        /// <summary>
        /// 发货单编码
        /// </summary>
        public string ASNCode { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }

    }
}
