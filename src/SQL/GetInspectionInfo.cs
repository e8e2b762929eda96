/*
 * Reads inspection records by passing select * from Inspection, the caller's condition, the
 * columns ASNCode, ASNLine and GetInspectionInfo.txt to LANTAVIAHelper.GetList.
 */
using BrilaTro.ERPWMS.Entity;
using Microsoft.Data.SqlClient;

namespace BrilaTro.ERPWMS.SQL
{
    public class GetInspectionInfo
    {
        /// <summary>
        /// 获取质检单明细
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(GetInspectionCondition condition)
        {
            return LANTAVIAHelper.GetList<GetInspectionEntity>("select * from Inspection", condition, "ASNCode, ASNLine", "GetInspectionInfo.txt");
        }
    }
}
