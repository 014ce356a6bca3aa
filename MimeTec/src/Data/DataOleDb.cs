/*
 * Wraps an OLE DB connection, such as an Access database opened through the Jet provider, behind
 * the IData interface. Every constructor first fixes the connection string and then calls
 * CheckCon, which test-opens the connection and creates the one command and adapter that all later
 * calls share. Because that command is shared, parameters added with AddParameter stay on it for
 * every Execute or GetTable call until ClearParameter is called. Outside a transaction each
 * Execute call opens the connection if needed and closes it afterwards. Between BeginTrans and
 * CommitTrans or RollBackTrans the connection stays open and commands run inside the transaction.
 */
using System;
using System.Data.OleDb;
using System.Data;
using MimeTec;
using System.Configuration;

namespace MimeTec.Data
{
    /// <summary>
    /// 对Access数据库的一个访问类
    /// </summary>
    public class DataOleDb:IData
    {
        #region 成员变量声明
        /// <summary>
        /// One command object serves every call, so its text, command type, parameters and
        /// transaction carry over from one call to the next.
        /// </summary>
        OleDbConnection Con = null;
        OleDbCommand Cmd = null;
        OleDbDataAdapter Adp = null;
        /// <summary>
        /// Non-null only between BeginTrans and CommitTrans or RollBackTrans; the Execute methods
        /// check it to decide whether to close the connection.
        /// </summary>
        OleDbTransaction Trans = null;

        private string ConString = "";
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数，使用app.config中的连接字符串
        /// </summary>
        public DataOleDb()
        {
            // Reads the appSettings key "ConnectionString" from the application's config file.
            ConString = ConfigurationManager.AppSettings.Get("ConnectionString");
            CheckCon();
        }
        /// <summary>
        /// 构造函数，传入连接字符串
        /// </summary>
        /// <param name="ConnectionString"></param>
        public DataOleDb(string ConnectionString)
        {
            ConString = ConnectionString;
            CheckCon();
        }
        /// <summary>
        /// 构造函数，传入Access数据文件名和访问密码
        /// </summary>
        /// <param name="db"></param>
        /// <param name="pass"></param>
        public DataOleDb(string db, string pass)
        {
            // Builds a Jet 4.0 connection string; db fills DATA SOURCE and pass fills the database
            // password.
            ConString = "PROVIDER=MICROSOFT.JET.OLEDB.4.0;DATA SOURCE={0};JET OLEDB:DATABASE PASSWORD={1}";
            ConString = string.Format(ConString, db, pass);
            CheckCon();
            
        }
        #endregion

        /// <summary>
        /// 验证使用密码授权连接到数据库
        /// </summary>
        private void CheckCon()
        {
            // Runs before the connection is built, so an exception thrown here stops construction
            // before any connection is opened.
            Methods.XTYXQ();
            Con = new OleDbConnection(ConString);
            try
            {
                // Opening and closing once checks the connection string and password early, so a
                // bad string fails in the constructor instead of on the first query.
                Con.Open();
                Con.Close();
            }
            catch (OleDbException Err)
            {
                // The OleDbException is wrapped in a plain Exception that carries only its
                // message, so callers can't catch OleDbException here.
                throw new Exception("连接数据库错误：\n" + Err.Message);
            }
            // The command is bound to Con and is created after Con, so every later query runs on
            // this connection.
            Cmd = Con.CreateCommand();
            Adp = new OleDbDataAdapter();
        }

        #region IDtat 成员

        public string ConnectionString
        {
            get 
            {
                return ConString;
            }
        }

