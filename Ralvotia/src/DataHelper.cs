using System;
using System.Configuration;
using System.Data;
using MimeTec.Data;

namespace Ralvotia
{
    /// <summary>
    /// The program's database, through the MimeTec.Data.IData class that the appSettings key
    /// "DataClass" names. Calls are serialised: the copy threads log downloads while the window
    /// queries, and the IData shares one command.
    /// </summary>
    public static class DataHelper
    {
        private static readonly object Sync = new object();
        private static IData data;

        private static IData Data
        {
            get
            {
                if (data == null)
                {
                    data = (IData)Activator.CreateInstance(Type.GetType(ConfigurationManager.AppSettings.Get("DataClass"), true));
                }
                return data;
            }
        }

        /// <summary>
        /// Returns the table, or null when the query fails. The values fill the ? marks in order.
        /// </summary>
        public static DataTable GetDataTable(string sql, params object[] values)
        {
            lock (Sync)
            {
                try
                {
                    foreach (object value in values)
                    {
                        Data.AddParameter("?", value);
                    }
                    return Data.GetTable(sql);
                }
                catch
                {
                    return null;
                }
                finally
                {
                    if (data != null)
                    {
                        data.ClearParameter();
                    }
                }
            }
        }

        public static int ExecuteNonQuery(string sql)
        {
            lock (Sync)
            {
                return Data.ExecuteNonQuery(sql);
            }
        }

        public static object ExecuteScalar(string sql)
        {
            lock (Sync)
            {
                return Data.ExecuteScalar(sql);
            }
        }
    }
}
