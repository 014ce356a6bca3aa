/*
 * Holds configuration values as public fields. The string fields given "" start empty, while xzlj
 * stays null and every numeric field starts at zero until it is filled in.
 */
namespace Ralvotia
{
    /// <summary>
    /// 系统配置，由 FormWelcome.InitSysConfig 从 SysConfig 表读入
    /// </summary>
    public class SysConfigClass
    {
        public decimal dsjdj, dydj, dygsz, dzsdj, mtvdj, shbkdj, tpdj, yxdj, yydj, yygsz;
        public decimal rmbjf, jfdy1, jfdy2, jfgq1, jfgq2;
        public int xzfs, yyjf, dyjf, dsjjf, mtvjf, dzsjf, tpjf, yxjf, shbkjf;
        public string kfdh = "", xzlj, skinstr = "", webstr = "", adstr = "", adcode = "";
    }
}
