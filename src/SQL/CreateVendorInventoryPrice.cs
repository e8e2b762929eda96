using BrilaTro.ERPWMS.Entity;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Takes a batch of price headers, each with its own list of quantity-tier price rows.
    /// </summary>
    public class CreateVendorInventoryPrice
    {
        /// <summary>
        /// 创建供应商存货价格信息
        /// </summary>
        /// <param name="list">供应商存货价格信息</param>
        /// <returns></returns>
        public static Result Create(List<CreateVendorInventoryPriceEntity> list)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