        public ConnectionState State
        {
            get 
            {
                return Con.State;
            }
        }
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="ParaName">参数名</param>
        /// <param name="ParaValue">参数值</param>
        public void AddParameter(string ParaName,object ParaValue)
        {
            // OLE DB binds parameters by position, not by name, so the order of AddParameter calls
            // must match the order of the ? placeholders in the SQL.
            Cmd.Parameters.AddWithValue(ParaName, ParaValue);
        }
        /// <summary>
        /// 清除参数
        /// </summary>
        public void ClearParameter()
        {
            Cmd.Parameters.Clear();
        }
        /// <summary>
        /// 获取一个编码
        /// 格式：yyMMdd-用户编码后3位-当天序号(4位)
        /// 规则：使用当前日期加上用户编号组合生成一个码，用户编码不足3位时以#补足
        ///       注意：生成该编码后，将对当前日期的那一天做计数， 准备给下一个调用
        /// 表结构：CodeSet，UserCode，CodeDate， CodeNumber
        /// </summary>
        /// <param name="CodeSet">码集名称</param>
        /// <param name="UserCode">用户编号</param>
        /// <returns></returns>
        public string GetBillCode(string CodeSet,string UserCode)
        {
            // Only the date part is kept, so every call on the same day matches the same
            // Sys_CodeSet row.
            DateTime sysDate = DateTime.Now.Date;
            string YY = sysDate.Year.ToString().Substring(2);
            string MM = sysDate.Month.ToString("00");
            string DD = sysDate.Day.ToString("00");
            
            // The date is a parameter: a #date# literal is read month first whatever the culture.
            string sql = "Select CodeNumber From Sys_CodeSet Where (CodeSet=? And UserCode=? And CodeDate=?)";
            ClearParameter();
            AddParameter("@CodeSet", CodeSet ?? "");
            AddParameter("@UserCode", UserCode ?? "");
            AddParameter("@CodeDate", sysDate);
            
            // ExecuteScalar returns null when no row exists yet for this code set, user and day,
            // which starts a new count at 1.
            object cn = ExecuteScalar(sql);
            if (cn == null)
            {
                cn = 1;

                // The insert reuses the SELECT's parameters, CodeSet, UserCode then CodeDate,
                // which match the order of its ? placeholders.
                sql = "Insert Into Sys_CodeSet(CodeSet,UserCode,CodeNumber,CodeDate) Values(?,?," + 
                     cn.ToString().Trim() + ",?)";
            }
            else
            {
                // The unboxing cast needs CodeNumber to come back as an Int32; for example, a
                // stored 4 becomes 5, is written back and is returned as 0005.
                cn = (int)cn + 1;
                sql = "Update Sys_CodeSet Set CodeNumber=" + 
                    cn.ToString().Trim() + " Where UserCode=? And CodeSet=? And CodeDate=?";
                // Parameters are re-added because the UPDATE's placeholders are in another
                // order: UserCode, CodeSet, then CodeDate, so only today's row is counted on.
                ClearParameter();
                AddParameter("@UserCode", UserCode ?? "");
                AddParameter("@CodeSet", CodeSet ?? "");
                AddParameter("@CodeDate", sysDate);
            }
            ExecuteNonQuery(sql);
            ClearParameter();

            // Following the summary's rule, the ### prefix lets the three rightmost characters
            // still give three characters for short codes; for example, "7" becomes "###7" and
            // then "##7", and a null UserCode yields "###".
            UserCode = "###" + (UserCode ?? "").Trim();
            UserCode = Methods.SubRight(UserCode, 3);
            
            // ToString("0000") pads the day's count to four digits; for example, the first call of
            // a day for user 7 returns yyMMdd-##7-0001.
            return YY + MM + DD + "-" + UserCode + "-" + Convert.ToInt32(cn).ToString("0000"); 
        }
        /// <summary>
        /// 开始一个事务处理
        /// </summary>
        public bool BeginTrans()
        {
            // The transaction needs an open connection. It stays open until CommitTrans or
            // RollBackTrans closes it.
            if (Con.State != ConnectionState.Open) Con.Open();
            Trans = Con.BeginTransaction();
            // Attaching the transaction to the shared command puts every later Execute and
            // GetTable call inside it.
            Cmd.Transaction = Trans;
            return true;
        }
        /// <summary>
        /// 执行非批询Sql命令, 返回受影响行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, CommandType.Text);
        }
        /// <summary>
        /// 执行非批询Sql命令, 返回受影响行数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="commandType"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string sql, CommandType commandType)
        {
            int RecordsEffected = 0;
            bool state = Con.State == ConnectionState.Open;
            if (!state)
            {
                Con.Open();
            }
            Cmd.CommandText = sql;
            Cmd.CommandType = commandType;
            try
            {
                RecordsEffected = Cmd.ExecuteNonQuery();
            }
            finally
            {
                // The connection is closed only outside a transaction, and this runs even when the
                // command throws.
                if (Trans == null)
                {
                    Con.Close();
                }
            }
            return RecordsEffected;
        }
        /// <summary>
        /// 执行批询Sql命令, 返回单个值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public object ExecuteScalar(string sql)
        {
            return ExecuteScalar(sql, CommandType.Text);
        }
        /// <summary>
        /// 执行批询Sql命令, 返回单个值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="commandType"></param>
        /// <returns></returns>
        public object ExecuteScalar(string sql, CommandType commandType)
        {
            object Value = null;
            bool state = Con.State == ConnectionState.Open;
            if (!state)
            {
                Con.Open();
            }
            Cmd.CommandText = sql;
            Cmd.CommandType = commandType;
            try
            {
                Value = Cmd.ExecuteScalar();
            }
            finally
            {
                if (Trans == null)
                {
                    Con.Close();
                }
            }
            return Value;
        }
        /// <summary>
        /// 提交事务处理的更改
        /// </summary>
        public bool CommitTrans()
        {
            // Needs an earlier BeginTrans; Trans is null otherwise.
            Trans.Commit();
            if (Con.State != ConnectionState.Closed) Con.Close();
            // Clearing Trans makes the Execute methods close the connection after each command
            // again.
            Trans = null;
            return true;
        }
        /// <summary>
        /// 回滚事务处理
        /// </summary>
        public bool RollBackTrans()
        {
            Trans.Rollback();
            if (Con.State != ConnectionState.Closed) Con.Close();
            Trans = null;
            return true;
        }
        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetTable(string sql)
        {
            return GetTable(sql, CommandType.Text);
        }
        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="commandType"></param>
        /// <returns></returns>
        public DataTable GetTable(string sql, CommandType commandType)
        {
            DataTable dtTable = new DataTable();
            Cmd.CommandText = sql;
            Cmd.CommandType = commandType;
            Adp.SelectCommand = Cmd;
            // Fill opens a closed connection itself and closes it again. The shared command's
            // current parameters are applied to this query.
            Adp.Fill(dtTable);
            return dtTable;
        }
        /// <summary>
        /// 返回数据行
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataRow GetRow(string sql)
        {
            return GetRow(sql, CommandType.Text);
        }
        /// <summary>
        /// 返回数据行
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="commandType"></param>
        /// <returns></returns>
        public DataRow GetRow(string sql, CommandType commandType)
        {
            DataTable dtTable = GetTable(sql, commandType);
            // An empty result gives null; otherwise only the first row is returned, and it still
            // belongs to its DataTable.
            if (dtTable.Rows.Count == 0) return null;

            return dtTable.Rows[0];
        }
        /// <summary>
        /// 批量更新数据表
        /// </summary>
        /// <param name="tbData"></param>
        public void UpdateTable(DataTable tbData)
        {
            // The builder makes the insert, update and delete commands from Adp's SelectCommand,
            // which is the SQL last passed to GetTable. So tbData should come from that same
            // single-table query.
            OleDbCommandBuilder Builder = new OleDbCommandBuilder(Adp);
            Adp.Update(tbData);
        }
        /// <summary>
        /// 复制当前对角
        /// </summary>
        /// <returns></returns>
        public IData Copy()
        {
            // The copy reruns CheckCon and gets its own connection, command, parameters and
            // transaction state.
            return new DataOleDb(ConnectionString);
        }
        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetDBDateTime()
        {
            object o = ExecuteScalar("SELECT Now () ;");
            // If the provider returns something that is not a date, the local machine clock is
            // used instead.
            if (Methods.IsDateTime(o)==false)
                return DateTime.Now;
            else
                return Convert.ToDateTime(o);
        }
        #endregion
    }
}
