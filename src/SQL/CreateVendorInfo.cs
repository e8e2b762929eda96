/*
 * Creates vendors with their bank accounts in a batch, logging to CreateVendorInfo.txt. A vendor
 * is refused if its code already exists in the same WorkPoint; otherwise it is inserted and each
 * bank row is added through InsertBank. UpdateVendorInfo also calls InsertBank, after it clears a
 * vendor's banks.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class CreateVendorInfo
    {
        /// <summary>
        /// 创建供应商信息
        /// </summary>
        /// <param name="entitylist">供应商信息</param>
        /// <returns></returns>
        public static Result Create(List<CreateVendorEntity> entitylist)
        {
            return LANTAVIAHelper.ExecuteBatch(entitylist, (entity, cmd) =>
            {
                LANTAVIAHelper.SetParameters(cmd, entity);
                if (LANTAVIAHelper.SQlReturnData("select cVenCode from Vendor where cVenCode = @cVenCode and WorkPoint = @WorkPoint", cmd).Rows.Count > 0) throw new Exception("供应商" + entity.cVenCode + "已存在");
                if (!LANTAVIAHelper.ExecuteNonQuery("insert into Vendor (cVenCode, cVenName, cVenAbbName, cVCCode, cVenRegCode, cVenHeadCode, fRegistFund, cVenExch_name, bVenTax, iVenTaxRate, cVenPUOMProtocol, cVenIType, cDCCode, dStopDate, cCreatePerson, dVenCreateDatetime, WorkPoint) values (@cVenCode, @cVenName, @cVenAbbName, @cVCCode, @cVenRegCode, @cVenHeadCode, @fRegistFund, @cVenExch_name, @bVenTax, @iVenTaxRate, @cVenPUOMProtocol, @cVenIType, @cDCCode, @dStopDate, @cCreatePerson, @dVenCreateDatetime, @WorkPoint)", cmd)) throw new Exception("供应商" + entity.cVenCode + "写入失败");
                // Passing the header's code and WorkPoint makes each bank row belong to this
                // vendor, whatever the detail itself carries.
                foreach (CreateVendorDetailEntity detail in entity.list ?? new List<CreateVendorDetailEntity>()) InsertBank(cmd, detail, entity.cVenCode, entity.WorkPoint);
                return entity.cVenCode;
            }, "CreateVendorInfo.txt");
        }

        /// <summary>
        /// 写入供应商的一个银行账号（属于cVenCode和WorkPoint的供应商）
        /// </summary>
        /// <param name="cmd">批处理的命令</param>
        /// <param name="detail">银行信息</param>
        /// <param name="cVenCode">供应商编码</param>
        /// <param name="WorkPoint">域（工厂）</param>
        public static void InsertBank(SqlCommand cmd, object detail, string cVenCode, string WorkPoint)
        {
            LANTAVIAHelper.SetParameters(cmd, detail);
            // InsertBank takes object so that both the create and the update detail types can be
            // loaded. The two keys are written after loading and override any values the detail
            // set.
            cmd.Parameters["@cVenCode"].Value = cVenCode;
            cmd.Parameters["@WorkPoint"].Value = WorkPoint;
            // The command is left holding this bank's values, so callers read the vendor code from
            // their own entity rather than from cmd.
            if (!LANTAVIAHelper.ExecuteNonQuery("insert into VendorBank (cVenCode, cBranch, cBank, cAccountNum, cAccountName, bDefault, WorkPoint) values (@cVenCode, @cBranch, @cBank, @cAccountNum, @cAccountName, @bDefault, @WorkPoint)", cmd)) throw new Exception("供应商" + cVenCode + "的银行账号写入失败");
        }
    }
}
