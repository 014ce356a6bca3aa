/*
 * Text and numbering helpers: a first letter looked up from a character's default-encoding bytes,
 * a daily serial number read from the hdown table, full-width to half-width conversion, and a
 * reversible pair that swaps listed characters for [n] markers and back. JAPEncode and JAPUncode
 * build the same code table, and each entry's index is its marker number, so both lists must stay
 * identical and in the same order.
 */
using System;
using System.Text;
namespace Ralvotia
{
	/// <summary>
	/// Other 的摘要说明。
	/// </summary>
	public class Other
	{
		/// <summary> 
		/// 取字符的拼音声母 
		/// </summary> 
		/// <param name="c">字符</param> 
		/// <returns>声母串</returns> 
		public string GetPYChar(string c) 
		{ 
			byte[] array = new byte[2]; 
			array = System.Text.Encoding.Default.GetBytes(c); 
			// Only the first two bytes count, as high * 256 + low; fewer than two bytes gives 0.
			// For "ab" the bytes 0x61, 0x62 give 0x6162, below the first bound, so "a" comes back.
			int i = array.Length < 2 ? 0 : (short)(array[0] - '\0') * 256 + ((short)(array[1] - '\0')); 
			string strResult; 
			if (i < 0xB0A1) 
			{ 
				try
				{ 
					// An empty string makes Substring throw, which yields *.
					strResult = c.Substring(0,1).ToLower(); 
				}
				catch
				{
					strResult = "*"; 
				}
			} 
			else
			{ 
				// Bounds rise in order and the first one above i picks the letter; no branch
				// yields i, u or v, and anything past the last bound gives *.
				if (i < 0xB0C5)strResult="a"; 
				else if (i < 0xB2C1)strResult = "b"; 
				else if (i < 0xB4EE)strResult = "c"; 
				else if (i < 0xB6EA)strResult = "d"; 
				else if (i < 0xB7A2)strResult = "e"; 
				else if (i < 0xB8C1)strResult = "f"; 
				else if (i < 0xB9FE)strResult = "g"; 
				else if (i < 0xBBF7)strResult = "h"; 
				else if (i < 0xBFA6)strResult = "j"; 
				else if (i < 0xC0AC)strResult = "k"; 
				else if (i < 0xC2E8)strResult = "l"; 
				else if (i < 0xC4C3)strResult = "m"; 
				else if (i < 0xC5B6)strResult = "n"; 
				else if (i < 0xC5BE)strResult = "o"; 
				else if (i < 0xC6DA)strResult = "p"; 
				else if (i < 0xC8BB)strResult = "q"; 
				else if (i < 0xC8F6)strResult = "r"; 
				else if (i < 0xCBFA)strResult = "s"; 
				else if (i < 0xCDDA)strResult = "t";
				else if (i < 0xCEF4)strResult = "w"; 
				else if (i < 0xD1B9)strResult = "x"; 
				else if (i < 0xD4D1)strResult = "y"; 
				else if (i < 0xD7FA)strResult = "z"; 
				else strResult = "*";
			} 
			return strResult; 
		}  
		/// <summary> 
		/// 获取下载流水号
		/// </summary> 
		/// <returns>下载流水号</returns> 
		public int  GetHdownXH()
		{
			System.Data.DataTable dt;
			string str = "";
			str = "select top 1 * from hdown  order by hid desc ";
			dt = DataHelper.GetDataTable(str);
			if (dt == null)
			{
				return 1;
			}
			else if (dt.Rows.Count == 0)
			{
				return 1;
			}
			else
			{
				// The newest row by hid decides: if its hrq date is today the count goes on, e.g.
				// hxh 7 gives 8; otherwise, as with no rows, it restarts at 1.
				DateTime dtrq = System.Convert.ToDateTime(dt.Rows[0]["hrq"].ToString());
				if((dtrq.Year == DateTime.Now.Year) && (dtrq.Month == DateTime.Now.Month) && (dtrq.Day == DateTime.Now.Day))
				{
					return System.Convert.ToInt32(dt.Rows[0]["hxh"].ToString()) + 1;
				}
				else
				{
					return 1;
				}
			}
		}
		/// <summary> 
		/// 将全角字符转换成半角字符.
		/// </summary>
		/// <param name="input">要转换的字符</param>
		public string  ToDBC(string input) 
		{  
			char[] c = input.ToCharArray();  
			for (int i =0 ; i <c.Length ; i++)  
			{
				// Values between 65280 and 65375, both excluded, move down by 65248, e.g. 65345
				// becomes 97; everything else is kept.
				if(c[i] == 12288) 
				{  
					c[i] = (char)32;
				}
				else if(c[i]>65280 && c[i]<65375)
				{
					c[i] = (char)(c[i] - 65248);
				}
			} 
			return new String(c); 
		}
		/// <summary> 
		/// 加密特殊字符
		/// </summary>
		/// <param name="str">要加密的字符</param>
		public string JAPEncode(string str)
		{
			// Each code's position in this list is its marker number, e.g. the first code becomes
			// [0].
			int[] x = new int[]{92,304,305,430,431,437,438,12460,12461,12462,12463,12464,12465,12466,12467,12468,12469,12470,12471,12472,
								   12473,12474,12475,12476,12477,12478,12479,12480,12481,12482,12483,12485,12486,12487,12488,12489,12490,
								   12496,12497,12498,12499,12500,12501,12502,12503,12504,12505,12506,12507,12508,12509,12510,12521,12532,12533,65340,91};
			char[] tt=new char[x.Length];
			for(int i=0;i<x.Length;i++)
			{
				tt[i] = System.Convert.ToChar(x[i]);
			}
			// [ (the last entry) goes first, so that only the escapes written here hold a [.
			for(int i=tt.Length-1;i>=0;i--)
			{
				if(str.IndexOf(tt[i])>=0)
				{
					str=str.Replace(tt[i].ToString(),"["+i.ToString()+"]");
				}
			}
			return str;
		}
		
		/// <summary> 
		/// 解密特殊字符
		/// </summary>
		/// <param name="str">要解密的字符</param>
		public string JAPUncode(string str)
		{
			int[] x = new int[]{92,304,305,430,431,437,438,12460,12461,12462,12463,12464,12465,12466,12467,12468,12469,12470,12471,12472,
								   12473,12474,12475,12476,12477,12478,12479,12480,12481,12482,12483,12485,12486,12487,12488,12489,12490,
								   12496,12497,12498,12499,12500,12501,12502,12503,12504,12505,12506,12507,12508,12509,12510,12521,12532,12533,65340,91};
			char[] tt=new char[x.Length];
			for(int i=0;i<x.Length;i++)
			{
				tt[i] = System.Convert.ToChar(x[i]);
			}
			// Restoring from 0 upward puts the last entry back last, so no character it restores
			// can form a marker for a later pass.
			for(int i=0;i<tt.Length;i++)
			{
				if(str.IndexOf("["+i.ToString()+"]")>=0)
				{
					str=str.Replace("["+i.ToString()+"]",tt[i].ToString());
				}
			}
			return str;
		}
	}
}
