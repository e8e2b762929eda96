using System;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// Lot record. When LotNo is "--add" a new lot is created; any other value edits the named lot.
    /// </summary>
    public class CreateInventoryLotEntity
    {
        /// <summary>
        /// 批次编码（当批次号为--add时，则新增；不为--add时，则编辑）
        /// </summary>
        public string LotNo { get; set; }

        /// <summary>
        /// 存货编码
        /// </summary>
        public string InvCode { get; set; }

        /// <summary>
        /// 事务处理单号
        /// </summary>
        public string TransNo { get; set; }

        /// <summary>
        /// 事务处理单行号
        /// </summary>
        public int? TransLine { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime? ProductDate { get; set; }

        /// <summary>
        /// 供应商批号
        /// </summary>
        public string BatchNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal? Quantity { get; set; }

        /// <summary>
        /// 含税单价
        /// </summary>
        public decimal AmountRate { get; set; }

        /// <summary>
        /// 提供者标识
        /// </summary>
        public string Extension1 { get; set; }

        /// <summary>
        /// 生产地标识
        /// </summary>
        public string Extension2 { get; set; }

        /// <summary>
        /// 危险品货物标识
        /// </summary>
        public string Extension3 { get; set; }

        /// <summary>
        /// 采购员
        /// </summary>
        public string Extension4 { get; set; }

        /// <summary>
        /// 单据内码
        /// </summary>
        public string Extension5 { get; set; }

        /// <summary>
        /// 类型（进口、国产、物料类型（1原料（原3））、规格
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public int PrintTimes { get; set; }

        /// <summary>
        /// 最近打印人员
        /// </summary>
        public string LastPrintUser { get; set; }

        /// <summary>
        /// 最近打印时间
        /// </summary>
        public DateTime? LastPrintTime { get; set; }

        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime? dDisableDate { get; set; }

        /// <summary>
        /// 制单人
        /// </summary>
        public string MUSER { get; set; }

        /// <summary>
        /// 制单人
        /// </summary>
        public string MUSERName { get; set; }

        /// <summary>
        /// 制单时间
        /// </summary>
        public DateTime? MTIME { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }

        /// <summary>
        /// 出厂批号
        /// </summary>
        public string SRMLotGroup { get; set; }
    }
}
