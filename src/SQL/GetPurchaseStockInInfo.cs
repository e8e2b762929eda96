/*
 * Reads purchase stock-in records by passing select * from PurchaseStockIn, the caller's
 * condition, the columns RcvDoc, RcvDocLine and GetPurchaseStockInInfo.txt to
 * LANTAVIAHelper.GetList.
 */
using BrilaTro.ERPWMS.Entity;
using Microsoft.Data.SqlClient;

namespace BrilaTro.ERPWMS.SQL
{
    public class GetPurchaseStockInInfo
    {
        /// <summary>
        /// 获取入库单
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(GetPurchaseStockInCondition condition)
        {
            return LANTAVIAHelper.GetList<GetPurchaseStockInEntity>("select * from PurchaseStockIn", condition, "RcvDoc, RcvDocLine", "GetPurchaseStockInInfo.txt");
        }
    }
}
