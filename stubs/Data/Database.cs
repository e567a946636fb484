// Stand-in for the LeaRun framework's data layer (LeaRun.Data.Repository), which is not part of
// this project. It hands every call on to Dapper over MySqlConnector, on the connection string
// "BaseDb" of the application's config file, and offers only what the business classes use.
// Tables are named like the record class without the "Entity" suffix, columns like its
// properties.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Dapper;
using MySqlConnector;

namespace LeaRun.Data.Repository
{
    /// <summary>
    /// One connection to the database (opened on first use), with an optional transaction.
    /// </summary>
    public class Database : IDisposable
    {
        private MySqlConnection connection;
        private MySqlTransaction transaction;

        private MySqlConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["BaseDb"];
                    if (setting == null)
                    {
                        throw new ConfigurationErrorsException("The connection string 'BaseDb' is missing from the config file.");
                    }
                    // Ids are text and marks are numbers in the records, whatever column types
                    // the schema picks for them.
                    MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(setting.ConnectionString)
                    {
                        GuidFormat = MySqlGuidFormat.None,
                        TreatTinyAsBoolean = false
                    };
                    connection = new MySqlConnection(builder.ConnectionString);
                    connection.Open();
                }
                return connection;
            }
        }

        /// <summary>
        /// Starts a transaction; the later calls run in it until Commit. Disposing without Commit
        /// rolls it back.
        /// </summary>
        public Database BeginTrans()
        {
            transaction = Connection.BeginTransaction();
            return this;
        }

        public void Commit()
        {
            transaction.Commit();
            transaction.Dispose();
            transaction = null;
        }

        public IEnumerable<T> FindList<T>(string sql, object param = null)
        {
            return Connection.Query<T>(sql, param, transaction).ToList();
        }

        /// <summary>The first row, or null when there is none.</summary>
        public T FindEntity<T>(string sql, object param = null)
        {
            return Connection.QueryFirstOrDefault<T>(sql, param, transaction);
        }

        /// <summary>The first column of the first row.</summary>
        public T FindObject<T>(string sql, object param = null)
        {
            return Connection.ExecuteScalar<T>(sql, param, transaction);
        }

        public int ExecuteBySql(string sql, object param = null)
        {
            return Connection.Execute(sql, param, transaction);
        }

        /// <summary>Inserts the record with all its column properties.</summary>
        public int Insert<T>(T entity)
        {
            List<PropertyInfo> columns = Columns(typeof(T)).ToList();
            string sql = "INSERT INTO " + Quote(TableName<T>())
                + " (" + string.Join(", ", columns.Select(p => Quote(p.Name))) + ")"
                + " VALUES (" + string.Join(", ", columns.Select(p => "@" + p.Name)) + ")";
            return ExecuteBySql(sql, Parameters(entity, columns));
        }

        /// <summary>
        /// Updates the row whose key (by default the table name plus "Id") is the record's, setting
        /// only the properties that are not null.
        /// </summary>
        public int Update<T>(T entity, string keyName = null)
        {
            keyName = keyName ?? TableName<T>() + "Id";
            List<PropertyInfo> columns = Columns(typeof(T)).ToList();
            PropertyInfo key = columns.FirstOrDefault(p => p.Name == keyName);
            if (key == null || key.GetValue(entity) == null)
            {
                throw new ArgumentException("The record has no value for its key " + keyName + ".");
            }
            List<PropertyInfo> set = columns.Where(p => p != key && p.GetValue(entity) != null).ToList();
            if (set.Count == 0)
            {
                return 0;
            }
            string sql = "UPDATE " + Quote(TableName<T>())
                + " SET " + string.Join(", ", set.Select(p => Quote(p.Name) + " = @" + p.Name))
                + " WHERE " + Quote(keyName) + " = @" + keyName;
            return ExecuteBySql(sql, Parameters(entity, set.Concat(new[] { key })));
        }

        /// <summary>Deletes the rows of the record's table whose column keyName holds keyValue.</summary>
        public int Delete<T>(string keyName, string keyValue)
        {
            string sql = "DELETE FROM " + Quote(TableName<T>()) + " WHERE " + Quote(keyName) + " = @keyValue";
            return ExecuteBySql(sql, new { keyValue });
        }

        /// <summary>
        /// The record's columns, prefixed with a table alias, for a query that joins other tables.
        /// </summary>
        public static string ColumnList<T>(string alias, params string[] except)
        {
            return string.Join(", ", Columns(typeof(T)).Where(p => !except.Contains(p.Name)).Select(p => alias + "." + Quote(p.Name)));
        }

        private static string TableName<T>()
        {
            string name = typeof(T).Name;
            return name.EndsWith("Entity") ? name.Substring(0, name.Length - "Entity".Length) : name;
        }

        /// <summary>Closes the connection; a transaction still open is rolled back.</summary>
        public void Dispose()
        {
            if (transaction != null)
            {
                transaction.Dispose();
                transaction = null;
            }
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        private static IEnumerable<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsColumnType(p.PropertyType));
        }

        private static bool IsColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        private static DynamicParameters Parameters(object entity, IEnumerable<PropertyInfo> columns)
        {
            DynamicParameters parameters = new DynamicParameters();
            foreach (PropertyInfo p in columns)
            {
                parameters.Add(p.Name, p.GetValue(entity));
            }
            return parameters;
        }

        private static string Quote(string name)
        {
            return "`" + name + "`";
        }
    }
}
