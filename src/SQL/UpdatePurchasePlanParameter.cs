using BrilaTro.ERPWMS.Entity;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// The summary names only the minimum order quantity, but the input is a list of planning
    /// parameter entities.
    /// </summary>
    public class UpdatePurchasePlanParameter
    {
        /// <summary>
        /// 更新最小起订量
        /// </summary>
        /// <param name="list">存货详细訂參數信息</param>
        /// <returns></returns>
        public static Result Update(List<PurchasePlanParameterEntity> list)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
