/*
 * Cuts a DataTable down in place to a single 1-based page of rows. With 25 rows and pageSize 10,
 * page 2 keeps rows 11 to 20, page 3 keeps rows 21 to 25, and page 4 leaves the table empty.
 */
using System.Data;
using MimeTec;

namespace MimeTec.Data
{
    /// <summary>
    /// 数据表分页处理类
    /// </summary>
    public class TablePage
    {
        /// <summary>
        /// 获取数据表的其中一页
        /// </summary>
        /// <param name="tbData"></param>
        /// <param name="pageCode"></param>
        /// <param name="pageSize"></param>
        public static void GetPage(DataTable tbData, int pageCode, int pageSize)
        {
            // First drops every row after the end of the page.
            while (tbData.Rows.Count > pageCode * pageSize)
            {
                tbData.Rows.RemoveAt(tbData.Rows.Count - 1);
            }

            // Then removes rows from the front, stopping early if the table runs out of rows.
            for (int i = 0; i < (pageCode - 1) * pageSize && tbData.Rows.Count > 0; i++)
            {
                tbData.Rows.RemoveAt(0);
            }
        }
    }
}
