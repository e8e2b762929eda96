/*
 * Carries one agreement record read by GetAgreementInfo through select * from Agreement: its code,
 * its name and a modify time that may be null.
 */
using System;

namespace BrilaTro.ERPWMS.Entity
{
    public class AgreementEntity
    {
        /// <summary>
        /// 合同协议编码
        /// </summary>
        public string cAgreementCode { get; set; } 

        /// <summary>
        /// 合同协议                                                        
        /// </summary>
        public string cAgreementName { get; set; } 

        /// <summary>
        /// 修改时间 
        /// </summary>
        public DateTime? dModifyDate { get; set; }  
    }
}
