/*
 * Updates the purchase planning fields fMinSupply, fSupplyMulti and iInvAdvance of inventory items
 * in a batch, returning each cInvCode.
 */
using System;
using BrilaTro.ERPWMS.Entity;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace BrilaTro.ERPWMS.SQL
{
    public class UpdatePurchasePlanParameter
    {
        /// <summary>
        /// 更新最小起订量
        /// </summary>
        /// <param name="list">存货详细訂參數信息</param>
        /// <returns></returns>
        public static Result Update(List<PurchasePlanParameterEntity> list)
        {
            return LANTAVIAHelper.ExecuteBatch(list, (entity, cmd) =>
            {
                LANTAVIAHelper.SetParameters(cmd, entity);
                // COALESCE keeps the current column when its parameter is SQL NULL, so only
                // supplied values change. An item that updates nothing in that WorkPoint throws.
                if (!LANTAVIAHelper.ExecuteNonQuery("update Inventory set fMinSupply = COALESCE(@fMinSupply, fMinSupply), fSupplyMulti = COALESCE(@fSupplyMulti, fSupplyMulti), iInvAdvance = COALESCE(@iInvAdvance, iInvAdvance) where cInvCode = @cInvCode and WorkPoint = @WorkPoint", cmd)) throw new Exception("存货" + entity.cInvCode + "不存在");
                return entity.cInvCode;
            }, "UpdatePurchasePlanParameter.txt");
        }
    }
}
