/*
 * Demonstrates the library from the console. It builds a 25-row table, trims it to one page and
 * exports it. It then prints each helper's result for the first argument and finally shows a form
 * filled by a gradient label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MimeTec;
using MimeTec.Data;
using MimeTec.Windows.Controls;

namespace MimeTec.Example
{
	/// <summary>
	/// 类库示例：Example.exe 文本 [输出路径]
	/// </summary>
	class Example
	{
		[STAThread]
		static int Main(string[] args)
		{
			// Without an argument it prints the usage line and exits with code 1, before anything
			// is built.
			if (args.Length == 0)
			{
				Console.WriteLine("Example.exe text [path.xls]");
				return 1;
			}
			string text = args[0];

			// 25 numbered rows; page 2 of size 10 keeps rows 11-20.
			DataTable table = new DataTable("Page2");
			table.Columns.Add("No", typeof(int));
			table.Columns.Add("Text", typeof(string));
			for (int i = 1; i <= 25; i++)
			{
				table.Rows.Add(i, text + i);
			}
			// The return value is ignored and the next line reads the first and last rows of table
			// itself, so the paging is seen in the same table.
			TablePage.GetPage(table, 2, 10);
			Console.WriteLine("GetPage(2, 10): No " + table.Rows[0]["No"] + "-" + table.Rows[table.Rows.Count - 1]["No"]);

			ExcelFile excel = new ExcelFile(table);
			// A second argument is passed as the export path; otherwise the parameterless Create
			// is used. Either way, the value Create returns is printed.
			if (args.Length > 1)
			{
				Console.WriteLine("Create(" + args[1] + "): " + excel.Create(args[1]));
			}
			else
			{
				Console.WriteLine("Create(): " + excel.Create());
			}

			Console.WriteLine("GetRegCode: " + Methods.GetRegCode(text));
			Console.WriteLine("GetPinYin: " + Methods.GetPinYin(text));
			Console.WriteLine("Val: " + Methods.Val(text));
			Console.WriteLine("IsNumeric: " + Methods.IsNumeric(text));
			Console.WriteLine("IsEmail: " + Methods.IsEmail(text));
			Console.WriteLine("MD5HashText: " + Methods.MD5HashText(text));
			Console.WriteLine("SubLeft(2): " + Methods.SubLeft(text, 2));
			Console.WriteLine("SubRight(2): " + Methods.SubRight(text, 2));

			Form form = new Form();
			form.Text = Methods.Title;
			LinearGradientLabel label = new LinearGradientLabel();
			label.Text = text;
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Font = new Font(label.Font.FontFamily, 16);
			form.Controls.Add(label);
			// Run blocks until the form is closed, so 0 is returned only after the window goes
			// away.
			Application.Run(form);
			return 0;
		}
	}
}
