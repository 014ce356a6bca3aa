// Stand-in for the program's Access (Jet/OLE DB) database, which is Windows-only and which Mono's
// OleDb cannot open: the tables live in an SQLite file, and the Jet SQL the program sends is
// turned into SQLite's where the two differ. On Windows MimeTec.Data.DataOleDb is used instead.
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using MimeTec.Data;
using Mono.Data.Sqlite;

namespace AccessDb
{
    public class AccessData : IData
    {
        private string ConString = "";
        private SqliteConnection Con;
        private SqliteCommand Cmd;

        /// <summary>
        /// Opens the file named by Data Source in the "ConnectionString" key, relative to the
        /// program folder; a file that does not exist yet is created from schema.sql there.
        /// </summary>
        public AccessData()
        {
            ConString = ConfigurationManager.AppSettings.Get("ConnectionString");
            SqliteFunction.RegisterFunction(typeof(CLng));
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder(ConString);
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            builder.DataSource = Path.Combine(folder, builder.DataSource);
            bool isNew = !File.Exists(builder.DataSource);
            Con = new SqliteConnection(builder.ConnectionString);
            Con.Open();
            Cmd = Con.CreateCommand();
            if (isNew)
            {
                foreach (string statement in File.ReadAllText(Path.Combine(folder, "schema.sql")).Split(';'))
                {
                    if (statement.Trim().Length > 0)
                    {
                        ExecuteNonQuery(statement);
                    }
                }
            }
        }

        public string ConnectionString
        {
            get { return ConString; }
        }

        /// <summary>
        /// Jet's "select top N ..." is SQLite's "select ... limit N", and its counter column is
        /// SQLite's autoincrement key; [names] and ? parameters SQLite takes as they are.
        /// </summary>
        private static string ToSqlite(string sql)
        {
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (top.Success)
            {
                sql = "select " + top.Groups[2].Value + " limit " + top.Groups[1].Value;
            }
            return Regex.Replace(sql, @"\bCOUNTER\s+PRIMARY\s+KEY\b", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        }

        private SqliteCommand Prepare(string sql)
        {
            Cmd.CommandText = ToSqlite(sql);
            return Cmd;
        }

        /// <summary>
        /// Parameters bind by position to the ? marks, as with OleDb, so the name is not used.
        /// </summary>
        public void AddParameter(string ParaName, object ParaValue)
        {
            SqliteParameter parameter = new SqliteParameter();
            parameter.Value = ParaValue;
            Cmd.Parameters.Add(parameter);
        }

        public void ClearParameter()
        {
            Cmd.Parameters.Clear();
        }

        public int ExecuteNonQuery(string sql)
        {
            return Prepare(sql).ExecuteNonQuery();
        }

        public object ExecuteScalar(string sql)
        {
            return Prepare(sql).ExecuteScalar();
        }

        public DataTable GetTable(string sql)
        {
            DataTable table = new DataTable();
            new SqliteDataAdapter(Prepare(sql)).Fill(table);
            return table;
        }

        public ConnectionState State
        {
            get { throw new NotSupportedException(); }
        }

        public bool BeginTrans()
        {
            throw new NotSupportedException();
        }

        public bool CommitTrans()
        {
            throw new NotSupportedException();
        }

        public bool RollBackTrans()
        {
            throw new NotSupportedException();
        }

        public int ExecuteNonQuery(string sql, CommandType commandType)
        {
            throw new NotSupportedException();
        }

        public object ExecuteScalar(string sql, CommandType commandType)
        {
            throw new NotSupportedException();
        }

        public DataTable GetTable(string sql, CommandType commandType)
        {
            throw new NotSupportedException();
        }

        public DataRow GetRow(string sql)
        {
            throw new NotSupportedException();
        }

        public DataRow GetRow(string sql, CommandType commandType)
        {
            throw new NotSupportedException();
        }

        public string GetBillCode(string CodeSet, string UserCode)
        {
            throw new NotSupportedException();
        }

        public void UpdateTable(DataTable tbData)
        {
            throw new NotSupportedException();
        }

        public IData Copy()
        {
            throw new NotSupportedException();
        }

        public DateTime GetDBDateTime()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Jet's clng(x): x as a whole number, rounded half to even; null stays null.
    /// </summary>
    [SqliteFunction(Name = "clng", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class CLng : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
            {
                return DBNull.Value;
            }
            return Convert.ToInt64(Math.Round(Convert.ToDouble(args[0], System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
