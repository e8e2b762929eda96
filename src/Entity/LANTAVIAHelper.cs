/*
 * Static SQL Server data-access helpers: connection strings are built from key=value config files,
 * the file named ConString for the main database and the file named in FileNameCompanyCode for the
 * company database, so that field must be set before any ERP, GetList or ExecuteBatch call. Most
 * helpers open a connection per call, while SQlReturnData, ExecuteNonQuery and CmdExecuteNonQuery
 * run on a caller's command so several statements can share its connection and transaction. Other
 * members build document numbers from the ERP tables, throttle print and receive requests through
 * an occupancy table, and check API credentials. GetList and ExecuteBatch run parameterized
 * condition queries and all-or-nothing batches and report through Result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Data.Common;
using System.IO;
using System.Reflection;
using BrilaTro.ERPWMS.SQL;

namespace BrilaTro.ERPWMS.Entity
{
    public class LANTAVIAHelper
    {
        #region 执行SQL(1和2必须在同一链接中)
        public static int Count = 0;
        public static string FileNameCompanyCon = string.Empty;
        /// <summary>
        /// Name of the config file with the company database settings; every ERP method, InsertDate
        /// without conStr, GetList and ExecuteBatch read it, so it must be assigned before they
        /// run.
        /// </summary>
        public static string FileNameCompanyCode = string.Empty;
        /// <summary>
        /// 读取配置文件内容
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ReadConfig(string FileName)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // FileName is a path, resolved against the current directory when relative; a missing
            // file makes File.ReadAllLines throw.
            string[] fileString = File.ReadAllLines(FileName);
            foreach (var item in fileString)
            {
                if (item.Contains("="))
                {
                    // Splitting on the first '=' only lets a value contain '=' itself, e.g.
                    // Password=a=b gives key Password and value a=b; lines without '=' are
                    // skipped.
                    string[] s = item.Split('=', 2);
                    // A key repeated in the file makes Dictionary.Add throw, and keys match
                    // case-sensitively.
                    dic.Add(s[0], s[1]);
                }
            }
            return dic;
        }
        public static DataTable GetDataTable(string sql)
        {
            // Any failure, including a bad query or an unreachable server, is swallowed and null
            // is returned, so callers must check for null.
            try
            {
                string dbStr = LANTAVIAHelper.GetConnectStringTest("ConString");
                using SqlConnection con = new SqlConnection(dbStr);

                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                }
                SqlDataAdapter da = new SqlDataAdapter(sql, con);

                DataTable dt = new DataTable();

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static DataTable GetDataTableERP(string sql)
        {
            try
            {
                // Same as GetDataTable but against the company database named by
                // FileNameCompanyCode; it also returns null on any failure.
                string dbStr = LANTAVIAHelper.GetConnectStringTest(FileNameCompanyCode);
                using SqlConnection con = new SqlConnection(dbStr);

                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                }
                SqlDataAdapter da = new SqlDataAdapter(sql, con);

                DataTable dt = new DataTable();

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Runs SQl on the caller's command, so its connection, transaction and any parameters
        /// already added, such as those from SetParameters, apply; only the first result set is
        /// returned.
        /// </summary>
        public static DataTable SQlReturnData(string SQl, SqlCommand cmd)
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = SQl;
            SqlDataAdapter sda = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            return ds.Tables[0];
        }

        public static bool ExecuteNonQuery(string sql, SqlCommand cmd)
        {
            cmd.CommandType = System.Data.CommandType.Text;//设置数据库执行 执行的sql类型,储存过程类型
            cmd.CommandText = sql;//设置sql的执行语句为
            int result;
            try
            {
                result = cmd.ExecuteNonQuery();//执行sql语句
                // A statement that affects no rows, such as an UPDATE with no match, gives false
                // rather than an error; database errors propagate to the caller.
                if (result == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        //update 执行
        public static int ExecuteSqlERP(string sqlUpdate)
        {
            // Runs one statement in its own transaction on a new company-database connection and
            // returns the affected-row count; on error the exception reaches the caller and
            // nothing is committed.
            string dbStr = LANTAVIAHelper.GetConnectStringTest(FileNameCompanyCode);
            SqlConnection connection = new SqlConnection(dbStr);
            connection.Open();
            //创建事务
            SqlTransaction transaction = connection.BeginTransaction();
            //创建sqlcommand
            SqlCommand cmd = new SqlCommand(sqlUpdate, connection, transaction);
            try
            {
                //操作数据库
                int result = cmd.ExecuteNonQuery();
                //提交
                transaction.Commit();
                //关闭资源
                connection.Close();
                //返回执行结果
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }
        public static int ExecuteSql(string sqlUpdate)
        {
            // Same pattern as ExecuteSqlERP, against the main database.
            string dbStr = LANTAVIAHelper.GetConnectStringTest("ConString");
            SqlConnection connection = new SqlConnection(dbStr);
            connection.Open();
            //创建事务
            SqlTransaction transaction = connection.BeginTransaction();
            //创建sqlcommand
            SqlCommand cmd = new SqlCommand(sqlUpdate, connection, transaction);
            try
            {
                //操作数据库
                int result = cmd.ExecuteNonQuery();
                //提交
                transaction.Commit();
                //关闭资源
                connection.Close();
                //返回执行结果
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }
        public static void ExecuteDateERP(string sql)
        {
            SqlConnection con = null;
            SqlTransaction trans = null;
            try
            {
                // Executes sql in one ReadCommitted transaction on the company database and
                // returns no row count.
                string dbStr = LANTAVIAHelper.GetConnectStringTest(FileNameCompanyCode);
                con = new SqlConnection(dbStr);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                trans = con.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                cmd.Transaction = trans;
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Callers get a new Exception holding only the original message, without the
                // original type or inner details.
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }
        public static void ExecuteDate(string sql)
        {
            SqlConnection con = null;
            SqlTransaction trans = null;
            try
            {
                // Main-database twin of ExecuteDateERP.
                string dbStr = LANTAVIAHelper.GetConnectStringTest("ConString");
                con = new SqlConnection(dbStr);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                trans = con.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                cmd.Transaction = trans;
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// 获得连接字符串
        /// </summary>
        /// <param name="key">配置文件名</param>
        /// <returns></returns>
        public static string GetConnectStringTest(string key)
        {
            // key names the config file, not a setting; each key=value line is copied into a
            // SqlConnectionStringBuilder, so every key must be a keyword the builder recognises or
            // it throws.
            var config = ReadConfig(key);
            var  result = new SqlConnectionStringBuilder();
            // Source is renamed to Data Source, e.g. Source=srv1 becomes Data Source=srv1; keys
            // and values are used as written, so spaces around '=' stay part of them.
            foreach (var item in config) result[item.Key == "Source" ? "Data Source" : item.Key] = item.Value;
            return result.ConnectionString;
        }
        public static Dictionary<string, string> InsertDate(string conStr, Dictionary<string, string> sqls)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            SqlConnection conn;
            SqlTransaction trans;
            // A null or empty conStr falls back to the company database config.
            if (string.IsNullOrEmpty(conStr))
            {
                string dbStr = LANTAVIAHelper.GetConnectStringTest(FileNameCompanyCode);
                conn = new SqlConnection(dbStr);
            }
            else
            {
                conn = new SqlConnection(conStr);
            }

            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();

            // All statements share this one transaction: either every one commits, or on the first
            // failure all are rolled back and the exception is rethrown.
            trans = conn.BeginTransaction();

            object val;
            try
            {
                foreach (var sql in sqls)
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Transaction = trans;
                    cmd.Connection = conn;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sql.Value;
                    // ExecuteScalar returns the first column of the first row, e.g. the value of a
                    // SELECT appended to an INSERT; a statement with no result set yields null and
                    // gets no entry in the returned dictionary.
                    val = cmd.ExecuteScalar();

                    if (val != null)
                    {
                        // Each result is stored under the caller's key for that statement.
                        dic.Add(sql.Key, val.ToString());
                    }
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                trans.Dispose();
                throw ex;
            }
            finally
            {
                conn.Close();
            }
            return dic;
        }

        /// <summary>
        /// 执行非查询sql
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmd"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static void CmdExecuteNonQuery(string sql, SqlCommand cmd, string message)
        {
            // Runs sql on the caller's command, keeping its connection, transaction, command type
            // and existing parameters; errors propagate.
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 租户时间转化
        /// </summary>
        /// <param name="date"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string ReTime(DateTime date, int format)
        {

            // Treats date as local time and converts it to the China Standard Time zone before
            // formatting: format 0 gives date and time, 1 gives the date only.
            DateTime time = System.TimeZoneInfo.ConvertTimeBySystemTimeZoneId(date, TimeZoneInfo.Local.Id, "China Standard Time");
            if (format == 0) //判断时间格式
                return time.ToString("yyyy-MM-dd HH:mm:ss");
            else if (format == 1)
                return time.ToString("yyyy-MM-dd");
            else
            {
                // Any other format returns a fixed template text instead of a date.
                return "年-月-日 时:分:秒";
            }
        }
        /// <summary>
        /// ID生成规则
        /// </summary>
        /// <param name="caccId"></param>
        /// <param name="cVouchType"></param>
        /// <returns></returns>
        public static string GetIDSql(string caccId, string cVouchType, string key, GetID type)
        {
            //根本上是取Vocher表里当月最大单号
            //此为生成单时页面显示最大单
            string GetWhOutID, RSql, R, sql = string.Empty;
            int w, q;
            // Picks the current-year account query: AccYearCheck sums irds and iRDsRow2 (a NULL
            // iRDsRow2 counts as 0) into one column, ACC2011 reads iRDsRow2 alone, and the other
            // types read iRDs.
            if (type == GetID.Acc) //除应付外取设置cVouchType
            {

                sql = "select cAcc_Id,iRDs from UFSystem.dbo.UA_Account where cAcc_Id='" + SqlValue(caccId) + "' and  iYear =(Year(Getdate()))";
            }
            else if (type == GetID.AccYear)//应付取系统默认cVouchType='03'
            {
                sql = "select cAcc_Id,iRDs from UFSystem.dbo.UA_Account where cAcc_Id='" + SqlValue(caccId) + "' and  iYear =(Year(Getdate()))";
            }
            else if (type == GetID.AccYearCheck)//Row取不到cVouchType反查
            {
                sql = "select cAcc_Id,irds+isnull( iRDsRow2,0) as iRDsRow2 from UFSystem.dbo.UA_Account where cAcc_Id='" + SqlValue(caccId) + "' and  iYear =(Year(Getdate()))";
            }
            else if (type == GetID.RD)//Rdrecord01取不到cVouchType找iRDs
            {
            sql = "select cAcc_Id,irds from UFSystem.dbo.UA_Account where cAcc_Id='" + SqlValue(caccId) + "' and  iYear =(Year(Getdate()))";
            }
            else if (type == GetID.ACC2011)
            {
                sql = "select cAcc_Id,iRDsRow2 as iRDsRow2 from UFSystem.dbo.UA_Account where cAcc_Id='" + SqlValue(caccId) + "' and  iYear =(Year(Getdate()))";
            }
            DataTable dtIDs = LANTAVIAHelper.GetDataTableERP(sql);
            // No account row for the current year, or a failed query, ends with an empty string.
            if (dtIDs == null || dtIDs.Rows.Count == 0)
            {
                return string.Empty;
            }

            // Finds this month's highest voucher of the type among iIDs whose first two characters
            // equal cVouchType and reads the rest of iID as an integer; if the query fails,
            // GetDataTableERP returns null and the method returns an empty string.
            GetWhOutID = "select Top 1 cVouchType,cast(REPLACE(iID, cVouchType, '')  as Int) as iID from dbo.Vouchers where cVouchType='" + SqlValue(cVouchType) + "' and  Year(dVouchDate)=Year(Getdate()) and Month(dVouchDate)=Month(Getdate()) and substring(iID,1,2)=cVouchType order by iID desc ";
            DataTable dt = LANTAVIAHelper.GetDataTableERP(GetWhOutID);

            if (dt != null && dt.Rows.Count > 0)
            {
                // A NULL iID counts as 0; w is the sequence number the suffix is built from.
                w = int.Parse(DBNull.Value.Equals(dt.Rows[0]["iID"]) ? "0" : dt.Rows[0]["iID"].ToString());

                // Today's date as yyMMdd forms the start of the result.
                string iWeekVou = DateTime.Now.ToString("yyMMdd");

                if (w >= 0)
                {

                    // Looks at ids already issued today, those starting with cVouchType followed
                    // by today's yyMMdd, to move w past them.
                    for (int i = 0; i < 10; i++)
                    {
                        RSql = "Select Max('" + SqlValue(cVouchType) + "' + REPLACE(iID, '" + SqlValue(cVouchType) + iWeekVou + "', ''))  as iID1 From Vouchers Where  cVouchType='" + SqlValue(cVouchType) + "'  and  Year(dVouchDate)=Year(Getdate()) and Month(dVouchDate)=Month(Getdate()) and iID like '" + SqlValue(cVouchType) + iWeekVou + "%' ";
                        DataTable dtR = LANTAVIAHelper.GetDataTableERP(RSql);
                        if (dtR != null && dtR.Rows.Count > 0)
                        {
                            R = dtR.Rows[0]["iID1"].ToString();
                            // No id issued today: w stays at the monthly maximum.
                            if(R ==null||R=="")
                            {
                                i = 10;
                                break;
                            }
                            // R is cVouchType plus whatever follows cVouchType+yyMMdd in the id;
                            // when its third character is not a digit, the scan stops and w is
                            // kept.
                            if (!char.IsDigit(R[2]))
                            {
                                i = 10;//表示找到最大不是以周月日开头的单号 可以用此单号+1处理
                                break;
                            }
                            else
                            {
                                //对发现最大单号以周月日开头，以此单号+1处理
                                w = int.Parse(R.Substring(6));
                                // The next number is one past the digits read from index 6 of R.
                                w = w + 1;
                            }
                        }
                    }
                    //此处判断是否取不到cVouchType规则时：                        
                    if (type == GetID.AccYearCheck)
                    {
                        q = int.Parse(DBNull.Value.Equals(dtIDs.Rows[0]["iRDsRow2"]) ? "0" : dtIDs.Rows[0]["iRDsRow2"].ToString());
                        // Keeps the larger of w and q+1, e.g. w=5, q=7 gives 8, w=7, q=7 gives 8,
                        // and w=9, q=7 gives 9.
                        w = w > q ? w : q + 1; // 业务WmPoutMids表初始化  rdrecord  wmpicking
                        // The number is appended after seven zeros, so the result's length grows
                        // with the digits of w.
                        iWeekVou = iWeekVou + "0000000" + w.ToString();
                    }
                    else if(type == GetID.ACC2011)
                    {
                        q = int.Parse(DBNull.Value.Equals(dtIDs.Rows[0]["iRDsRow2"]) ? "0" : dtIDs.Rows[0]["iRDsRow2"].ToString());
                        w = w > q ? w : q + 1; // 业务WmPoutMids表初始化  rdrecord  wmpicking
                        // ACC2011 pads with nine zeros instead of seven.
                        iWeekVou = iWeekVou + "000000000" + w.ToString();
                    }
                    else if (type == GetID.RD)
                    {
                        q = int.Parse(DBNull.Value.Equals(dtIDs.Rows[0]["iRDs"]) ? "0" : dtIDs.Rows[0]["iRDs"].ToString());
                        // RD reads iRDs and pads with nine zeros, applying the same w-versus-q+1
                        // choice without storing it in w.
                        iWeekVou = iWeekVou + "000000000" + (w > q ? w : q + 1).ToString();
                    }
                    else
                    {
                        // Acc, AccYear and any other type read iRDs and pad with seven zeros, e.g.
                        // w=3 and iRDs=10 give yyMMdd, then 0000000, then 11.
                        q = int.Parse(DBNull.Value.Equals(dtIDs.Rows[0]["iRDs"]) ? "0" : dtIDs.Rows[0]["iRDs"].ToString());
                        iWeekVou = iWeekVou + "0000000" + (w > q ? w : q + 1).ToString();
                    }
                }

                // When w is negative no suffix is added and only yyMMdd is returned.
                return iWeekVou;
            }
            else
            {

                // No voucher of this type this month also yields an empty string.
                return string.Empty;
            }



        }
        /// <summary>
        /// 月日时分秒转为Vouch编号规制
        /// </summary>
        /// <param name="CardNumber"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetVouchSql(string CardNumber, string key)
        {
            // 可能的错误情况，当前这个月已经存在工位中，但是这个单号在其他业务单据中存在，并且
            //数量比当前这个数量大

            //获取该表的所有日期，并且与当前单据比较
            string sql = "select distinct LEFT(iGroupID,4) as 月日,LEFT(iGroupID,6) as 年月日 from [dbo].[WorkPoint] where [iGroupID] like '%" + DateTime.Now.ToString("yyMM") + "%' order by iGroupID";

            // When no WorkPoint iGroupID contains this month's yyMM, the number starts the month
            // as today's yyMMdd followed by the fixed tail 0001000001.
            DataTable dt1 = LANTAVIAHelper.GetDataTableERP(sql);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                // Otherwise takes the largest value of the last six characters of matching ids,
                // read as an integer.
                sql = "select Max(CAST(RIGHT(iGroupID,6) AS INT)) AS iGroupID from [dbo].[WorkPoint] where iGroupID like '" + "%" + DateTime.Now.ToString("yyMM") + "%'";

                DataTable dt = LANTAVIAHelper.GetDataTableERP(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Pads that maximum to six digits, adds 1 to its first two and prefixes the
                    // two-digit year, e.g. 120034 gives 12, then 13, so yy + 13 + 0001000001; a
                    // maximum of 34 pads to 000034 and gives 01.
                    return DateTime.Now.ToString("yy") + (int.Parse(dt.Rows[0]["iGroupID"].ToString().PadLeft(6, '0').Substring(0, 2)) + 1).ToString().PadLeft(2, '0')
                        + "0001000001";
                }
                else
                {
                    return string.Empty;
                }


            }
            else
            {
                return DateTime.Now.ToString("yyMMdd") + "0001000001";
            }


        }
        /// <summary>
        /// 月日时分秒转为VtID编号规制
        /// </summary>
        /// <param name="CardNumber"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetVTID(string CardNumber, string key)
        {
            // 可能的错误情况，当前这个月已经存在工位中，但是这个单号在其他业务单据中存在，并且
            //数量比当前这个数量大

            //获取该表的所有日期，并且与当前单据比较
            string sql = "select distinct LEFT(iGroupID,4) as 月日,LEFT(iGroupID,6) as 年月日 from [dbo].[WorkPoint] where [iGroupID] like '%" + DateTime.Now.ToString("yyMM") + "%' order by iGroupID";

            // Same flow as GetVouchSql, with its own tail 0001000002.
            DataTable dt1 = LANTAVIAHelper.GetDataTableERP(sql);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                // Unlike GetVouchSql, this matches ids whose first four characters equal yyMM and
                // reads the last five characters.
                sql = "select Max(CAST(RIGHT(iGroupID,5) AS INT)) AS iGroupID from [dbo].[WorkPoint] where convert(varchar(4),iGroupID,12) ='" + DateTime.Now.ToString("yyMM") +"'";
                DataTable dt = LANTAVIAHelper.GetDataTableERP(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Pads the maximum to five digits and adds 1 to its first two, e.g. 12345
                    // gives 12, then 13, so the result is yy + 13 + 0001000002.
                    return DateTime.Now.ToString("yy") + (int.Parse(dt.Rows[0]["iGroupID"].ToString().PadLeft(5, '0').Substring(0, 2)) + 1).ToString().PadLeft(2, '0')
                        + "0001000002";
                }
                else
                {
                    return string.Empty;
                }


            }
            else
            {
                return DateTime.Now.ToString("yyMMdd") + "0001000002";
            }


        }

        /// <summary>
        /// 执行查询，返回第一行第一列
        /// </summary>
        /// <param name="cmdType">命令语句的类型</param>
        /// <param name="cmdText">命令语句</param>
        /// <param name="conn">数据库链接</param>
        /// <returns></returns>
        public static object ExecuteScalar(CommandType cmdType, string cmdText, string conn)
        {
            // Opens a connection of its own from the given connection string and returns the first
            // column of the first row, or null when the query returns no rows.
            object val;
            using SqlConnection c = new SqlConnection(conn);
            if (c.State == System.Data.ConnectionState.Closed)
                c.Open();
            using (var cmd = new SqlCommand(cmdText, c))
            {
                val = cmd.ExecuteScalar();
            }
            c.Close();
            return val;
        }
        #endregion
        /// <summary>
        /// 数据库的类型
        /// </summary>
        public static DatabaseType DbType { get; set; }

        /// <summary>
        /// 创建数据库链接
        /// </summary>
        /// <param name="connectionString">数据库的链接字符串</param>
        /// <returns>数据库的链接</returns>
        public static DbConnection CreateDbConnection(string connectionString)
        {
            // Oracle, MySql and SQLite fall to the default and get a SqlConnection; Access alone
            // returns null.
            switch (DbType)
            {
                case DatabaseType.SqlServer:
                    return new SqlConnection(connectionString);
                case DatabaseType.Access:
                    return null;
                default:
                    return new SqlConnection(connectionString);
            }

        }


        /// <summary>
        /// 创建数据命令
        /// </summary>
        /// <returns>数据命令</returns>
        public static DbCommand CreateDbCommand()
        {
            // Same mapping as CreateDbConnection: Access gives null, every other type a
            // SqlCommand.
            switch (DbType)
            {
                case DatabaseType.SqlServer:
                    return new SqlCommand();
                case DatabaseType.Access:
                    return null;
                default:
                    return new SqlCommand();
            }
        }

        //获取单号
        public static Dictionary<string, int> GetAllCode(string cAcc_Id, string cVouchType, string iAmount, string key)
        {
            // Reads the current-year account row from UAStation.dbo.UA_Account; with no row the
            // dictionary comes back empty.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            //获取单号
            string sql = "select * from UAStation.dbo.UA_Account where cAcc_Id = '" + SqlValue(cAcc_Id) + "' and iYear =(Year(Getdate()))";

            DataTable idTable = LANTAVIAHelper.GetDataTableERP(sql);
            if (idTable != null && idTable.Rows.Count > 0)
            {
                // No voucher type: the counter is iRDs under key cVouchType, or Error=1 when iRDs
                // is blank.
                if (string.IsNullOrEmpty(cVouchType))
                {
                    if (string.IsNullOrEmpty(idTable.Rows[0]["iRDs"].ToString()))
                    {
                        dic.Add("Error", 1);
                        return dic;
                    }
                    dic.Add("cVouchType", int.Parse(idTable.Rows[0]["iRDs"].ToString()));
                }
                else
                {

                    // Types 02 and 03 read iRDsRow2 or iRDsRow3 under keys cVouchType02 or
                    // cVouchType03, with Error=2 or 3 when blank; any other type leaves the
                    // dictionary empty.
                    switch (cVouchType)
                    {
                        case "02":
                            if (string.IsNullOrEmpty(idTable.Rows[0]["iRDsRow2"].ToString()))
                            {
                                dic.Add("Error", 2);
                                return dic;
                            }
                            dic.Add("cVouchType02", int.Parse(idTable.Rows[0]["iRDsRow2"].ToString()));
                            break;
                        case "03":
                            if (string.IsNullOrEmpty(idTable.Rows[0]["iRDsRow3"].ToString()))
                            {
                                dic.Add("Error", 3);
                                return dic;
                            }
                            dic.Add("cVouchType03", int.Parse(idTable.Rows[0]["iRDsRow3"].ToString()));
                            break;
                        default:
                            break;
                    }
                }

            }

            return dic;

        }

        //外购入库单编号
        public static string GetAllRDCode(string CardNumber, string dDate, string UserCode, string key)
        {
            string code = string.Empty;
            // yyyyMM matches the Convert(varchar(6), dDate, 112) form used in the query.
            string thisMonth = DateTime.Now.ToString("yyyyMM");
            //CardNumber:ASN单号
            string RDSql = " select cVouchType,ID,Code,cDefine14 FROM (select '10' AS cVouchType,AutoID as ID,ccode AS Code, cdefine14 from dbo.RdRecord where cVouchType='10' AND iswfcontrolled=0 and Convert(varchar(6),dDate,112)='" + thisMonth + "' union all select '05' AS cVouchType,AutoID as ID,ccode AS Code,cMemo as cdefine14 from dbo.AccRdrecord where cVouchType='05' and Convert(varchar(6),dDate,112)='" + thisMonth + "' union all select '08' AS cVouchType,ID,Code, Memo as cdefine14 FROM dbo.WASRECVMain where Convert(varchar(6),DDATE,112)='" + thisMonth + "' ) a where a.cdefine14='" + SqlValue(CardNumber) + "' ";
            // Collects this month's records from RdRecord (type 10, iswfcontrolled=0), AccRdrecord
            // (type 05) and WASRECVMain (labelled 08) whose memo-style column (cdefine14, cMemo or
            // Memo) equals CardNumber.
            DataTable RDInfo = LANTAVIAHelper.GetDataTableERP(RDSql);
            return code;
        }
        #region 外购到货统计次数
        /// <summary>
        /// 外购到货统计打印次数
        /// </summary>
        /// <param name="Class">是从功能界面调用还是从常规Acceptist调用</param>
        /// <param name="Type">调用功能：打印、收货</param>
        /// <returns>例 PrintOccupy</returns>
        public static int CheckTimes(string Class, string Type)
        {

            // Only Class Acceptist with Type Print gets 0; the value offsets NextTime in the busy
            // branch.
            int WaitTime = Class + Type == "AcceptistPrint" ? 0 : 1;

            // The batch moves @Time past the latest occupancy entry for this Class and Type by a
            // Type-dependent gap (510 for Print, otherwise 3, added with dateadd in seconds), then
            // returns Status 2 rows while the count of entries up to @Time is below the
            // fnGetProperty limit, else one Status 1 row with PrintOccupMaxTime, the earliest
            // entry plus its Timeout.
            string PrintOccupMaxTimeSql = "  Declare @Time DateTime;"
             + " Declare @Class TinyInt;"
             + " Declare @Type TinyInt;"
             + "  select  @Class=Name From TypeDefine where ID= '" + SqlValue(Class) + "' and GroupID=1;"
             + "  select @Type=Name From TypeDefine where ID= '" + SqlValue(Type) + "' and GroupID=2;"
             + "  select @Time=max(Time) from [PrintDB].[dbo].[UA_PrintOccupy]  where  ServerIp = '"
             + SqlValue(Class) + "' and Type = '" + SqlValue(Type) + "';"
             + "	if( DATEDIFF(second,@Time,GETDATE()) < " + (Type == "Print" ? 510 : 3) + ")Set @Time= dateadd(ss," + (Type == "Print" ? 510 : 3) + ",@Time) Else SELECT @Time=GETDATE();"

             + "	If((Select Count( Time) From [PrintDB].[dbo].[UA_PrintOccupy] Where ServerIp = @Class  and Type=@Type and Time <= @Time  )<[DemoMasterDataDB].dbo.fnGetProperty('{0}','{1}','{2}','{3}'))"
             + "SELECT isnull(@Time,0)Time,(Select isnull(Min(NUm),0) From [PrintDB].[dbo].[UA_PrintOccupy]  Where dateadd(ss,Timeout,Time) < GETDATE())N,2 Status,@Time StartTime,[DemoMasterDataDB].dbo.fnGetProperty('{0}','{1}','{2}','{3}') MaxCount,Timeout from [PrintDB].[dbo].[UA_PrintOccupy] Where ServerIp=@Class  and Type=@Type and Time <= @Time ;"
             + "  Else "
             + "	select  isnull(@Time,0)Time,0 N, 1 Status,DATEDIFF(ss,isnull(@Time,0),GETDATE()) DateNow,(Select dateadd(ss,Timeout,MIN(Time)) From [PrintDB].[dbo].[UA_PrintOccupy] Where  ServerIp = '" + SqlValue(Class) + "'  and Type = '" + SqlValue(Type) + "') PrintOccupMaxTime,dateadd(ss," + WaitTime + ",GETDATE()) NextTime;";
            DataTable dtPrintOccupMaxTime = LANTAVIAHelper.GetDataTable(PrintOccupMaxTimeSql);
            // A NULL or 0 Status returns 0 at once.
            if (DBNull.Value.Equals(dtPrintOccupMaxTime.Rows[0]["Status"]) || dtPrintOccupMaxTime.Rows[0]["Status"].ToString() == "0")
            {
                return 0;
            }
            else if (dtPrintOccupMaxTime.Rows[0]["Status"].ToString() == "1")
            {
                // Status 1 means busy: the thread waits until PrintOccupMaxTime has passed plus
                // 1.5 s for Print or 1 s otherwise, sleeps another 1.5 s or 1 s, and then asks
                // again by calling itself.
                if (DateTime.Parse(dtPrintOccupMaxTime.Rows[0]["PrintOccupMaxTime"].ToString()) > DateTime.Now)
                {
                    System.Threading.Thread.Sleep((int)(DateTime.Parse(dtPrintOccupMaxTime.Rows[0]["PrintOccupMaxTime"].ToString()) - DateTime.Now).TotalMilliseconds + (Type == "Print" ? 1500 : 1000));
                }
                System.Threading.Thread.Sleep(Type == "Print" ? 1500 : 1000);
                return CheckTimes(Class, Type);
            }
            else
            {
                // Any other Status, 2 when a slot is free, is returned as an int.
                return int.Parse(dtPrintOccupMaxTime.Rows[0]["Status"].ToString());
            }
        }
        #endregion
        #region 获取用友网络账号
        /// <summary>
        /// 读取主数据库K_ERPData的账号
        /// </summary>
        /// <returns></returns>
        public static DataTable GetERPData()
        {
            // Reads the credential and connection row for one fixed company code from the main
            // database.
            return LANTAVIAHelper.GetDataTable("Select ConnectionString,AppKey,AppSecret,[Source],KEY_CODE,[User ID],PWD From [DemoMasterDataDB].dbo.K_ERPData  where  CompanyCode='A005'");
        }
        public static TokenResult GetAuthkey(string Secret, string LoginID, string Type)
        {
            var kserpData = LANTAVIAHelper.GetERPData();
            // Code 1 when the credential row cannot be read.
            if (kserpData == null || kserpData.Rows.Count == 0) return new TokenResult { Code = 1, Message = "连接【DemoMasterDataDB】数据库【K_ERPData】表错误。" };

            DataRow row = kserpData.Rows[0];
            // Only the first row counts: LoginID must equal AppKey and Secret must equal AppSecret
            // exactly, else Code 2.
            if (LoginID != row["AppKey"].ToString() || Secret != row["AppSecret"].ToString()) return new TokenResult { Code = 2, Message = "登录被拒绝：LoginID或Secret错误。" };
            // On success the token comes from GetToken.DoSign over LoginID + '|' + Type with
            // Secret.
            return new TokenResult { Code = 0, Message = "成功", Token = GetToken.DoSign(LoginID + "|" + Type, Secret) };
        }

        #endregion
        #region 参数化查询与批处理
        /// <summary>
        /// 以实体的每个属性（列表除外）为同名参数，null为DBNull
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="entity"></param>
        public static void SetParameters(SqlCommand cmd, object entity)
        {
            // Clearing first keeps a reused command from carrying the previous entity's values.
            cmd.Parameters.Clear();
            foreach (PropertyInfo pi in entity.GetType().GetProperties())
            {
                // Properties whose type implements IList, arrays included, are skipped.
                if (typeof(IList).IsAssignableFrom(pi.PropertyType)) continue;
                // Each parameter is @ plus the property name, e.g. WorkPoint becomes @WorkPoint;
                // null becomes DBNull.Value so GetList can tell unset conditions apart.
                cmd.Parameters.AddWithValue("@" + pi.Name, pi.GetValue(entity) ?? DBNull.Value);
            }
        }

        /// <summary>
        /// 按条件查询公司数据库：有值的条件筛选同名列，dModifyDateFrom/To限定dModifyDate，
        /// PageIndex（从1起）和PageSize都有值时只取该页
        /// </summary>
        /// <param name="sql">不含where的查询</param>
        /// <param name="condition">查询条件</param>
        /// <param name="orderBy">排序列</param>
        /// <param name="txtName">日志文件</param>
        /// <returns>Data为T的列表</returns>
        public static Result GetList<T>(string sql, object condition, string orderBy, string txtName) where T : new()
        {
            try
            {
                // Each call opens its own company-database connection, which the using block
                // closes.
                using (SqlConnection con = new SqlConnection(GetConnectStringTest(FileNameCompanyCode)))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand { Connection = con };
                    // Every condition property becomes a parameter; the condition must declare
                    // PageIndex and PageSize, because both are looked up by name below and a
                    // missing one throws, ending in Code 1.
                    SetParameters(cmd, condition);
                    // 1=1 lets every filter be appended the same way with and.
                    string where = " where 1=1";
                    foreach (SqlParameter parameter in cmd.Parameters)
                    {
                        // Null conditions and the paging values add no filter.
                        if (parameter.Value == DBNull.Value || parameter.ParameterName.StartsWith("@Page")) continue;
                        // A DateTime condition limits dModifyDate, with >= for names ending in
                        // From and <= for all others, so dModifyDateFrom and dModifyDateTo bound
                        // an inclusive range; other values compare the same-named column, e.g.
                        // @ASNCode adds and ASNCode = @ASNCode.
                        if (parameter.Value is DateTime) where += " and dModifyDate " + (parameter.ParameterName.EndsWith("From") ? ">= " : "<= ") + parameter.ParameterName;
                        else where += " and " + parameter.ParameterName.Substring(1) + " = " + parameter.ParameterName;
                    }
                    // orderBy is inserted as written and must not be empty, because OFFSET paging
                    // requires an ORDER BY.
                    sql += where + " order by " + orderBy;
                    // Paging applies only when both values are set, with pages counted from 1:
                    // PageIndex 3 and PageSize 20 skip 40 rows and return rows 41 to 60; PageIndex
                    // 0 gives a negative offset, which SQL Server rejects, ending in Code 1.
                    if (cmd.Parameters["@PageIndex"].Value is int pageIndex && cmd.Parameters["@PageSize"].Value is int pageSize)
                    {
                        sql += " offset @Skip rows fetch next @PageSize rows only";
                        cmd.Parameters.AddWithValue("@Skip", (pageIndex - 1) * pageSize);
                    }
                    // Rows are mapped onto T by column name through ModelConvertHelper.
                    return new Result { Code = 0, Message = "成功", Data = ModelConvertHelper<T>.ConvertToModel(SQlReturnData(sql, cmd)) };
                }
            }
            catch (Exception ex)
            {
                // Any failure, from reading the config to mapping rows, is logged to txtName and
                // returned as Code 1 with its message.
                Log.WriteLogFile(ex.Message, txtName);
                return new Result { Code = 1, Message = ex.Message };
            }
        }

        /// <summary>
        /// 在同一链接和事务中逐条执行：全部成功才提交，否则全部回滚，Message指出停止的那一条
        /// </summary>
        /// <param name="list">批数据</param>
        /// <param name="execute">执行一条，返回其主键；拒绝时抛出异常</param>
        /// <param name="txtName">日志文件</param>
        /// <returns>Data为写入的主键</returns>
        public static Result ExecuteBatch<T>(List<T> list, Func<T, SqlCommand, string> execute, string txtName)
        {
            // keys grows by one per successful entity, so its count also locates the failing one.
            List<string> keys = new List<string>();
            try
            {
                using (SqlConnection con = new SqlConnection(GetConnectStringTest(FileNameCompanyCode)))
                {
                    con.Open();
                    SqlTransaction transaction = con.BeginTransaction();
                    // One transaction and one command serve every entity; execute must run its
                    // statements on cmd as given so they join the transaction.
                    SqlCommand cmd = new SqlCommand { Connection = con, Transaction = transaction };
                    try
                    {
                        // An empty list commits nothing and returns an empty key list.
                        foreach (T entity in list) keys.Add(execute(entity, cmd));
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // The message names the failed entity by its 1-based position, e.g. when
                        // the third throws, two keys exist and it reads 第3条.
                        throw new Exception("第" + (keys.Count + 1) + "条：" + ex.Message);
                    }
                }
                // Data holds the keys in list order.
                return new Result { Code = 0, Message = "成功", Data = keys };
            }
            catch (Exception ex)
            {
                Log.WriteLogFile(ex.Message, txtName);
                return new Result { Code = 1, Message = ex.Message };
            }
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null stays null,
        /// which string concatenation then treats as empty.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// CreateDbConnection and CreateDbCommand distinguish only SqlServer and Access.
        /// </summary>
        public enum DatabaseType
        {
            /// <summary>
            /// Oracle数据库
            /// </summary>
            Oracle = 0,
            /// <summary>
            /// SqlServer数据库
            /// </summary>
            SqlServer = 1,
            /// <summary>
            /// Access数据库
            /// </summary>
            Access = 2,
            /// <summary>
            /// MySql数据库
            /// </summary>
            MySql = 3,
            /// <summary>
            /// SQLite数据库
            /// </summary>
            SQLite = 4
        }
    }
}
