/*
 * Deletes the inventory lot matching each LotNo and WorkPoint in a batch, logging to
 * DeleteInventoryLot.txt. A delete that removes nothing throws and names that LotNo; a removed lot
 * returns its LotNo.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class DeleteInventoryLot
    {
        /// <summary>
        /// 删除现存量
        /// </summary>
        /// <param name="entityList">访问参数</param>
        /// <returns>JSON</returns>
        public static Result Delete(List<DeleteInventoryEntity> entityList)
        {
            return LANTAVIAHelper.ExecuteBatch(entityList, (entity, cmd) =>
            {
                LANTAVIAHelper.SetParameters(cmd, entity);
                if (!LANTAVIAHelper.ExecuteNonQuery("delete from InventoryLot where LotNo = @LotNo and WorkPoint = @WorkPoint", cmd)) throw new Exception("批次" + entity.LotNo + "不存在");
                return entity.LotNo;
            }, "DeleteInventoryLot.txt");
        }
    }
    }
