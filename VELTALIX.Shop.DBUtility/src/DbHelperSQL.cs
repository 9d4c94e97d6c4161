using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace VELTALIX.Shop.DBUtility
{
    /// <summary>
    /// Runs SQL against SQL Server through System.Data.SqlClient, with the
    /// connection string named "ConnectionString" in the site's Web.config.
    /// </summary>
    public static class DbHelperSQL
    {
        /// <summary>
        /// The connection string "ConnectionString" of the site's Web.config.
        /// </summary>
        public static string connectionString
        {
            get
            {
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectionString"];
                if (settings == null)
                {
                    throw new ConfigurationErrorsException("Web.config has no connection string named \"ConnectionString\".");
                }
                return settings.ConnectionString;
            }
        }

        /// <summary>
        /// Runs a statement and returns the number of rows it affected.
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, CommandType.Text, SQLString, cmdParms);
                    try
                    {
                        return cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                        cmd.Parameters.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the statements in one transaction and returns the sum of the rows they affected.
        /// On any failure the transaction is rolled back and the exception is thrown on.
        /// </summary>
        public static int ExecuteSqlTran(List<string> SQLStringList)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlTransaction tran = connection.BeginTransaction())
                {
                    try
                    {
                        int count = 0;
                        foreach (string sql in SQLStringList)
                        {
                            if (sql == null || sql.Trim().Length == 0)
                            {
                                continue;
                            }
                            using (SqlCommand cmd = new SqlCommand(sql, connection, tran))
                            {
                                count += cmd.ExecuteNonQuery();
                            }
                        }
                        tran.Commit();
                        return count;
                    }
                    catch
                    {
                        try
                        {
                            tran.Rollback();
                        }
                        catch (Exception)
                        {
                            // the connection is gone: the server drops the transaction itself
                        }
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there is none or it is NULL.
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, CommandType.Text, SQLString, cmdParms);
                    try
                    {
                        object obj = cmd.ExecuteScalar();
                        if (obj == null || obj == DBNull.Value)
                        {
                            return null;
                        }
                        return obj;
                    }
                    finally
                    {
                        cmd.Parameters.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Runs a query and returns its result sets in a DataSet.
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, CommandType.Text, SQLString, cmdParms);
                    try
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataSet ds = new DataSet();
                            da.Fill(ds, "ds");
                            return ds;
                        }
                    }
                    finally
                    {
                        cmd.Parameters.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Returns max(FieldName)+1 of the table, or 1 when the table is empty.
        /// </summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            object obj = GetSingle("select max(" + FieldName + ")+1 from " + TableName);
            if (obj == null)
            {
                return 1;
            }
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Makes an input parameter; Size 0 leaves the size to the value.
        /// </summary>
        public static SqlParameter MakeInParam(string ParamName, SqlDbType DbType, int Size, object Value)
        {
            return MakeParam(ParamName, DbType, Size, ParameterDirection.Input, Value);
        }

        /// <summary>
        /// Makes an output parameter; Size 0 leaves the size to the type.
        /// </summary>
        public static SqlParameter MakeOutParam(string ParamName, SqlDbType DbType, int Size)
        {
            return MakeParam(ParamName, DbType, Size, ParameterDirection.Output, null);
        }

        /// <summary>
        /// Runs a stored procedure and returns the value of its first output parameter
        /// (null when it has none). A NULL output comes back as DBNull.Value.
        /// </summary>
        public static object RunProcf(string storedProcName, SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, CommandType.StoredProcedure, storedProcName, parameters);
                    try
                    {
                        cmd.ExecuteNonQuery();
                        foreach (SqlParameter parameter in cmd.Parameters)
                        {
                            if (parameter.Direction == ParameterDirection.Output || parameter.Direction == ParameterDirection.InputOutput)
                            {
                                return parameter.Value;
                            }
                        }
                        return null;
                    }
                    finally
                    {
                        cmd.Parameters.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Makes a parameter of the given direction.
        /// </summary>
        private static SqlParameter MakeParam(string ParamName, SqlDbType DbType, int Size, ParameterDirection Direction, object Value)
        {
            SqlParameter param;
            if (Size > 0)
            {
                param = new SqlParameter(ParamName, DbType, Size);
            }
            else
            {
                param = new SqlParameter(ParamName, DbType);
            }
            param.Direction = Direction;
            if (Direction != ParameterDirection.Output)
            {
                param.Value = Value ?? DBNull.Value;
            }
            return param;
        }

        /// <summary>
        /// Opens the connection and fills the command; input parameters holding null are sent as DBNull.
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    if (parameter == null)
                    {
                        continue;
                    }
                    if ((parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput) && parameter.Value == null)
                    {
                        parameter.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parameter);
                }
            }
        }
    }
}
