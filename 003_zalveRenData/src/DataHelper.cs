/*
 * Runs ad hoc SQL and stored procedures against the database named by the EquipConnectionString
 * configuration entry and returns the results as ADO.NET objects. Every method follows the same
 * steps: read the connection string, build a command with a 120-second timeout, copy the caller's
 * parameters onto it, open the connection inside try and close it in finally. The query methods
 * fill a DataSet through a SqlDataAdapter and return either its first table or the whole set.
 * GetListCount reads a single scalar, and UpdateTable runs a statement for its side effects. No
 * state is kept between calls, and each call opens its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using zalveRen.Core.Data;

namespace zalveRen.Data
{
    public class DataHelper
    {

        /// <summary>
        /// Each Parameter is added with its declared SqlDbType before its value is set, so the
        /// server type comes from the caller. The overloads that use AddWithValue infer it from the
        /// .NET value instead. A null ParameterValue is stored as a null Value, which ADO.NET
        /// treats as no value supplied, so SQL NULL needs DBNull.Value.
        /// </summary>
        public static DataTable GetDataTableExplicitParam(string commandText, List<Parameter> parameters = null)
        {
            // ConnectionStrings returns null for a missing entry, so a missing
            // EquipConnectionString throws NullReferenceException here. That happens before the
            // try block, so no connection exists yet to close.
            var connectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(commandText, conn);
            // The timeout is in seconds, so a query running longer than two minutes ends in a
            // SqlException.
            cmd.CommandTimeout = 120;
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    cmd.Parameters.Add(p.ParameterName, p.SqlDbType).Value = p.ParameterValue;
                }
            }

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.SelectCommand = cmd;
                // Fill runs the command on the connection already opened above and leaves it open,
                // which is why the finally block closes it. Any SQL error reaches the caller after
                // that close.
                da.Fill(ds);
                // A command that produces no result set, such as a plain UPDATE, leaves the
                // DataSet empty and the method returns null. When several result sets come back,
                // only the first is returned.
                if (ds.Tables.Count > 0)
                    return ds.Tables[0];
                else
                    return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// This overload and the next share a name and an optional second parameter. A call with
        /// only commandText, or with an untyped null, is therefore ambiguous to the compiler, and
        /// callers must pass a typed list. AddWithValue infers each SqlDbType from the runtime type
        /// of ParameterValue: an int becomes Int and a string becomes NVarChar.
        /// </summary>
        public static DataTable GetDataTable(string commandText, List<Parameter> parameters = null)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(commandText, conn);
            cmd.CommandTimeout = 120;
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    cmd.Parameters.AddWithValue(p.ParameterName, p.ParameterValue);
                }
            }

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.SelectCommand = cmd;
                da.Fill(ds);
                if (ds.Tables.Count > 0)
                    return ds.Tables[0];
                else
                    return null;
            }
            finally
            {
                conn.Close();
            }
            
        }

        /// <summary>
        /// SqlParameter objects are attached as they are, keeping any type, size and direction the
        /// caller set. The command is never cleared, so they stay in its collection. ADO.NET throws
        /// ArgumentException if the same instances are added to another command, so each call needs
        /// fresh ones.
        /// </summary>
        public static DataTable GetDataTable(string commandText, List<SqlParameter> parameters = null)
        {
            
            var connectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(commandText, conn);
            cmd.CommandTimeout = 120;
            if(parameters != null)
            {
                foreach(var p in parameters)
                {
                    cmd.Parameters.Add(p);
                }
            }

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.SelectCommand = cmd;
                da.Fill(ds);
                if (ds.Tables.Count > 0)
                    return ds.Tables[0];
                else
                    return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// This follows the same steps as GetDataTable, but the text is run as a stored procedure
        /// name, so parameter names must match the procedure's own.
        /// </summary>
        public static DataTable ExecuteDataTable(string proceedureName, List<SqlParameter> parameters = null)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(proceedureName, conn);
            cmd.CommandTimeout = 120;
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    cmd.Parameters.Add(p);
                }
            }

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.SelectCommand = cmd;
                // da.SelectCommand is the same object as cmd, so this switches the command to
                // stored-procedure mode before Fill runs it.
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.Fill(ds);
                if (ds.Tables.Count > 0)
                    return ds.Tables[0];
                else
                    return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the whole DataSet so callers can read every result set the procedure emits, in
        /// the order it emits them. As with the table methods, null means no result set came back.
        /// </summary>
        public static DataSet ExecuteDataSet(string proceedureName, List<Parameter> parameters = null)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(proceedureName, conn);
            cmd.CommandTimeout = 120;
            // This is an exact, case-sensitive match, so only this name gets 600 seconds. Any
            // other name, including a different casing of this one, keeps 120.
            if (proceedureName == "qTNACrossTabFlexible")
                cmd.CommandTimeout = 600;

            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    cmd.Parameters.AddWithValue(p.ParameterName, p.ParameterValue);
                }
            }
            
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.SelectCommand = cmd;
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.Fill(ds);

                if (ds.Tables.Count > 0)
                    return ds;
                else
                    return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, and the cast below succeeds
        /// only when that value is a boxed int, as COUNT(*) produces.
        /// </summary>
        public static int GetListCount(string sql,List<Parameter> parameters = null)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.CommandTimeout = 120;
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    cmd.Parameters.AddWithValue(p.ParameterName, p.ParameterValue);
                }
            }

            try
            {
                conn.Open();
                // Unboxing fails when there are no rows (null), when the value is NULL (DBNull),
                // or when it has another numeric type such as the bigint from COUNT_BIG. The catch
                // below turns those failures, and any connection or SQL error, into 0, the same
                // result as an empty count.
                return (int)cmd.ExecuteScalar();
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Parameters must not be null, since they are iterated without a check. Errors are written
        /// to the console and rethrown, so callers know the update did not run.
        /// </summary>
        public static void UpdateTable(string sql, List<SqlParameter> parameters)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.CommandTimeout = 120;
            foreach (var p in parameters)
            {
                cmd.Parameters.Add(p);
            }

            try
            {
                conn.Open();
                // ExecuteScalar serves here only to run the statement; its result is discarded, so
                // the number of affected rows is not reported.
                cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
