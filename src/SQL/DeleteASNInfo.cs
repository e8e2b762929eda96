/*
 * Deletes ASNs by code and WorkPoint in a batch, returning each code.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class DeleteASNInfo
    {
        /// <summary>
        /// 删除发货单
        /// </summary>
        /// <param name="entityList"></param>
        /// <returns></returns>
        public static Result Create(List<DeleteASNInfoEntity> entityList)
        {
            return LANTAVIAHelper.ExecuteBatch(entityList, (entity, cmd) =>
            {
                LANTAVIAHelper.SetParameters(cmd, entity);
                // Lines go first because they are found through their header's ID, and once the
                // header is gone the subquery would match nothing. An ASN with no lines is not an
                // error.
                LANTAVIAHelper.ExecuteNonQuery("delete from ASNDetail where ID in (select ID from ASN where ASNCode = @ASNCode and WorkPoint = @WorkPoint)", cmd);
                if (!LANTAVIAHelper.ExecuteNonQuery("delete from ASN where ASNCode = @ASNCode and WorkPoint = @WorkPoint", cmd)) throw new Exception("发货单" + entity.ASNCode + "不存在");
                return entity.ASNCode;
            }, "DeleteASNInfo.txt");
        }
    }
}
