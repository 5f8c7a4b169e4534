// Stands in for the SQLiteSugar ORM: the mapping attribute, the where-conjunction and parameter proxy
// and the small extensions that 003_UtilDB and 015_DigiBookEntity call.
using System;
using System.Data.SQLite;
using System.Linq;

namespace SQLiteSugar
{
    /// <summary>Table name on a class, column name on a property.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = true)]
    public class SugarMappingAttribute : Attribute
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
    }

    /// <summary>Joins a condition to the one before it; the name goes into the SQL text.</summary>
    public enum SqlConjunction
    {
        And,
        Or
    }

    public class SQLiteParameterProxy
    {
        public SQLiteParameterProxy(SqlConjunction sqlCon, SQLiteParameter sqlParam)
        {
            SqlCon = sqlCon;
            SqlParam = sqlParam;
        }
        public SqlConjunction SqlCon { get; set; }
        public SQLiteParameter SqlParam { get; set; }
    }

    public static class SQLiteParameterProxyExtention
    {
        public static SQLiteParameter[] ToSQLiteParamArr(this SQLiteParameterProxy[] proxies)
        {
            return proxies == null ? null : proxies.Select(p => p.SqlParam).ToArray();
        }
    }

    public static class ObjectExtensions
    {
        /// <summary>null and DBNull give "".</summary>
        public static string ObjToString(this object obj)
        {
            return obj == null || obj == DBNull.Value ? "" : obj.ToString();
        }
    }
}
