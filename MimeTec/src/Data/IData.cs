using System;
using System.Data;

namespace MimeTec.Data
{
    /// <summary>
    /// 实现数据库无关性的接口
    /// </summary>
    public interface IData
    {
        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        string ConnectionString
        {
            // DataOleDb returns the string it was built with, unchanged, so Copy can build an
            // equivalent instance from it.
            get;
        }
        /// <summary>
        /// 当前连接的状态
        /// </summary>
        ConnectionState State
        {
            // In DataOleDb this is Open between BeginTrans and CommitTrans or RollBackTrans.
            // Otherwise it is Closed between calls, because each command closes the connection
            // when it finishes. CommitTrans and RollBackTrans must follow BeginTrans, and
            // parameters stay on the shared command until ClearParameter is called.
            get;
        }

        /// <summary>
        /// 开始事务处理
        /// </summary>
        /// <returns></returns>
        bool BeginTrans();
        /// <summary>
        /// 提交事务处理
        /// </summary>
        /// <returns></returns>
        bool CommitTrans();
        /// <summary>
        /// 回滚事务处理
        /// </summary>
        /// <returns></returns>
        bool RollBackTrans();

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="ParaName">参数名</param>
        /// <param name="ParaValue">参数值</param>
        void AddParameter(string ParaName, object ParaValue);
        /// <summary>
        /// 清除参数
        /// </summary>
        void ClearParameter();
        /// <summary>
        /// 执行非批询Sql命令, 返回受影响行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        int ExecuteNonQuery(string sql);
        /// <summary>
        /// 执行非批询Sql命令, 返回受影响行数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="commandType"></param>
        /// <returns></returns>
        int ExecuteNonQuery(string sql, CommandType commandType);
        /// <summary>
        /// 执行批询Sql命令, 返回单个值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        object ExecuteScalar(string sql);
        /// <summary>
        /// 执行批询Sql命令, 返回单个值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="commandType"></param>
        /// <returns></returns>
        object ExecuteScalar(string sql, CommandType commandType);
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        DataTable GetTable(string sql);
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="commandType"></param>
        /// <returns></returns>
        DataTable GetTable(string sql, CommandType commandType);
        /// <summary>
        /// 返回数据行
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        DataRow GetRow(string sql);
        /// <summary>
        /// 返回数据行
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="commandType"></param>
        /// <returns></returns>
        DataRow GetRow(string sql, CommandType commandType);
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
        string GetBillCode(string CodeSet, string UserCode);
        /// <summary>
        /// 批量更新数据表
        /// </summary>
        /// <param name="tbData"></param>
        void UpdateTable(DataTable tbData);
        /// <summary>
        /// 复制当前对角
        /// </summary>
        /// <returns></returns>
        IData Copy();
        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <returns></returns>
        DateTime GetDBDateTime();
    }
}
