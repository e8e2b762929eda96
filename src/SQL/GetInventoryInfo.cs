/*
 * Reads inventory records through LANTAVIAHelper.GetList with an explicit column list. CONVERT
 * style 120 turns dModifyDate into 19-character yyyy-mm-dd hh:mi:ss text, so that column leaves
 * SQL as a string rather than a datetime.
 */
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class GetInventoryInfo
    {
        /// <summary>
        /// 获取存货档案
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(InventoryCondition condition)
        {
            return LANTAVIAHelper.GetList<InventoryEntity>("select cInvCode, cInvAddCode, cInvName, cInvStd, cComUnitCode, cAssComUnitCode, cInvMnemCode, iTaxRate, dSDate, dEDate, cCurrencyName, cInvCName, cEnglishName, cPurPersonCode, bSale, bPurchase, bSelf, CONVERT(varchar(19), dModifyDate, 120) as dModifyDate, cInvPersonCode from Inventory", condition, "cInvCode", "GetInventoryInfo.txt");
        }
    }
}
