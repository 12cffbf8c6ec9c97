/*
 * Static helpers that build SELECT statements by joining the table, column and filter text they
 * are given, run them against the SQLite database named by the "ConnStr" connection string, and
 * return the rows as a DataTable. All three public methods send their SQL through Query and their
 * filter through Where, and paging binds only the limit and offset as parameters.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace BLL
{
    /// <summary>
    /// 公共数据访问类 (SQLite); 表名, 字段和 where 语句由页面给出
    /// </summary>
    public static class ComClassManager
    {
        /// <summary>
        /// 获取下拉框数据: 值字段和文本字段
        /// </summary>
        public static DataTable GetData(string tableName, string textValue, string textFild, string sqlWhere)
        {
            return Query("SELECT " + textValue + ", " + textFild + " FROM " + tableName + Where(sqlWhere));
        }

        /// <summary>
        /// 获取一页数据: 按排序字段, 再按主键排序
        /// </summary>
        public static DataTable GetPageingData(int pageNum, int pageSize, string sqlWhere, string keyFiled, string selFiled, string tableName, string showField)
        {
            // The offset is (pageNum - 1) * pageSize, so page 3 with size 5 skips 10 rows and page
            // 1 skips none; ordering by the key after the sort field keeps ties in a fixed order
            // from page to page.
            return Query("SELECT " + showField + " FROM " + tableName + Where(sqlWhere) + " ORDER BY " + selFiled + ", " + keyFiled + " LIMIT @size OFFSET @offset",
                new SqliteParameter("@size", pageSize), new SqliteParameter("@offset", (pageNum - 1) * pageSize));
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public static int GetPageingSum(string tableName, string sqlWhere)
        {
            return Convert.ToInt32(Query("SELECT COUNT(*) FROM " + tableName + Where(sqlWhere)).Rows[0][0]);
        }

        private static string Where(string sqlWhere)
        {
            return string.IsNullOrEmpty(sqlWhere) ? "" : " WHERE " + sqlWhere;
        }

        private static DataTable Query(string sql, params SqliteParameter[] parameters)
        {
            // Each call opens its own connection, and the using blocks dispose it and the adapter
            // once Fill has returned.
            using (SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["ConnStr"].ConnectionString))
            using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn))
            {
                da.SelectCommand.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }
    }
}
