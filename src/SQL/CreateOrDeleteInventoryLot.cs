/*
 * Inserts or updates inventory lots in a batch, returning each lot number. A LotNo of --add gets a
 * new number made from today's yyMMdd prefix plus an eight-digit counter. Any other LotNo updates
 * the row matching that LotNo and WorkPoint, and the row's WorkPoint is left unchanged.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class CreateOrDeleteInventoryLot
    {
        /// <summary>
        /// 创建或删除现存量
        /// </summary>
        /// <param name="entityList">访问参数</param>
        /// <returns>JSON</returns>
        public static Result Create(List<CreateInventoryLotEntity> entityList)
        {
            return LANTAVIAHelper.ExecuteBatch(entityList, (entity, cmd) =>
            {
                LANTAVIAHelper.SetParameters(cmd, entity);
                if (entity.LotNo == "--add")
                {
                    string day = DateTime.Now.ToString("yyMMdd");
                    // The pattern matches every LotNo that begins with today's six digits.
                    cmd.Parameters.AddWithValue("@Day", day + "%");
                    object last = LANTAVIAHelper.SQlReturnData("select max(LotNo) from InventoryLot where LotNo like @Day", cmd).Rows[0][0];
                    // The counter is the digits after the six-character prefix of today's highest
                    // LotNo, plus one: a maximum ending in 00000041 gives 00000042. When there is
                    // no lot for today, max returns DBNull rather than a string, so numbering
                    // starts at 00000001. A tail that is not all digits makes long.Parse throw.
                    cmd.Parameters["@LotNo"].Value = day + ((last is string lotNo ? long.Parse(lotNo.Substring(6)) : 0) + 1).ToString().PadLeft(8, '0');
                    if (!LANTAVIAHelper.ExecuteNonQuery("insert into InventoryLot (LotNo, InvCode, TransNo, TransLine, ProductDate, BatchNo, Quantity, AmountRate, Extension1, Extension2, Extension3, Extension4, Extension5, Type, PrintTimes, LastPrintUser, LastPrintTime, dDisableDate, MUSER, MUSERName, MTIME, WorkPoint, SRMLotGroup) values (@LotNo, @InvCode, @TransNo, @TransLine, @ProductDate, @BatchNo, @Quantity, @AmountRate, @Extension1, @Extension2, @Extension3, @Extension4, @Extension5, @Type, @PrintTimes, @LastPrintUser, @LastPrintTime, @dDisableDate, @MUSER, @MUSERName, @MTIME, @WorkPoint, @SRMLotGroup)", cmd)) throw new Exception("存货" + entity.InvCode + "的批次写入失败");
                }
                else if (!LANTAVIAHelper.ExecuteNonQuery("update InventoryLot set InvCode = @InvCode, TransNo = @TransNo, TransLine = @TransLine, ProductDate = @ProductDate, BatchNo = @BatchNo, Quantity = @Quantity, AmountRate = @AmountRate, Extension1 = @Extension1, Extension2 = @Extension2, Extension3 = @Extension3, Extension4 = @Extension4, Extension5 = @Extension5, Type = @Type, PrintTimes = @PrintTimes, LastPrintUser = @LastPrintUser, LastPrintTime = @LastPrintTime, dDisableDate = @dDisableDate, MUSER = @MUSER, MUSERName = @MUSERName, MTIME = @MTIME, SRMLotGroup = @SRMLotGroup where LotNo = @LotNo and WorkPoint = @WorkPoint", cmd)) throw new Exception("批次" + entity.LotNo + "不存在");
                // For a new lot this is the generated number, not --add.
                return cmd.Parameters["@LotNo"].Value.ToString();
            }, "CreateOrDeleteInventoryLot.txt");
        }
    }
}
