/*
 * Reads purchase returns by passing select * from PurchaseReturn, the caller's condition, the
 * columns ReturnCode, ReturnLine and GetPurchaseReturnInfo.txt to LANTAVIAHelper.GetList.
 */
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class GetPurchaseReturnInfo
    {
        /// <summary>
        /// 获取采购退库单
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(GetPurchaseReturnCondition condition)
        {
            return LANTAVIAHelper.GetList<GetPurchaseReturnEntity>("select * from PurchaseReturn", condition, "ReturnCode, ReturnLine", "GetPurchaseReturnInfo.txt");
        }
    }
}
