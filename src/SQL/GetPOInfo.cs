/*
 * Reads purchase order lines through LANTAVIAHelper.GetList, passing the columns POCode, Sequence.
 * Only CreateDateTime is turned into 19-character yyyy-mm-dd hh:mi:ss text by CONVERT style 120;
 * dModifyDate and the other dates keep their SQL types.
 */
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class GetPOInfo
    {
        /// <summary>
        /// 获取采购订单
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(POCondition condition)
        {
            return LANTAVIAHelper.GetList<POEntity>("select POCode, Sequence, VenCode, DepCode, PersonCode, POType, InvCode, Quantity, Amount, UnitPrice, iMoney, iTaxPrice, iPerTaxRate, iTax, iSum, Currency, nFlat, Status, dArriveDate, cMemo, cbMemo, CreatePerson, CONVERT(varchar(19), CreateDateTime, 120) as CreateDateTime, dEndDate, cModifyPerson, dModifyDate, iReceivedQTY, ShipAddress, AcceptAddress, InvVersion from PurchaseOrder", condition, "POCode, Sequence", "GetPOInfo.txt");
        }
    }
}
