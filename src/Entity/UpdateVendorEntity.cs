using System.Collections.Generic;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// 供应商实体类
    /// </summary>
    public class UpdateVendorEntity
    {
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string cVenCode { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string cVenName { get; set; }
        /// <summary>
        /// 供应商简称
        /// </summary>
        public string cVenAbbName { get; set; }
        /// <summary>
        /// 供应商分类编码
        /// </summary>
        public string cVCCode { get; set; }
        /// <summary>
        /// 负责人编码
        /// </summary>
        public string cVenHeadCode { get; set; }
        /// <summary>
        /// 发票币种
        /// </summary>
        public string cVenExch_name { get; set; }
        /// <summary>
        /// 含税标志（0不含税，1含税）
        /// </summary>
        public bool? bVenTax { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public float? iVenTaxRate { get; set; }
        /// <summary>
        /// 取价方式
        /// </summary>
        public string cVenPUOMProtocol { get; set; }
        /// <summary>
        /// 供应商来源类型
        /// </summary>
        public string cVenIType { get; set; }
        /// <summary>
        /// 发货地址
        /// </summary>
        public string cDCCode { get; set; }
        /// <summary>
        /// 发展日期
        /// </summary>
        public System.DateTime? dVenDevDate { get; set; }
        /// <summary>
        /// 停用日期
        /// </summary>
        public System.DateTime? dStopDate { get; set; }
        /// <summary>
        /// 更新人id
        /// </summary>
        public string cModifyPerson { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public System.DateTime? dModifyDate { get; set; }
        /// <summary>
        /// 工作点编号
        /// </summary>
        public string WorkPoint { get; set; }
        /// <summary>
        /// Bank accounts belonging to this supplier, one entry per account. Each entry carries its
        /// own cVenCode and WorkPoint, which nothing here ties to the parent's values, so whoever
        /// fills the list must keep them matching. The list is not created on construction and
        /// stays null until assigned, so callers should check it before iterating. Nothing here
        /// limits how many entries may set bDefault, so the one-default rule, if wanted, is up to
        /// the caller.
        /// </summary>
        public List<UpdateVendorDetailEntity> list { get; set; }
    }
}
