/*
 * Exports a DataTable as tab-separated text in GB2312 under an .xls name, a form Excel can open.
 * The table comes from the constructor or the ExcelDataTable setter and has to be set before
 * Create is called. Create(path) writes a header line of column names and then one line per row.
 * Create() asks for the path in a save dialog, calls Create(path), and then offers to open the
 * file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using MimeTec;
using MimeTec.Windows;

namespace MimeTec.Data
{
    /// <summary>
    /// Excel文件操作类
    /// </summary>
    public class ExcelFile
    {
        /// <summary>
        /// Set only by the constructor or the write-only ExcelDataTable property; the Create
        /// methods read it.
        /// </summary>
        DataTable tbExcel = null;
        public ExcelFile()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tbData"></param>
        public ExcelFile(DataTable tbData)
        {
            tbExcel = tbData;
        }
        /// <summary>
        /// 导出数据源
        /// </summary>
        public DataTable ExcelDataTable
        {
            set { tbExcel = value; }
        }
        /// <summary>
        /// 创建一个制定文件名的Excel文件,并将数据表中的数据导入到该文件
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public bool Create(string FilePath)
        {
            // Trimming runs before the empty check, so a path of only spaces is rejected.
            FilePath = FilePath.Trim();

            if (FilePath.Length == 0)
            {
                throw new Exception("对不起，文件名不能为空！");
            }
            // The check ignores case, so "a.XLS" is kept as it is and "a.csv" becomes "a.csv.xls".
            if (!FilePath.ToUpper().EndsWith(".XLS"))
            {
                FilePath += ".xls";
            }
            // The second argument is false, so an existing file is overwritten rather than
            // appended to.
            StreamWriter SW=new StreamWriter(FilePath, false, Encoding.GetEncoding("gb2312"));
            try
            {

                string LineValue = "";//临时记录每行，每列的值
                foreach (DataColumn column in tbExcel.Columns)
                {
                    // Each column name is followed by a tab, so every line, the header too, ends
                    // with a trailing tab.
                    LineValue = LineValue + column.ColumnName + "\t";
                }
                SW.WriteLine(LineValue);
                foreach (DataRow row in tbExcel.Rows)
                {
                    LineValue = "";
                    for (int i = 0; i < tbExcel.Columns.Count; i++)
                    {
                        // Cells are written by column index in column order and trimmed. A DBNull
                        // cell becomes an empty string.
                        LineValue = LineValue + row[i].ToString().Trim() + "\t";
                    }
                    SW.WriteLine(LineValue);
                }
                SW.Close();
            }
            finally
            {
                if (SW != null) SW.Dispose();
            }
            return true;
        }
        /// <summary>
        /// 将数据表中的数据导出到Excel文件
        /// </summary>
        /// <returns></returns>
        public bool Create()
        {
            string FilePath = "";
            SaveFileDialog SVFile = new SaveFileDialog();
            // The dialog suggests the table's name as the file name; an unnamed table gives just
            // ".xls".
            SVFile.FileName = tbExcel.TableName + ".xls";
            SVFile.Filter = "(电子表格)|*.xls";

            if (SVFile.ShowDialog() == DialogResult.OK)
            {
                FilePath = SVFile.FileName;
                if (Create(FilePath))
                {
                    // The dialog result is checked only when Create(FilePath) returns true.
                    if (MSG.ShowQuestion("数据已经成功到入到Excel文件，是否现在打开它？",true) == DialogResult.Yes)
                    {
                        // Starting the .xls path itself lets the shell open the file with whatever
                        // program is registered for that extension, maximized.
                        Process pr = new Process();

                        pr.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                        pr.StartInfo.FileName = FilePath;
                        pr.Start();
                        pr.Dispose();
                    }
                    return true;
                }
                else
                    return false;
            }
            else
            {
                // A cancelled dialog returns false without writing anything.
                return false;
            }
        }
    }
}
