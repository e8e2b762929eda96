using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Each entry carries the reply for one purchase order line.
    /// </summary>
    public class ReplyPOArrivalDate
    {
        /// <summary>
        /// 回复订单预计达到日期
        /// </summary>
        /// <param name="entityList">访问参数</param>
        /// <returns>JSON</returns>
        public static Result Update(List<ReplyPOArrivalDateEntity> entityList)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
    }
