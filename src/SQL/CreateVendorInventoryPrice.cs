/*
 * Creates vendor inventory prices with their quantity tiers in a batch, logging to
 * CreateVendorInventoryPrice.txt and returning each price ID. A price whose ID already exists is
 * rejected; the check looks at ID alone, not WorkPoint.
 */
using System;
using BrilaTro.ERPWMS.Entity;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace BrilaTro.ERPWMS.SQL
{
    public class CreateVendorInventoryPrice
    {
        /// <summary>
        /// 创建供应商存货价格信息
        /// </summary>
        /// <param name="list">供应商存货价格信息</param>
        /// <returns></returns>
        public static Result Create(List<CreateVendorInventoryPriceEntity> list)
        {
            return LANTAVIAHelper.ExecuteBatch(list, (entity, cmd) =>
            {
                LANTAVIAHelper.SetParameters(cmd, entity);
                if (LANTAVIAHelper.SQlReturnData("select ID from VendorInventoryPrice where ID = @ID", cmd).Rows.Count > 0) throw new Exception("价格" + entity.ID + "已存在");
                if (!LANTAVIAHelper.ExecuteNonQuery("insert into VendorInventoryPrice (ID, cVenCode, cInvCode, cComUnitCode, bTaxCost, iSupplyType, cExch_Name, dEnableDate, dDisableDate, WorkPoint) values (@ID, @cVenCode, @cInvCode, @cComUnitCode, @bTaxCost, @iSupplyType, @cExch_Name, @dEnableDate, @dDisableDate, @WorkPoint)", cmd)) throw new Exception("价格" + entity.ID + "写入失败");
                // A null list inserts the header with no tiers.
                foreach (CreateVendorInventoryPriceDetailEntity detail in entity.list ?? new List<CreateVendorInventoryPriceDetailEntity>())
                {
                    LANTAVIAHelper.SetParameters(cmd, detail);
                    // Each tier row takes the header ID as its key, replacing the detail's own ID.
                    // Its WorkPoint still comes from the detail.
                    cmd.Parameters["@ID"].Value = entity.ID;
                    if (!LANTAVIAHelper.ExecuteNonQuery("insert into VendorInventoryPriceDetail (ID, iLowerLimit, iUpperLimit, iUnitPrice, iTaxRate, iTaxUnitPrice, WorkPoint) values (@ID, @iLowerLimit, @iUpperLimit, @iUnitPrice, @iTaxRate, @iTaxUnitPrice, @WorkPoint)", cmd)) throw new Exception("价格" + entity.ID + "的阶梯写入失败");
                }
                return entity.ID;
            }, "CreateVendorInventoryPrice.txt");
        }
    }
}
