/*
 * Writes a batch of ASN headers with their lines through LANTAVIAHelper.ExecuteBatch, logging to
 * CreateOrDeleteASNInfo.txt and yielding each header ID. An ID of --add inserts a new header under
 * a fresh GUID. Any other ID updates that header and replaces its lines.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class CreateOrDeleteASNInfo
    {
        /// <summary>
        /// 创建或删除发货单信息
        /// </summary>
        /// <param name="entityList">发货单信息</param>
        /// <returns></returns>
        public static Result Create(List<CreateASNEntity> entityList)
        {
            return LANTAVIAHelper.ExecuteBatch(entityList, (entity, cmd) =>
            {
                LANTAVIAHelper.SetParameters(cmd, entity);
                // --add is a marker, not a key; the generated GUID is written into @ID so the
                // header insert and every line use it.
                if (entity.ID == "--add")
                {
                    cmd.Parameters["@ID"].Value = Guid.NewGuid().ToString();
                    if (!LANTAVIAHelper.ExecuteNonQuery("insert into ASN (ID, ASNCode, VenCode, Status, MUSER, MUSERName, WorkPoint, MTIME, EATTRIBUTE1) values (@ID, @ASNCode, @VenCode, @Status, @MUSER, @MUSERName, @WorkPoint, @MTIME, @EATTRIBUTE1)", cmd)) throw new Exception("发货单" + entity.ASNCode + "写入失败");
                }
                else
                {
                    if (!LANTAVIAHelper.ExecuteNonQuery("update ASN set ASNCode = @ASNCode, VenCode = @VenCode, Status = @Status, MUSER = @MUSER, MUSERName = @MUSERName, WorkPoint = @WorkPoint, MTIME = @MTIME, EATTRIBUTE1 = @EATTRIBUTE1 where ID = @ID", cmd)) throw new Exception("发货单" + entity.ID + "不存在");
                    // Old lines are dropped before the new ones are inserted, so a null or empty
                    // list leaves an updated header with no lines.
                    LANTAVIAHelper.ExecuteNonQuery("delete from ASNDetail where ID = @ID", cmd);
                }
                // For a new header this is the generated GUID; for an update it is the ID the
                // caller sent.
                string id = cmd.Parameters["@ID"].Value.ToString();
                foreach (CreateASNDetailEntity detail in entity.list ?? new List<CreateASNDetailEntity>())
                {
                    LANTAVIAHelper.SetParameters(cmd, detail);
                    // Loading the detail overwrites @ID with the line's own ID; setting it back
                    // ties every line to this header.
                    cmd.Parameters["@ID"].Value = id;
                    if (!LANTAVIAHelper.ExecuteNonQuery("insert into ASNDetail (ID, ASNCode, Sequence, LotNo, Quantity, Amount, DNQuantity, DNAmount, MUSER, MUSERName, WorkPoint, MTIME) values (@ID, @ASNCode, @Sequence, @LotNo, @Quantity, @Amount, @DNQuantity, @DNAmount, @MUSER, @MUSERName, @WorkPoint, @MTIME)", cmd)) throw new Exception("发货单" + entity.ASNCode + "的行" + detail.Sequence + "写入失败");
                }
                return id;
            }, "CreateOrDeleteASNInfo.txt");
        }
    }
}
