/*
 * Reads delivery notices by passing select * from DeliveryNotice, the condition, the columns
 * DNCode, DNLine and GetDNInfo.txt to LANTAVIAHelper.GetList.
 */
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class GetDNInfo
    {
        /// <summary>
        /// 获取送货通知单
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(GetDNCondition condition)
        {
            return LANTAVIAHelper.GetList<GetDNEntity>("select * from DeliveryNotice", condition, "DNCode, DNLine", "GetDNInfo.txt");
        }
    }
}
