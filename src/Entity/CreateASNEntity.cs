using System;
using System.Collections.Generic;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// Shipment notice header. When ID is "--add" a new notice is created; the detail rows are held
    /// in list.
    /// </summary>
    public class CreateASNEntity
    {
        /// <summary>
        /// ID（当ID是--add时，则新增）
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 发货单编码
        /// </summary>
        public string ASNCode { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string VenCode { get; set; }

        /// <summary>
        /// 单据状态（1：保存，2：审批）
        /// </summary>
        public string Status { get; set; }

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

        /// <summary>
        /// 无限制 - 标识为WMS系统使用
        /// </summary>
        public string EATTRIBUTE1 { get; set; }

        /// <summary>
        /// Detail lines of the notice; this may be null when the caller sends none.
        /// </summary>
        public List<CreateASNDetailEntity> list { get; set; }
    }
}
