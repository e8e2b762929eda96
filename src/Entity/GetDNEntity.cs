using System;

namespace BrilaTro.ERPWMS.Entity
{
    /// <summary>
    /// One delivery notice line. DNLine, POLine and ASNLine are ints, so an absent line number
    /// shows up as 0.
    /// </summary>
    public class GetDNEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID            { get; set; } 

        /// <summary>
        /// 出货单号码
        /// </summary>
        public string DNCode        { get; set; } 

        /// <summary>
        /// 出货单行号 
        /// </summary>
        public int DNLine { get; set; }  

        /// <summary>
        /// 客户编码
        /// </summary>
        public string VenCode       { get; set; } 

        /// <summary>
        /// 出货单类别 0:销售出货单
        /// </summary>
        public int DNType { get; set; }  

        /// <summary>
        /// 存货编码
        /// </summary>
        public string InvCode       { get; set; } 
        /// <summary>
        /// 出货数量
        /// </summary>
        public decimal Quantity { get; set; }  

        /// <summary>
        /// 金额(含税)                                                 
        /// </summary>
        public decimal Amount { get; set; } 

        /// <summary>
        /// 单据状态 0:保存 1:发送 2:审核 3:结案
        /// </summary>
        public string Status { get; set; }  

        /// <summary>
        /// 制单人                                                         
        /// </summary>
        public string CreatePerson  { get; set; } 

        /// <summary>
        /// 制单日期 该字段是CreateDate
        /// </summary>
        public DateTime? CreateDate { get; set; }  

        /// <summary>
        /// 订单采购号
        /// </summary>
        public string PO            { get; set; } 

        /// <summary>
        /// 订单采购行号
        /// </summary>
        public int POLine           { get; set; } 

        /// <summary>
        /// 发货单号
        /// </summary>
        public string ASNCode       { get; set; } 

        /// <summary>
        /// 发货单行
        /// </summary>
        public int ASNLine          { get; set; } 

        /// <summary>
        /// 客户订单号(无限制)                                             
        /// </summary>
        public string Extension1    { get; set; } 

        /// <summary>
        /// 客戶品號
        /// </summary>
        public string Extension2    { get; set; } 

        /// <summary>
        /// 客戶品名
        /// </summary>
        public string Extension3    { get; set; } 

        /// <summary>
        /// 客戶品牌(无限制)
        /// </summary>
        public string Extension4    { get; set; } 

        /// <summary>
        /// 客戶品名
        /// </summary>
        public string Extension5    { get; set; } 

        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? dModifyDate { get; set; }

        /// <summary>
        /// 域（工厂）                                                
        /// </summary>
        public string WorkPoint { get; set; }

    }
}
