// Stands in for the SQLiteSugar ORM's SqlSugarClient: insert/update/delete of [SugarMapping] classes,
// the lambda where (== between a mapped property and a value, &&, constant true) and
// SqlQuery<T> mapping rows onto properties, all on System.Data.SQLite.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SQLiteSugar
{
    public class SqlSugarClient : SqlHelper
    {
        public SqlSugarClient(string connectionString) : base(connectionString)
        {
        }

        static string TableOf(Type t)
        {
            var a = Attribute.GetCustomAttribute(t, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            return a != null && !string.IsNullOrEmpty(a.TableName) ? a.TableName : t.Name;
        }

        static string ColumnOf(PropertyInfo p)
        {
            var a = Attribute.GetCustomAttribute(p, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            return a != null && !string.IsNullOrEmpty(a.ColumnName) ? a.ColumnName : null;
        }

        static List<KeyValuePair<string, PropertyInfo>> ColumnsOf(Type t)
        {
            return t.GetProperties().Where(p => ColumnOf(p) != null && p.CanRead)
                .Select(p => new KeyValuePair<string, PropertyInfo>(ColumnOf(p), p)).ToList();
        }

        static SQLiteParameter Param(string name, object value)
        {
            return new SQLiteParameter(name, value ?? DBNull.Value);
        }

        /// <summary>Inserts every mapped column; returns "true" when a row was written.</summary>
        public object Insert<T>(T obj) where T : class
        {
            var cols = ColumnsOf(typeof(T));
            var pars = cols.Select((c, i) => Param("@c" + i, c.Value.GetValue(obj, null))).ToArray();
            string sql = "insert into [" + TableOf(typeof(T)) + "](" + string.Join(",", cols.Select(c => "[" + c.Key + "]"))
                + ") values(" + string.Join(",", pars.Select(p => p.ParameterName)) + ")";
            return ExecuteCommand(sql, pars) > 0 ? "true" : "false";
        }

        /// <summary>Sets every mapped column of the rows the expression selects.</summary>
        public bool Update<T>(T obj, Expression<Func<T, bool>> expression) where T : class
        {
            var cols = ColumnsOf(typeof(T));
            var pars = cols.Select((c, i) => Param("@c" + i, c.Value.GetValue(obj, null))).ToList();
            string where = new WhereBuilder(expression.Parameters[0], pars).Build(expression.Body);
            string sql = "update [" + TableOf(typeof(T)) + "] set "
                + string.Join(",", cols.Select((c, i) => "[" + c.Key + "]=@c" + i)) + " where " + where;
            return ExecuteCommand(sql, pars.ToArray()) > 0;
        }

        /// <summary>The mapped tables have no primary key: the first mapped column is the key.</summary>
        public bool Update<T>(T obj) where T : class
        {
            var key = ColumnsOf(typeof(T))[0];
            var p = Expression.Parameter(typeof(T), "b");
            var body = Expression.Equal(Expression.Property(p, key.Value), Expression.Constant(key.Value.GetValue(obj, null), key.Value.PropertyType));
            return Update(obj, Expression.Lambda<Func<T, bool>>(body, p));
        }

        public bool Delete<T>(Expression<Func<T, bool>> expression) where T : class
        {
            var pars = new List<SQLiteParameter>();
            string where = new WhereBuilder(expression.Parameters[0], pars).Build(expression.Body);
            return ExecuteCommand("delete from [" + TableOf(typeof(T)) + "] where " + where, pars.ToArray()) > 0;
        }

        /// <summary>whereString is the condition text without "where".</summary>
        public bool Delete<T>(string whereString) where T : class
        {
            return ExecuteCommand("delete from [" + TableOf(typeof(T)) + "] where " + whereString) > 0;
        }

        /// <summary>Maps each column onto the property whose SugarMapping column name (else property name) matches, ignoring case.</summary>
        public List<T> SqlQuery<T>(string sql, SQLiteParameter[] pars)
        {
            var props = typeof(T).GetProperties().Where(p => p.CanWrite).ToList();
            return Run(sql, pars, cmd =>
            {
                var list = new List<T>();
                using (var r = cmd.ExecuteReader())
                {
                    var map = new PropertyInfo[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        string name = r.GetName(i);
                        map[i] = props.FirstOrDefault(p => string.Equals(ColumnOf(p), name, StringComparison.OrdinalIgnoreCase))
                            ?? props.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                    }
                    while (r.Read())
                    {
                        T item = Activator.CreateInstance<T>();
                        for (int i = 0; i < map.Length; i++)
                        {
                            if (map[i] == null || r.IsDBNull(i)) continue;
                            Type type = Nullable.GetUnderlyingType(map[i].PropertyType) ?? map[i].PropertyType;
                            map[i].SetValue(item, Convert.ChangeType(r.GetValue(i), type), null);
                        }
                        list.Add(item);
                    }
                }
                return list;
            });
        }

        /// <summary>Turns the lambda body into SQL; values become parameters @w0, @w1 ...</summary>
        class WhereBuilder
        {
            readonly ParameterExpression row;
            readonly List<SQLiteParameter> pars;
            public WhereBuilder(ParameterExpression row, List<SQLiteParameter> pars)
            {
                this.row = row;
                this.pars = pars;
            }

            public string Build(Expression e)
            {
                switch (e.NodeType)
                {
                    case ExpressionType.AndAlso:
                        return "(" + Build(((BinaryExpression)e).Left) + " and " + Build(((BinaryExpression)e).Right) + ")";
                    case ExpressionType.Equal:
                        var b = (BinaryExpression)e;
                        string left = Column(b.Left), right = Column(b.Right);
                        if (left == null && right == null)
                            throw new NotSupportedException("no mapped column in " + e);
                        return left != null ? left + "=" + Value(b.Right) : Value(b.Left) + "=" + right;
                    case ExpressionType.Constant:
                        return true.Equals(((ConstantExpression)e).Value) ? "1=1" : "1=0";
                }
                throw new NotSupportedException(e.ToString());
            }

            string Column(Expression e)
            {
                if (e.NodeType == ExpressionType.Convert) e = ((UnaryExpression)e).Operand;
                var m = e as MemberExpression;
                if (m == null || m.Expression != row) return null;
                return "[" + (ColumnOf((PropertyInfo)m.Member) ?? m.Member.Name) + "]";
            }

            string Value(Expression e)
            {
                string name = "@w" + pars.Count;
                pars.Add(Param(name, Expression.Lambda(e).Compile().DynamicInvoke()));
                return name;
            }
        }
    }
}
