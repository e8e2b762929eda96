using System;
using System.Collections.Generic;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// Supplier price header. iSupplyType is 1 for normal and 2 for VMI.
    /// </summary>
    public class CreateVendorInventoryPriceEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string cVenCode { get; set; }

        /// <summary>
        /// 存货编码
        /// </summary>
        public string cInvCode { get; set; }

        /// <summary>
        /// 采购单位
        /// </summary>
        public string cComUnitCode { get; set; }

        /// <summary>
        /// 价格主订单类型
        /// </summary>
        public int? bTaxCost { get; set; }

        /// <summary>
        /// 单据类型（1：普通、2：VMI）
        /// </summary>
        public int? iSupplyType { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string cExch_Name { get; set; }

        /// <summary>
        /// 生效时间
        /// </summary>
        public DateTime? dEnableDate { get; set; }

        /// <summary>
        /// 作废时间
        /// </summary>
        public DateTime? dDisableDate { get; set; }

        /// <summary>
        /// 域（工厂）
        /// </summary>
        public string WorkPoint { get; set; }

        /// <summary>
        /// 供应商存货价格明细
        /// </summary>
        public List<CreateVendorInventoryPriceDetailEntity> list { get; set; }
    }
}
