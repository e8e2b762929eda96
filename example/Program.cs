using System;
using System.Collections.Generic;
using System.IO;
using BrilaTro.ERPWMS.Entity;
using BrilaTro.ERPWMS.SQL;

// The library's example: with the SQL Server stand-in running as the README says, it creates a supplier
// with one bank account and a new stock lot, and prints each Result. ConString and Company.config
// beside the program point the library at the stand-in.
Directory.SetCurrentDirectory(AppContext.BaseDirectory);
LANTAVIAHelper.FileNameCompanyCode = "Company.config";

Print("CreateVendorInfo", CreateVendorInfo.Create(new List<CreateVendorEntity>
{
    new CreateVendorEntity { cVenCode = "V" + DateTime.Now.ToString("HHmmss"), cVenName = "Example supplier", WorkPoint = "W01", list = new List<CreateVendorDetailEntity>
    {
        new CreateVendorDetailEntity { cBank = "Example bank", cAccountNum = "6222000011112222", cAccountName = "Example supplier", bDefault = true }
    } }
}));
Print("CreateOrDeleteInventoryLot", CreateOrDeleteInventoryLot.Create(new List<CreateInventoryLotEntity>
{
    new CreateInventoryLotEntity { LotNo = "--add", InvCode = "INV-001", Quantity = 100, WorkPoint = "W01" }
}));

static void Print(string call, Result result)
{
    Console.WriteLine(call + ": Code=" + result.Code + " Message=" + result.Message + " Data=" + string.Join(",", (List<string>)result.Data ?? new List<string>()));
}
