using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// The query is driven by a POCondition passed in by the caller.
    /// </summary>
    public class GetPOInfo
    {
        /// <summary>
        /// 获取采购订单
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(POCondition condition)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
