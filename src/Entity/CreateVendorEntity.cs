using System;
using System.Collections.Generic;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// Supplier header. iVenTaxRate is not nullable, so an omitted rate arrives as 0, which cannot
    /// be told apart from a real zero rate.
    /// </summary>
    public class CreateVendorEntity
    {
        /// <summary>
        /// 供应商编码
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
        /// 供应商分类
        /// </summary>
        public string cVCCode { get; set; }

        /// <summary>
        /// 营业执照
        /// </summary>
        public string cVenRegCode { get; set; }

        /// <summary>
        /// 组织机构代码
        /// </summary>
        public string cVenHeadCode { get; set; }

        /// <summary>
        /// 注册资金
        /// </summary>
        public float? fRegistFund { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string cVenExch_name { get; set; }

        /// <summary>
        /// 是否含税
        /// </summary>
        public bool? bVenTax { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public float iVenTaxRate { get; set; }

        /// <summary>
        /// 计量单位组
        /// </summary>
        public string cVenPUOMProtocol { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        public string cVenIType { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public string cDCCode { get; set; }

        /// <summary>
        /// 停用日期
        /// </summary>
        public DateTime? dStopDate { get; set; }

        /// <summary>
        /// 供应商制单人
        /// </summary>
        public string cCreatePerson { get; set; }

        /// <summary>
        /// 供应商创建日期
        /// </summary>
        public DateTime? dVenCreateDatetime { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }

        /// <summary>
        /// 银行信息
        /// </summary>
        public List<CreateVendorDetailEntity> list { get; set; }
    }
}
