/*
 * Reads agreements by passing select * from Agreement, the condition with its modify-time range
 * and paging fields, cAgreementCode and a log name to LANTAVIAHelper.GetList.
 */
using BrilaTro.ERPWMS.Entity;
using Microsoft.Data.SqlClient;

namespace BrilaTro.ERPWMS.SQL
{
    public class GetAgreementInfo
    {
        /// <summary>
        /// 获取采购框架协议
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(AgreementCondition condition)
        {
            return LANTAVIAHelper.GetList<AgreementEntity>("select * from Agreement", condition, "cAgreementCode", "GetAgreementInfo.txt");
        }
    }
}
