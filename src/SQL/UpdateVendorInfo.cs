/*
 * Updates vendors in a batch, logging to UpdateVendorInfo.txt and returning each vendor code.
 * Header fields change only where a value is supplied, and bank accounts are replaced as a whole
 * when a list is sent.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class UpdateVendorInfo
    {
        /// <summary>
        /// 更新供应商信息
        /// </summary>
        /// <param name="list">供应商信息</param>
        /// <returns></returns>
        public static Result Update(List<UpdateVendorEntity> list)
        {
            return LANTAVIAHelper.ExecuteBatch(list, (entity, cmd) =>
            {
                LANTAVIAHelper.SetParameters(cmd, entity);
                // Each COALESCE keeps the stored value when its parameter is SQL NULL. A vendor
                // not found for that code and WorkPoint throws.
                if (!LANTAVIAHelper.ExecuteNonQuery("update Vendor set cVenName = COALESCE(@cVenName, cVenName), cVenAbbName = COALESCE(@cVenAbbName, cVenAbbName), cVCCode = COALESCE(@cVCCode, cVCCode), cVenHeadCode = COALESCE(@cVenHeadCode, cVenHeadCode), cVenExch_name = COALESCE(@cVenExch_name, cVenExch_name), bVenTax = COALESCE(@bVenTax, bVenTax), iVenTaxRate = COALESCE(@iVenTaxRate, iVenTaxRate), cVenPUOMProtocol = COALESCE(@cVenPUOMProtocol, cVenPUOMProtocol), cVenIType = COALESCE(@cVenIType, cVenIType), cDCCode = COALESCE(@cDCCode, cDCCode), dVenDevDate = COALESCE(@dVenDevDate, dVenDevDate), dStopDate = COALESCE(@dStopDate, dStopDate), cModifyPerson = COALESCE(@cModifyPerson, cModifyPerson), dModifyDate = COALESCE(@dModifyDate, dModifyDate) where cVenCode = @cVenCode and WorkPoint = @WorkPoint", cmd)) throw new Exception("供应商" + entity.cVenCode + "不存在");
                // A null list leaves the banks as they are, while an empty list deletes them all
                // and adds none.
                if (entity.list != null)
                {
                    LANTAVIAHelper.ExecuteNonQuery("delete from VendorBank where cVenCode = @cVenCode and WorkPoint = @WorkPoint", cmd);
                    // InsertBank stamps each row with this vendor's code and WorkPoint.
                    foreach (UpdateVendorDetailEntity detail in entity.list) CreateVendorInfo.InsertBank(cmd, detail, entity.cVenCode, entity.WorkPoint);
                }
                return entity.cVenCode;
            }, "UpdateVendorInfo.txt");
        }
    }
}
