/*
 * Records reply arrival dates for purchase order lines in a batch and returns each line as
 * POCode/Sequence, so POCode A with Sequence 2 gives A/2.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class ReplyPOArrivalDate
    {
        /// <summary>
        /// 回复订单预计达到日期
        /// </summary>
        /// <param name="entityList">访问参数</param>
        /// <returns>JSON</returns>
        public static Result Update(List<ReplyPOArrivalDateEntity> entityList)
        {
            return LANTAVIAHelper.ExecuteBatch(entityList, (entity, cmd) =>
            {
                string line = entity.POCode + "/" + entity.Sequence;
                // The text is parsed first, using the current culture. After the entity is loaded,
                // the parsed DateTime replaces its string in @dReplyArriveDate.
                if (!DateTime.TryParse(entity.dReplyArriveDate, out DateTime date)) throw new Exception("订单行" + line + "的回复日期不是日期：" + entity.dReplyArriveDate);
                LANTAVIAHelper.SetParameters(cmd, entity);
                cmd.Parameters["@dReplyArriveDate"].Value = date;
                // A reply is stored only for an order line that exists in that WorkPoint.
                if (LANTAVIAHelper.SQlReturnData("select POCode from PurchaseOrder where POCode = @POCode and Sequence = @Sequence and WorkPoint = @WorkPoint", cmd).Rows.Count == 0) throw new Exception("订单行" + line + "不存在");
                // Deleting before inserting makes the write a replace: a repeated POCode,
                // Sequence, SubSequence and WorkPoint keeps only the newest reply.
                LANTAVIAHelper.ExecuteNonQuery("delete from POArrivalReply where POCode = @POCode and Sequence = @Sequence and SubSequence = @SubSequence and WorkPoint = @WorkPoint", cmd);
                if (!LANTAVIAHelper.ExecuteNonQuery("insert into POArrivalReply (POCode, Sequence, SubSequence, Quantity, dReplyArriveDate, WorkPoint) values (@POCode, @Sequence, @SubSequence, @Quantity, @dReplyArriveDate, @WorkPoint)", cmd)) throw new Exception("订单行" + line + "的回复写入失败");
                return line;
            }, "ReplyPOArrivalDate.txt");
        }
    }
    }
