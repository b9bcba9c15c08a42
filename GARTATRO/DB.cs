/*
 * Wraps ADO.NET access for a web application that runs against either SQL Server or SQL Server
 * Compact. Each factory method reads the IsSqlServer flag from CacheController and builds the
 * matching provider's command, connection, parameter or adapter. The higher-level helpers open a
 * connection from the cached connection string, build a command through those factories and copy
 * parameters onto it. They then fill a DataTable or run a scalar or non-query. Named queries are
 * read from tsysDBObjects, or for SQL Server reports from the object definition, and memoised in
 * the application-wide DBObjects Hashtable, and report text is screened by CheckIfReportIsAllowed
 * before it runs. Report row counts are stored in tsysreports, and GetDataFromCache keeps whole
 * result tables in application state for a set number of seconds.
 */
using System;
using System.Web;
using System.Security;

using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using GARTATRO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Caching;
using System.Web.Security;

namespace GARTATRO
{
/// <summary>
/// Holds no static fields of its own; the shared state it uses lives in CacheController,
/// Application["DBObjects"], Application entries holding CacheTable objects, and the ASP.NET Cache.
/// </summary>
public static class DB
{
   


    public static IDbCommand NewDbCommand()
    {
        // The flag is read and unboxed to bool on every call, so a missing cache entry makes this
        // throw. Objects built at different moments only match if the flag has not changed in
        // between.
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            return new SqlCommand();

        return new SqlCeCommand();
    }
    /// <summary>
    /// Binds the text to the given connection, which must belong to the provider the flag selects:
    /// a SqlConnection passed while the flag is false fails the SqlCeConnection cast with
    /// InvalidCastException.
    /// </summary>
    public static IDbCommand NewDbCommand(string strCommandText, IDbConnection theConnection)
    {

            if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            {
                SqlCommand cmd = new SqlCommand(strCommandText, (SqlConnection)theConnection);
                // 6000 seconds is 100 minutes, instead of SqlCommand's 30-second default.
                cmd.CommandTimeout = 6000;
                return cmd;
            }
        
            SqlCeCommand cmdCe = new SqlCeCommand(strCommandText, (SqlCeConnection)theConnection);
            // Compact commands get a timeout of 0 rather than the SQL Server value.
            cmdCe.CommandTimeout = 0;
            return cmdCe;
    }

    
    /// <summary>
    /// Same as the two-argument overload but also sets CommandType, so a caller can pass
    /// CommandType.StoredProcedure to run the text as a procedure name.
    /// </summary>
    public static IDbCommand NewDbCommand(string strCommandText, IDbConnection theConnection, CommandType commandType)
    {
            if ( ((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            {
                SqlCommand cmd = new SqlCommand(strCommandText, (SqlConnection)theConnection);
                cmd.CommandTimeout = 6000;
                cmd.CommandType = commandType;
                return cmd;
            }

            SqlCeCommand cmdCe = new SqlCeCommand(strCommandText, (SqlCeConnection)theConnection);
            cmdCe.CommandTimeout = 0;
            cmdCe.CommandType = commandType;
            return cmdCe;
    }



    /// <summary>
    /// Sets text and timeout but no connection; the caller must assign Connection before executing.
    /// </summary>
    public static IDbCommand NewDbCommand(string strCommandText)
    {
            if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            {
                SqlCommand cmd = new SqlCommand(strCommandText);
                cmd.CommandTimeout = 6000;
                return cmd;
            }
            
            {
                SqlCeCommand cmd = new SqlCeCommand(strCommandText);
                cmd.CommandTimeout = 0;
                return cmd;
            }
    }

    /// <summary>
    /// The connection is returned closed, and opening it is left to the caller. The string must use
    /// the syntax of the provider the flag selects.
    /// </summary>
    public static IDbConnection NewDbConnection(string strConnection)
    {
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            return new SqlConnection(strConnection);

        return new SqlCeConnection(strConnection);
    }

    /// <summary>
    /// Fixes the type as NVarChar instead of letting the provider infer it, so string values go out
    /// as Unicode text; the size is still inferred from the value.
    /// </summary>
    public static IDbDataParameter NewDBParameter(string name, string value)
    {
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            {
                SqlParameter parm = new SqlParameter(name, SqlDbType.NVarChar);
                parm.Value = value;
                return parm;
            }
        {
            SqlCeParameter parm = new SqlCeParameter(name, SqlDbType.NVarChar);
            parm.Value = value;
            return parm;
        }
        
    }
    /// <summary>
    /// The int is boxed and goes to the (name, object) constructor, so the provider infers an
    /// integer type from the value.
    /// </summary>
    public static IDbDataParameter NewDBParameter(string name, int value)
    {
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            return new SqlParameter(name, value);

        return new SqlCeParameter(name, value);
    }
    /// <summary>
    /// The type follows the runtime type of value, e.g. a DateTime value produces a date/time
    /// parameter.
    /// </summary>
    public static IDbDataParameter NewDBParameter(string name, object value)
    {
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            return new SqlParameter(name, value);

        return new SqlCeParameter(name, value);
    }

    public static IDbConnection NewDbConnection()
    {
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            return new SqlConnection();

        return new SqlCeConnection();
    }

    /// <summary>
    /// Adapters come back with no SelectCommand; every fill helper below assigns one before calling
    /// Fill.
    /// </summary>
    public static DbDataAdapter NewDbDataAdapter()
    {
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            return new SqlDataAdapter();

        return new SqlCeDataAdapter();
    }

    /// <summary>
    /// Builds a fresh provider parameter from the name and value instead of adding the caller's
    /// object. The caller's parameters therefore never join a command's collection, and one array
    /// can be passed to several commands in turn.
    /// </summary>
    public static void AddParameterWithValue(DbCommand command, string parameterName, object parameterValue)
    {
            if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            {
                SqlParameter parameter = new SqlParameter(parameterName, parameterValue);
                ((SqlCommand)(object)command).Parameters.Add(parameter);
                return;
            }

        {
            SqlCeParameter parameter = new SqlCeParameter(parameterName, parameterValue);
            ((SqlCeCommand)(object)command).Parameters.Add(parameter);
        }
    }

    /// <summary>
    /// Removes the parameter named parameterName from the command's provider-specific collection;
    /// as in AddParameterWithValue, the command must match the current provider.
    /// </summary>
    public static void DeleteParameterWithValue(DbCommand command, string parameterName, object parameterValue)
    {
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
        {
            SqlParameter parameter = new SqlParameter(parameterName, parameterValue);
            ((SqlCommand)(object)command).Parameters.RemoveAt(parameterName);
            return;
        }

        {
            SqlCeParameter parameter = new SqlCeParameter(parameterName, parameterValue);
            ((SqlCeCommand)(object)command).Parameters.RemoveAt(parameterName);

        }
    }

    
    /// <summary>
    /// Resolves objName through GetObjectQuery, which throws for an unknown name. It returns the
    /// first column of the first row, or null when the query yields no rows.
    /// </summary>
    public static object ExecuteScalarObject(string objName, params IDbDataParameter[] parameterValues)
    {

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            // create, open, use and close here

            sqlConn.Open();
            string commandText = GetObjectQuery(objName);
            DbCommand dbCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

            // Explicit parameters take precedence. Only when none are passed are parameters
            // gathered from the current request, which then requires a live HttpContext.
            if (parameterValues.Length > 0)
            {
                foreach (IDbDataParameter prm in parameterValues)
                {
                    DbParameter dbPrm = (DbParameter)prm;
                    AddParameterWithValue(dbCommand, dbPrm.ParameterName, dbPrm.Value);
                }
            }
            else
            {
                // Each query string key whose Strings.Left(key, 1) is "@" becomes a parameter of
                // that name, with its value read from Request.Params; for ?@id=5&page=2 only @id
                // is added, with the string "5".
                foreach (string key in HttpContext.Current.Request.QueryString)
                {
                    if (Strings.Left(key, 1) == "@")
                    {
                        AddParameterWithValue(dbCommand, key, HttpContext.Current.Request.Params[key]);
                    }
                }
            }
            object returnValue = dbCommand.ExecuteScalar();
            dbCommand.Dispose();
            sqlConn.Close();


            return returnValue;
        
        }

    }
    /// <summary>
    /// Uses a connection the caller supplies without opening it. DbDataAdapter.Fill opens a closed
    /// connection for the call and closes it again, and leaves an open one open. ExecuteObject and
    /// GetTotalCountReport use this to run lookups on a connection they already opened.
    /// </summary>
    public static DataTable ExecuteDataset(IDbConnection sqlConn, string commandText, params IDbDataParameter[] parameterValues)
    {
        DataTable dt = new DataTable();

        using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
        {
            DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
            sqlAdapter.SelectCommand = cmd;


            // Parameters are copied onto the adapter's SelectCommand; an empty array runs the text
            // without parameters.
            foreach (IDbDataParameter prm in parameterValues)
            {
                DbParameter dbPrm = (DbParameter)prm;
                AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
            }

            try
            {
                sqlAdapter.Fill(dt);
            }
            catch (Exception sqlEx)
            {
                // Failures are rethrown as a plain Exception whose message starts with the SQL
                // text, e.g. "select x from t Invalid column name 'x'.", with the provider
                // exception kept as InnerException.
                Exception gex = new Exception(commandText + " " + sqlEx.Message, sqlEx);
                throw gex;
            }
        }


        return dt;
    }
    /// <summary>
    /// With dirtyread set and SQL Server selected, the batch is prefixed with SET TRANSACTION
    /// ISOLATION LEVEL READ UNCOMMITTED, so its reads neither take shared locks nor wait for other
    /// writers; under Compact the flag is ignored.
    /// </summary>
    public static DataTable ExecuteDataset(IDbConnection sqlConn, string commandText, bool dirtyread = false, params IDbDataParameter[] parameterValues)
    {
        DataTable dt = new DataTable();

        using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
        {
            // The prefix is joined with a semicolon into one batch, e.g. "SET TRANSACTION
            // ISOLATION LEVEL READ UNCOMMITTED;select * from t", so it is in force when the query
            // runs.
            if (dirtyread)
                if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                    commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;

            DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
            sqlAdapter.SelectCommand = cmd;


            foreach (IDbDataParameter prm in parameterValues)
            {
                DbParameter dbPrm = (DbParameter)prm;
                AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
            }

            try
            {
                sqlAdapter.Fill(dt);
            }
            catch (Exception sqlEx)
            {
                Exception gex = new Exception(commandText + " " + sqlEx.Message, sqlEx);
                throw gex;
            }
        }


        return dt;
    }
    /// <summary>
    /// Returns the server part of the SQL Server connection string as parsed by
    /// SqlConnectionStringBuilder, e.g. "Server=host;Database=db" gives "host". Under Compact it
    /// returns "" without reading the connection string.
    /// </summary>
    public static string GetDataSource()
    {
        string ds = "";
            if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
            {
                SqlConnectionStringBuilder cstr
                       = new SqlConnectionStringBuilder((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString));

                ds = cstr.DataSource;
            }
        return ds;
    }

    /// <summary>
    /// Self-contained form: it opens a connection from the cached connection string, fills one
    /// table and lets the using blocks dispose the adapter and connection.
    /// </summary>
    public static DataTable ExecuteDataset(string commandText, bool dirtyread = false, params IDbDataParameter[] parameterValues)
    {
        DataTable dt = new DataTable();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {

                if (dirtyread)
                    if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                        commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;

                // Opened before Fill, so the adapter uses the connection as it is and the using
                // block closes it afterwards.
                sqlConn.Open();
                DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                sqlAdapter.SelectCommand = cmd;


                foreach (IDbDataParameter prm in parameterValues)
                {
                    DbParameter dbPrm = (DbParameter)prm;
                    AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                }

                try
                {
                    sqlAdapter.Fill(dt);
                }
                catch (Exception sqlEx)
                {
                    Exception gex = new Exception(commandText + " " + sqlEx.Message, sqlEx);
                    throw gex;
                }
            }
        }
        return dt;
    }




    /// <summary>
    /// Same as the dirtyread overload with the flag off; a call passing only text and a parameter
    /// array binds here.
    /// </summary>
    public static DataTable ExecuteDataset(string commandText, params IDbDataParameter[] parameterValues)
    {
        DataTable dt = new DataTable();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {
                sqlConn.Open();
                DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                sqlAdapter.SelectCommand = cmd;


                foreach (IDbDataParameter prm in parameterValues)
                {
                    DbParameter dbPrm = (DbParameter)prm;
                    AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                }

                try
                {
                    sqlAdapter.Fill(dt);
                }
                catch (Exception sqlEx)
                {
                    Exception gex = new Exception(commandText + " " + sqlEx.Message, sqlEx);
                    throw gex;
                }
            }
        }
        return dt;
    }
    /// <summary>
    /// Returns one page of rows. Fill(DataSet, start, length, "results") skips the first start
    /// records and adds at most length rows to a table named results. With start 20 and length 10,
    /// rows 21 to 30 come back. Skipped rows are still read from the server and discarded, and
    /// length 0 returns every row from start on.
    /// </summary>
    public static DataTable ExecuteDataset(string commandText, int start, int length, bool dirtyread = false, params IDbDataParameter[] parameterValues)
    {
        DataSet dt = new DataSet();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {

                if (dirtyread)
                    if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                        commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;

                sqlConn.Open();
                DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                sqlAdapter.SelectCommand = cmd;


                foreach (IDbDataParameter prm in parameterValues)
                {
                    DbParameter dbPrm = (DbParameter)prm;
                    AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                }

                try
                {
                    sqlAdapter.Fill(dt, start, length, "results");
                }
                catch (Exception sqlEx)
                {
                    Exception gex = new Exception(commandText + " " + sqlEx.Message, sqlEx);
                    throw gex;
                }
            }
        }

        // The DataSet only carries the named table, which is returned alone.
        return dt.Tables["results"];
    }
    /// <summary>
    /// Paged variant without the isolation prefix; otherwise the same as the overload above.
    /// </summary>
    public static DataTable ExecuteDataset(string commandText, int start, int length, params IDbDataParameter[] parameterValues)
    {
        DataSet dt = new DataSet();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {

                sqlConn.Open();
                DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                sqlAdapter.SelectCommand = cmd;


                foreach (IDbDataParameter prm in parameterValues)
                {
                    DbParameter dbPrm = (DbParameter)prm;
                    AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                }


                try
                {
                    sqlAdapter.Fill(dt, start, length, "results");
                }
                catch (Exception sqlEx)
                {
                    Exception gex = new Exception(commandText + " " + sqlEx.Message, sqlEx);
                    throw gex;
                }
            }
        }
        return dt.Tables["results"];
    }


    /// <summary>
    /// Opens its own connection, runs the statement and closes the connection in finally. Unlike
    /// the connection-taking overload further down, exceptions reach the caller.
    /// </summary>
    public static void ExecuteNonQuery(string commandText, params IDbDataParameter[] parameterValues)
    {
        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {

            using (IDbCommand cmd = NewDbCommand(commandText, sqlConn))
            {
                foreach (IDbDataParameter prm in parameterValues)
                {
                    DbParameter dbPrm = (DbParameter)prm;
                    AddParameterWithValue((DbCommand)(object)cmd, dbPrm.ParameterName, dbPrm.Value);
                }
            
                try
                {
                    sqlConn.Open();
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    sqlConn.Close();
                }
            }
        }
    }

    public static void ExecuteInsert(string commandText, out int id, params IDbDataParameter[] parameterValues)
    {

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            IDbCommand cmd = NewDbCommand(commandText, sqlConn);
            IDbCommand cmWho = NewDbCommand("SELECT @@IDENTITY", sqlConn);

            foreach (IDbDataParameter prm in parameterValues)
            {
                DbParameter dbPrm = (DbParameter)prm;
                AddParameterWithValue((DbCommand)(object)cmd, dbPrm.ParameterName, dbPrm.Value);
            }

            try
            {
                sqlConn.Open();
                cmd.ExecuteNonQuery();

                // When no identity was generated the scalar is DBNull and its string is empty, so
                // int.Parse throws FormatException and the method exits through the exception.
                id = int.Parse(cmWho.ExecuteScalar().ToString());
            }
            finally
            {
                // The connection is disposed here and again by the using block; the second Dispose
                // has nothing left to release.
                sqlConn.Dispose();
                cmd.Dispose();
                cmWho.Dispose();

            }
        }
    }



    /// <summary>
    /// Looks up the report title by its query name in tsysreports. A missing row gives a null
    /// title, because the scalar helper returns null. It then fetches the SQL text: under SQL
    /// Server from the definition of the database object named reportname via sp_helptext, under
    /// Compact from tsysDBObjects.
    /// </summary>
    public static string GetReportSQL(string reportname, out string title)
            {
        string sql = "";

        string sqlquery = "select reporttitle from tsysreports where reportquery=@reportquery";
        IDbDataParameter[] parms = new IDbDataParameter[] { NewDBParameter("@reportquery", reportname) }; ;
        title = (string)ExecuteScalar(sqlquery, parms);

        {
            if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                {
                    try
                {
                   string commandText = "EXEC sp_helptext @reportname";

                    IDbDataParameter[] parms1 = new IDbDataParameter[]
                    {
                        NewDBParameter("@reportname",reportname)
                    };
                    DataTable querytable = ExecuteDataset(commandText, parms1);


                    // sp_helptext returns the definition split across rows of a text column, so
                    // the rows are concatenated in order to rebuild it.
                    foreach (DataRow r in querytable.Rows)
                    {
                        sql = sql ?? "";
                        sql += r["text"].ToString();
                    }
                    // Everything before the first case-insensitive "select" is cut away, so
                    // "CREATE VIEW v AS SELECT a FROM t" becomes "SELECT a FROM t". With no
                    // "select" present, IndexOf gives -1, Remove throws, and the catch below
                    // reports the report as missing.
                    int a = sql.IndexOf("select", StringComparison.InvariantCultureIgnoreCase);
                    sql = sql.Remove(0, a);

                }
                catch
                {
                    // Every failure in the block above ends here as the same CustomException, and
                    // the underlying exception is not attached.
                    throw new GARTATRO.Exceptions.CustomException("Report cannot be found.", "");
                }
            }
            else
            {
                string sqlquery2 = "select query from tsysDBObjects where DBobjName=@DBobjName";

                IDbDataParameter[] parms2 = new IDbDataParameter[] { NewDBParameter("@DBobjName", reportname) };
                DataTable querytable = ExecuteDataset(sqlquery2, parms2);
                // Rows[0] on an empty table throws, so under Compact an unknown name surfaces as
                // that exception rather than as the CustomException above.
                sql = querytable.Rows[0]["query"].ToString();
                querytable = null;
            }
        }
        return sql;
    }
    /// <summary>
    /// Paged run of a named query. The text comes from GetObjectQuery, and parameters come from the
    /// arguments or, when none are given, from "@" query string keys. Fill keeps at most length
    /// rows, starting at start, in a table named results.
    /// </summary>
    public static DataTable ExecuteObject(string objName, int start, int length, params IDbDataParameter[] parameterValues)
    {
        DataSet ds = new DataSet();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        { 
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {
                string commandText = GetObjectQuery(objName);

                    sqlConn.Open();
                    DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                    sqlAdapter.SelectCommand = cmd;

                    if (parameterValues.Length > 0)
                    {
                        foreach (IDbDataParameter prm in parameterValues)
                        {
                            DbParameter dbPrm = (DbParameter)prm;

                            AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                        }
                    }
                    else
                    {
                        foreach (string key in HttpContext.Current.Request.QueryString)
                        {
                            if (Strings.Left(key, 1) == "@")
                            {
                                AddParameterWithValue(sqlAdapter.SelectCommand, key, HttpContext.Current.Request.Params[key]);
                            }
                        }
                    }
                    try
                    {
                        sqlAdapter.Fill(ds, start, length, "results");
                    }
                    catch (Exception sqlEx)
                    {
                        // Unlike ExecuteDataset, the wrapped message starts with the object name
                        // instead of the SQL text.
                        Exception gex = new Exception(objName + " " + sqlEx.Message, sqlEx);
                        throw gex;
                    }
                
            }
        }

        return ds.Tables["results"];
    }

    /// <summary>
    /// Same as the overload above plus the read-uncommitted prefix when dirtyread is set. The
    /// prefix is added after the lookup, so the text cached in DBObjects stays unprefixed.
    /// </summary>
    public static DataTable ExecuteObject(string objName, int start, int length, bool dirtyread = false, params IDbDataParameter[] parameterValues)
    {
        DataSet ds = new DataSet();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {
                string commandText = GetObjectQuery(objName);
                
                sqlConn.Open();
                
                if (dirtyread)
                    if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                        commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;


                DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                sqlAdapter.SelectCommand = cmd;

                if (parameterValues.Length > 0)
                {
                    foreach (IDbDataParameter prm in parameterValues)
                    {
                        DbParameter dbPrm = (DbParameter)prm;

                        AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                    }
                }
                else
                {
                    foreach (string key in HttpContext.Current.Request.QueryString)
                    {
                        if (Strings.Left(key, 1) == "@")
                        {
                            AddParameterWithValue(sqlAdapter.SelectCommand, key, HttpContext.Current.Request.Params[key]);
                        }
                    }
                }
                try
                {
                    sqlAdapter.Fill(ds, start, length, "results");
                }
                catch (Exception sqlEx)
                {
                    Exception gex = new Exception(objName + " " + sqlEx.Message, sqlEx);
                    throw gex;
                }

            }
        }

        return ds.Tables["results"];
    }



    /// <summary>
    /// Runs the named query unpaged into a single DataTable, with the same parameter rules and
    /// error wrapping as ExecuteObject.
    /// </summary>
    public static DataTable ExecuteObjectTotal(string objName, params IDbDataParameter[] parameterValues)
    {
        DataTable dt = new DataTable();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {
                string commandText = GetObjectQuery(objName);

                    sqlConn.Open();
                    DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                    sqlAdapter.SelectCommand = cmd;

                    if (parameterValues.Length > 0)
                    {
                        foreach (IDbDataParameter prm in parameterValues)
                        {
                            DbParameter dbPrm = (DbParameter)prm;
 
                            AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                        }
                    }
                    else
                    {
                        foreach (string key in HttpContext.Current.Request.QueryString)
                        {
                            if (Strings.Left(key, 1) == "@")
                            {
                                AddParameterWithValue(sqlAdapter.SelectCommand, key, HttpContext.Current.Request.Params[key]);
                            }
                        }
                    }
                    try
                    {
                        sqlAdapter.Fill(dt);
                    }
                    catch (Exception sqlEx)
                    {
                        Exception gex = new Exception(objName + " " + sqlEx.Message, sqlEx);
                        throw gex;
                    }
                
            }
        }

        return dt;
    }
    /// <summary>
    /// Repeats GetObjectQuery's lookup inline but runs it on the connection already opened here,
    /// through the connection-taking ExecuteDataset, instead of opening a second connection.
    /// </summary>
    public static DataTable ExecuteObject(string objName, params IDbDataParameter[] parameterValues)
    {
        DataTable dt = new DataTable();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {
                string commandText;
                sqlConn.Open();

                // The cache key is the lower-cased name, so "Assets" and "assets" share one entry.
                // Application["DBObjects"] must already hold a Hashtable, or this throws
                // NullReferenceException.
                if (((Hashtable)HttpContext.Current.Application["DBObjects"]).ContainsKey(objName.ToLowerInvariant()))
                {
                    commandText = ((Hashtable)HttpContext.Current.Application["DBObjects"])[objName.ToLowerInvariant()].ToString();
                }
                else
                {
                    string sql = "select [query] from tsysDBObjects where DBobjName=@DBobjName";
                    IDbDataParameter[] parms = new IDbDataParameter[1];

                    parms[0] = NewDBParameter("@DBobjName", objName);
                    DataTable querytable = ExecuteDataset(sqlConn, sql, parms);
                    if (querytable.Rows.Count > 0)
                    {
                        commandText = querytable.Rows[0]["query"].ToString();
                    }
                    else
                    {
                        // An unknown name fails with a plain Exception, and nothing is cached for
                        // it.
                        Exception ex = new Exception("Cannot find query : " + objName);
                        throw ex;
                    }
                    // Hashtable.Add throws ArgumentException when another request has cached the
                    // same name since the ContainsKey check. The empty catch lets this request go
                    // on with the text it already has. Unlike GetObjectQuery, an empty query text
                    // is cached too.
                    try{
                        ((Hashtable)HttpContext.Current.Application["DBObjects"]).Add(objName.ToLowerInvariant(), commandText);
                    }catch{}

                    querytable = null;
                }


                DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                sqlAdapter.SelectCommand = cmd;

                if (parameterValues.Length > 0)
                {
                    foreach (IDbDataParameter prm in parameterValues)
                    {
                        DbParameter dbPrm = (DbParameter)prm;

                        AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                    }
                }
                else
                {
                    foreach (string key in HttpContext.Current.Request.QueryString)
                    {
                        if (Strings.Left(key, 1) == "@")
                        {
                            AddParameterWithValue(sqlAdapter.SelectCommand, key, HttpContext.Current.Request.Params[key]);
                        }
                    }
                }
                try
                {
                    sqlAdapter.Fill(dt);
                }
                catch (Exception sqlEx)
                {
                    Exception gex = new Exception(objName + " " + sqlEx.Message, sqlEx);
                    throw gex;
                }
            }
        }

        return dt;
    }
    /// <summary>
    /// Named-query run with the optional read-uncommitted prefix; on a cache miss, GetObjectQuery
    /// opens its own connection for the lookup.
    /// </summary>
    public static DataTable ExecuteObject(string objName, bool dirtyread = false, params IDbDataParameter[] parameterValues)
    {
        DataTable dt = new DataTable();

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {
                string commandText = GetObjectQuery(objName);

                sqlConn.Open();

                if (dirtyread) 
                    if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                        commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;

                DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                sqlAdapter.SelectCommand = cmd;

                if (parameterValues.Length > 0)
                {
                    foreach (IDbDataParameter prm in parameterValues)
                    {
                        DbParameter dbPrm = (DbParameter)prm;

                        AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                    }
                }
                else
                {
                    foreach (string key in HttpContext.Current.Request.QueryString)
                    {
                        if (Strings.Left(key, 1) == "@")
                        {
                            AddParameterWithValue(sqlAdapter.SelectCommand, key, HttpContext.Current.Request.Params[key]);
                        }
                    }
                }
                try
                {
                    sqlAdapter.Fill(dt);
                }
                catch (Exception sqlEx)
                {
                    Exception gex = new Exception(objName + " " + sqlEx.Message, sqlEx);
                    throw gex;
                }
            }
        }

        return dt;
    }



    /// <summary>
    /// Checks commandText against the current schema without returning data. ExecuteReader with
    /// CommandBehavior.SchemaOnly has the server compile the statement and return only column
    /// metadata. Errors such as an unknown table reach the caller as the provider's exception, and
    /// success returns nothing.
    /// </summary>
    public static void TestCommand(string commandText)
    {
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
        {
            using (SqlConnection connection = new SqlConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                try
                {
                    connection.Open();
                    command.ExecuteReader(CommandBehavior.SchemaOnly);
                }
                finally
                {
                    connection.Close();
                    command.Dispose();
                    command = null;
                }
            }
        }
        else
        {
            using (SqlCeConnection connection = new SqlCeConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
            {
                SqlCeCommand command = new SqlCeCommand(commandText, connection);
                try
                {
                    connection.Open();
                    command.ExecuteReader(CommandBehavior.SchemaOnly);
                }
                finally
                {
                    command.Dispose();
                    command = null;
                }
            }
        }
    }


    /// <summary>
    /// Reporting form for user-chosen objects: the name is filtered and the text is checked by
    /// CheckIfReportIsAllowed. Check or execution failures are returned in errorText with an empty
    /// table instead of being thrown. A failed lookup in GetObjectQuery sits outside these try
    /// blocks and still throws.
    /// </summary>
    public static DataTable ExecuteObject(string objName, out string errorText, params IDbDataParameter[] parameterValues)
    {
        // Every character other than letters, digits, hyphen, underscore and space is removed
        // before the lookup, e.g. "my.report;" becomes "myreport".
        objName = System.Text.RegularExpressions.Regex.Replace(objName, "[^a-zA-Z0-9-_ ]", "");

        DataTable dt = new DataTable();
        errorText = "";

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {
                string commandText = GetObjectQuery(objName);
                sqlConn.Open();

                try
                {
                    // Permission failures are caught so their message reaches errorText; the
                    // connection is already open, but nothing runs while errorText is set.
                    DB.CheckIfReportIsAllowed(commandText);
                }
                catch (Exception ex)
                {
                    errorText = ex.Message;
                }


                if (String.IsNullOrEmpty(errorText))
                {
                    DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                    sqlAdapter.SelectCommand = cmd;

                    if (parameterValues.Length > 0)
                    {
                        foreach (IDbDataParameter prm in parameterValues)
                        {
                            DbParameter dbPrm = (DbParameter)prm;

                            AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                        }
                    }
                    else
                    {
                        foreach (string key in HttpContext.Current.Request.QueryString)
                        {
                            if (Strings.Left(key, 1) == "@")
                            {
                                AddParameterWithValue(sqlAdapter.SelectCommand, key, HttpContext.Current.Request.Params[key]);
                            }
                        }
                    }
                    try
                    {
                        sqlAdapter.Fill(dt);
                    }
                    catch (Exception sqlEx)
                    {
                        errorText = sqlEx.Message;
                    }
                }
            }
        }

        return dt;
    }

    /// <summary>
    /// Same as the overload above plus the optional read-uncommitted prefix. The prefix is applied
    /// only after the permission check, so the check sees the stored text. errorText starts as null
    /// here rather than "", and String.IsNullOrEmpty treats both as no error.
    /// </summary>
    public static DataTable ExecuteObject(string objName, out string errorText, bool dirtyread = false, params IDbDataParameter[] parameterValues)
    {
        objName = System.Text.RegularExpressions.Regex.Replace(objName, "[^a-zA-Z0-9-_ ]", "");

        DataTable dt = new DataTable();
        errorText = null;
        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {
                string commandText = GetObjectQuery(objName);
                sqlConn.Open();
                
                try
                {
                    DB.CheckIfReportIsAllowed(commandText);
                }
                catch (Exception ex)
                {
                    errorText = ex.Message;
                }


                if (String.IsNullOrEmpty(errorText))
                {
                    if (dirtyread)
                        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                            commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;


                    DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                    sqlAdapter.SelectCommand = cmd;

                    if (parameterValues.Length > 0)
                    {
                        foreach (IDbDataParameter prm in parameterValues)
                        {
                            DbParameter dbPrm = (DbParameter)prm;

                            AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                        }
                    }
                    else
                    {
                        foreach (string key in HttpContext.Current.Request.QueryString)
                        {
                            if (Strings.Left(key, 1) == "@")
                            {
                                AddParameterWithValue(sqlAdapter.SelectCommand, key, HttpContext.Current.Request.Params[key]);
                            }
                        }
                    }
                    try
                    {
                        sqlAdapter.Fill(dt);
                    }
                    catch (Exception sqlEx)
                    {
                        errorText = sqlEx.Message;
                    }
                }

            }
        }

        return dt;
    }

    /// <summary>
    /// Runs a report by name: GetReportQuery supplies the text, which is then permission-checked
    /// and filled. Lookup, check and execution failures each set errorText instead of throwing, and
    /// later steps only overwrite it. A failed lookup therefore still blocks execution, even though
    /// the empty text then passes the check. Parameters come only from the arguments, never from
    /// the query string.
    /// </summary>
    public static DataTable ExecuteReport(string objName, out string errorText, bool dirtyread = false, params IDbDataParameter[] parameterValues)
    {
        errorText = "";
        DataTable dt = new DataTable();
        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            using (DbDataAdapter sqlAdapter = NewDbDataAdapter())
            {

                string commandText = "";
                try
                {
                    commandText = GetReportQuery(objName);
                    
                }
                catch (Exception ex)
                {
                    errorText = ex.Message;
                }
                // The connection is opened even after a failed lookup and is closed by the using
                // block.
                sqlConn.Open();

                try
                {
                    DB.CheckIfReportIsAllowed(commandText);
                }
                catch (Exception ex)
                {
                    errorText = ex.Message;
                }

                if (String.IsNullOrEmpty(errorText))
                {

                    if (dirtyread)
                        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                            commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;

                    DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
                    sqlAdapter.SelectCommand = cmd;

                    foreach (IDbDataParameter prm in parameterValues)
                    {
                        DbParameter dbPrm = (DbParameter)prm;

                        AddParameterWithValue(sqlAdapter.SelectCommand, dbPrm.ParameterName, dbPrm.Value);
                    }
                 
                    try
                    {
                        sqlAdapter.Fill(dt);
                    }
                    catch (Exception sqlEx)
                    {
                        errorText = sqlEx.Message;
                    }
                }
            }
        }

        return dt;
    }

    /// <summary>
    /// Screens SQL text by case-insensitive substring: each listed table-name fragment found in the
    /// text needs a permission of the current user. Each failing rule overwrites errorText, so when
    /// several match, the last message wins in the single CustomException thrown; otherwise the
    /// method returns true. Matching is on raw text, so "htbl" also matches inside longer names
    /// such as htblitems, or inside comments.
    /// </summary>
    public static bool CheckIfReportIsAllowed(string commandText, bool hdReportWidget = false)
    {
        string errorText = "";
        // hdReportWidget lets agents pass this rule without ViewHelpdeskReports: with it true and
        // User.Current().IsAgent() true, "htbl" text is allowed. The callers in this class leave
        // it false.
        if (commandText.ToLowerInvariant().Contains("htbl") && !(User.Current().IsInRole(GARTATRO.Enums.Permission.ViewHelpdeskReports)) && !(hdReportWidget && User.Current().IsAgent()))
        {
            errorText = "Report not allowed. You need permission to view reports containing helpdesk tables";
        }
        if (commandText.ToLowerInvariant().Contains("tblserialnumber") && !(User.Current().IsInRole(GARTATRO.Enums.Permission.ViewLicenseKeys)))
        {
            errorText = "Report not allowed. You need permission to view license keys";
        }
        // This rule has no permission exemption: text naming either fragment is refused for every
        // user.
        if (commandText.ToLowerInvariant().Contains("tsyscredentials") || commandText.ToLowerInvariant().Contains("tsysconfig"))
        {
            errorText = "Report not allowed.";
        }
        if (commandText.ToLowerInvariant().Contains("tbluptime") && !(User.Current().IsInRole(GARTATRO.Enums.Permission.AccessUptimeInformation)))
        {
            errorText = "Report not allowed. You need permission to view uptime information";
        }
        if (commandText.ToLowerInvariant().Contains("tblloginlog") && !(User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)))
        {
            errorText = "Report not allowed. You need edit configuration permission";
        }
        if (commandText.ToLowerInvariant().Contains("tblconfiglog") && !(User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)))
        {
            errorText = "Report not allowed. You need edit configuration permission";
        }


        if (!String.IsNullOrEmpty(errorText))
        {
            throw new GARTATRO.Exceptions.CustomException(errorText, "");
        }
        return true;
    }
    /// <summary>
    /// Stores a report's latest row count and sets lastrun to the database server's time, which
    /// GetTotalCountReport reads back to judge freshness. It opens its own connection through
    /// ExecuteNonQuery, so failures reach the caller.
    /// </summary>
    internal static void UpdateReport(string reportName, int rowcount)
    {
        string sql = "UPDATE tsysreports SET total = @total, lastrun = GETDATE() WHERE reportquery  = @reportquery";
        IDbDataParameter[] parms = new IDbDataParameter[]
            { 
                NewDBParameter("@total", rowcount),
                NewDBParameter("@reportquery", reportName)
            };
        ExecuteNonQuery(sql, parms);
    }
    /// <summary>
    /// Reloads the report list with a read-uncommitted read; the true argument selects the
    /// dirtyread overload of ExecuteDataset. The list is stored in the ASP.NET Cache under
    /// dsreports, with an absolute expiry five minutes from now and no sliding renewal.
    /// </summary>
    internal static void RefreshReportsCache()
    {
        string sql = "SELECT Reporttitle, Reportquery, Total, created, CreatedBy, LastChanged, ChangedBy FROM tsysreports order by reporttitle asc";
        DataTable dt = DB.ExecuteDataset(sql, true);

        HttpContext.Current.Cache.Insert("dsreports", dt, null, DateTime.Now.AddMinutes(5), Cache.NoSlidingExpiration);
    }

    /// <summary>
    /// Returns the row count of a named query or report, or -1 with errMsg set when it cannot be
    /// found or counted. A total stored in tsysreports is reused only when maxCacheTime is
    /// positive, refreshCache is false and lastrun falls within the last maxCacheTime minutes.
    /// Otherwise the query is counted afresh, written back through UpdateReport and, unless
    /// refreshCache is set, the report list cache is rebuilt.
    /// </summary>
    internal static int GetTotalCountReport(string queryName, out string errMsg, int maxCacheTime, bool isReport, bool refreshCache)
    {
        errMsg = "";
        int result = -1;

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            string commandText="";
            sqlConn.Open();

            //check if cached total is still uptodate
            bool executetotalquery = false;

            if (maxCacheTime > 0 && !refreshCache)
            {
                // With maxCacheTime 15 the filter is lastrun > DATEADD(mi, -15, GETDATE()), so a
                // total computed 10 minutes ago is reused and one from 20 minutes ago forces a
                // recount.
                string sql = "SELECT total, lastrun FROM tsysreports WHERE reportquery=@reportquery AND lastrun > DATEADD(mi, -" + maxCacheTime + ", GETDATE())";
                DataTable dtResults;
                IDbDataParameter[] parmsReport = new IDbDataParameter[1];
                parmsReport[0] = DB.NewDBParameter("@reportquery", queryName);
                dtResults = DB.ExecuteDataset(sqlConn, sql, parmsReport);
                if (dtResults.Rows.Count == 0)
                {
                    executetotalquery = true;
                }
                else
                {
                    // Convert.ToInt32 reads the stored total; no count is run and tsysreports is
                    // left unchanged.
                    result = Convert.ToInt32(dtResults.Rows[0]["total"]);
                }
            }
            else
            {
                executetotalquery = true;
            }


            if (executetotalquery)
            {
                if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                {
                    // Under SQL Server, queryName is treated as a database object name and
                    // bracket-quoted, with each ] doubled so it stays inside the identifier:
                    // my]view becomes [my]]view], and a null name becomes [].
                    commandText = "SELECT * FROM [" + (queryName ?? "").Replace("]", "]]") + "]";
                }
                else
                {
                    string sqlquery2 = "SELECT [query] FROM tsysDBObjects WHERE DBobjName=@DBobjName";

                    IDbDataParameter[] parms2 = new IDbDataParameter[] { DB.NewDBParameter("@DBobjName", queryName) };
                    DataTable querytable = DB.ExecuteDataset(sqlConn, sqlquery2, parms2);

                    // A missing entry sets errMsg, which skips both the count and the cache update
                    // and leaves result at -1.
                    if (querytable.Rows.Count == 0)
                    {
                        errMsg = "Report cannot be found.";
                    }
                    else
                    {
                        commandText = querytable.Rows[0]["query"].ToString();
                    }
                    querytable = null;
                }

                if (errMsg == "")
                {

                    // Wrapping the text as a derived table counts any single SELECT unchanged,
                    // e.g. "SELECT a FROM t" becomes "SELECT COUNT(*) AS total FROM (SELECT a FROM
                    // t) tmptable".
                    commandText = "SELECT COUNT(*) AS total FROM (" + commandText + ") tmptable";

                    // Report counts on SQL Server get the read-uncommitted prefix; other counts
                    // run at the connection's default isolation.
                    if (isReport && ((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                    {
                        commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
                    }


                    try
                    {
                        IDbDataParameter[] parms1 = new IDbDataParameter[] { };
                        // Binds to the int-returning ExecuteScalar overload, whose Convert.ToInt32
                        // turns the count into result. An exception leaves result at -1 and puts
                        // the provider message in errMsg.
                        result = DB.ExecuteScalar(sqlConn, commandText, parms1);
                    }
                    catch (Exception sqlEx)
                    {
                        errMsg = sqlEx.Message;
                    }


                }

                //update cache table
                if (errMsg == "")
                {
                    // The fresh total is saved to tsysreports. With refreshCache true, the
                    // dsreports cache entry is not rebuilt here.
                    UpdateReport(queryName, result);
                    if (!refreshCache)
                    {
                        RefreshReportsCache();
                    }
                }

            }
        }




        return result;

    }

    /// <summary>
    /// ExecuteNonQuery
    /// </summary>
    public static void ExecuteNonQuery(IDbConnection sqlConn, string commandText, params IDbDataParameter[] parameterValues)
    {
        // Runs on a connection the caller has already opened and keeps open. A failing statement
        // is logged through ErrorLogging.LogToFile and not rethrown, and the method returns
        // normally.
        DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
        foreach (IDbDataParameter prm in parameterValues)
        {
            DbParameter dbPrm = (DbParameter)prm;
            AddParameterWithValue(cmd, dbPrm.ParameterName, dbPrm.Value);
        }
        try
        {

            cmd.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            ErrorLogging.LogToFile(ex, "");
        }

        cmd.Dispose();
        cmd = null;
    }
    /// <summary>
    /// ExecuteScalar
    /// </summary>
    public static object ExecuteScalar(IDbConnection sqlConn, string commandText, ref int errorcode, params IDbDataParameter[] parameterValues)
    {
        // Returns the first column of the first row, or null when there are none, on an already
        // open connection. A SqlException leaves result null and copies its ErrorCode, the HRESULT
        // rather than the server error number, into errorcode. Other exception types, including
        // SqlCeException, reach the caller.
        DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
        object result = null;
        foreach (IDbDataParameter prm in parameterValues)
        {
            DbParameter dbPrm = (DbParameter)prm;
            AddParameterWithValue(cmd, dbPrm.ParameterName, dbPrm.Value);
        }
        try
        {
            result = cmd.ExecuteScalar();
        }
        catch (SqlException ex)
        {
            errorcode = ex.ErrorCode;
        }

        cmd.Dispose();
        cmd = null;
        return result;
    }
    /// <summary>
    /// ExecuteScalar
    /// </summary>
    public static object ExecuteScalar(string commandText, params IDbDataParameter[] parameterValues)
    {
        // Opens and disposes its own connection and logs execution errors instead of throwing. A
        // null result means no rows or a failed command, while a database NULL comes back as
        // DBNull.Value. A failure to open the connection still reaches the caller.
        IDbConnection sqlConn;
        DbCommand cmd;
        object result = null;

        sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString));
        try
        {
            sqlConn.Open();

            cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
            foreach (IDbDataParameter prm in parameterValues)
            {
                DbParameter dbPrm = (DbParameter)prm;
                AddParameterWithValue((DbCommand)(object)cmd, dbPrm.ParameterName, dbPrm.Value);
            }
            try
            {
                result = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
            }

            cmd.Dispose();
            cmd = null;
        }
        finally
        {
            if (sqlConn != null)
            {
                sqlConn.Dispose();
            }
        }
        return result;
    }
    /// <summary>
    /// Same as the overload above, with the optional read-uncommitted prefix on SQL Server.
    /// </summary>
    public static object ExecuteScalar(string commandText, bool dirtyread = false, params IDbDataParameter[] parameterValues)
    {
        IDbConnection sqlConn;
        DbCommand cmd;
        object result = null;

        sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString));
        try
        {
            sqlConn.Open();

            if (dirtyread)
                if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
                    commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;

            cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
            foreach (IDbDataParameter prm in parameterValues)
            {
                DbParameter dbPrm = (DbParameter)prm;
                AddParameterWithValue((DbCommand)(object)cmd, dbPrm.ParameterName, dbPrm.Value);
            }
            try
            {
                result = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
            }

            cmd.Dispose();
            cmd = null;
        }
        finally
        {
            if (sqlConn != null)
            {
                sqlConn.Dispose();
            }
        }
        return result;
    }

    /// <summary>
    /// Integer scalar on a caller-opened connection: Convert.ToInt32 maps a COUNT(*) of 17 to 17. A
    /// null from an empty result becomes 0, and DBNull throws InvalidCastException. Errors
    /// propagate after the command is disposed in finally.
    /// </summary>
    public static int ExecuteScalar(IDbConnection sqlConn, string commandText, params IDbDataParameter[] parameterValues)
    {
        DbCommand cmd = (DbCommand)NewDbCommand(commandText, sqlConn);
        int result = -1;
        foreach (IDbDataParameter prm in parameterValues)
        {
            DbParameter dbPrm = (DbParameter)prm;
            AddParameterWithValue(cmd, dbPrm.ParameterName, dbPrm.Value);
        }
        try
        {
            result = Convert.ToInt32(cmd.ExecuteScalar());
        }
        finally
        {
            cmd.Dispose();
        }
        return result;
    }

    /// <summary>
    /// One cached result table and its load time. LastTime starts a day in the past, so a new entry
    /// counts as stale on its first read for any waitSeconds below 86400.
    /// </summary>
    public class CacheTable
    {
        public DataTable DS = null;
        public DateTime LastTime = System.DateTime.Now.AddDays(-1);
    }

    /// <summary>
    /// Serves a result table from application state under uniqueName and reloads it when it is
    /// older than waitSeconds. isObject chooses between a named query through ExecuteObject and raw
    /// SQL through ExecuteDataset, both with the read-uncommitted flag on. The entry object is
    /// shared by all requests, and DS and LastTime are updated in place.
    /// </summary>
    public static DataTable GetDataFromCache(bool isObject, int waitSeconds, string uniqueName, string objName, params IDbDataParameter[] parameterValues)
    {
        //get cache
        CacheTable ds = null;
        if (HttpContext.Current.Application[uniqueName] == null)
        {
            ds = new CacheTable();
            HttpContext.Current.Application[uniqueName] = ds;
        }
        else
        {
            ds = (CacheTable)HttpContext.Current.Application[uniqueName];
        }

        // With waitSeconds 60, a table loaded at 10:00:00 is returned up to 10:01:00 and reloaded
        // on any later call; with 0 the check needs LastTime not earlier than now, so it reloads
        // on practically every call.
        if (ds.LastTime >= DateTime.Now.AddSeconds(-waitSeconds))
        {
            return ds.DS;
        }

        if (isObject)
            ds.DS = ExecuteObject(objName, true, parameterValues);
        else
            ds.DS = ExecuteDataset(objName, true, parameterValues);

        ds.LastTime = DateTime.Now;
        HttpContext.Current.Application[uniqueName] = ds; //set new cache





        return ds.DS;
    }

    /// <summary>
    /// Tests connectivity by opening and closing a connection built from the cached connection
    /// string. On failure it returns false with the exception message and, under Compact, the
    /// native error number.
    /// </summary>
    public static bool Connectionsuccess(out string errormessage, out int errorcode)
    {
        errormessage = "";
        errorcode = 0;

        using (IDbConnection sqlConn = NewDbConnection((string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ConnectionString)))
        {
            try
            {

                sqlConn.Open();
                sqlConn.Close();
                sqlConn.Dispose();
            }
            catch (Exception ex)
            {
                errormessage = ex.Message;

                // The flag is read from Application["IsSqlServer"] directly rather than through
                // CacheController, so that entry must be set too. For an exception that is not a
                // SqlCeException, the as-cast yields null and the resulting NullReferenceException
                // is swallowed, leaving errorcode 0.
                if (!((bool)HttpContext.Current.Application["IsSqlServer"]))
                {
                    SqlCeException sqlerror = ex as SqlCeException;
                    try
                    {
                        errorcode = sqlerror.NativeError;
                    }
                    catch
                    {
                        //not always possible to get errorcode
                    }
                }

                sqlConn.Close();
                sqlConn.Dispose();
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// Reads schemaversion from the first row of tsysconfig and returns true only when that value
    /// is 20 or more; an empty table gives false.
    /// </summary>
    public static bool IsVersion50()
    {
        DataTable dtSchemaVersion = ExecuteDataset("select schemaversion from tsysconfig");
        if (dtSchemaVersion.Rows.Count > 0)
        {
            if (dtSchemaVersion.Rows[0]["schemaversion"] != null)
            {
                if (Convert.ToInt32(dtSchemaVersion.Rows[0]["schemaversion"]) >= 20)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public static DateTime GetDBDate()
    {
        // GetDate() runs on the database server, so the result is the server's clock rather than
        // the web server's. The unboxing cast throws if the scalar helper returned null after a
        // logged failure.
        return (DateTime)ExecuteScalar("SELECT GetDate()"); ;
    }



    /// <summary>
    /// Returns the SQL text stored for a named object, memoised in the application-wide DBObjects
    /// Hashtable under the lower-cased name. On a miss it reads tsysDBObjects through its own
    /// connection and throws a plain Exception for an unknown name. It caches only non-empty text
    /// and ignores a duplicate-key error from a concurrent Add. Whether the table lookup itself
    /// matches regardless of case depends on the database collation.
    /// </summary>
    public static string GetObjectQuery(string objectName)
    {
        string query = "";
        if (((Hashtable)HttpContext.Current.Application["DBObjects"]).ContainsKey(objectName.ToLowerInvariant()))
        {
            query = ((Hashtable)HttpContext.Current.Application["DBObjects"])[objectName.ToLowerInvariant()].ToString();
        }
        else
        {
            string sqlquery = "select [query] from tsysDBObjects where DBobjName=@DBobjName";
            IDbDataParameter[] parms = new IDbDataParameter[1];
            parms[0] = NewDBParameter("@DBobjName", objectName);
            DataTable dt = DB.ExecuteDataset(sqlquery, parms);
            if (dt.Rows.Count > 0)
            {
                query = dt.Rows[0]["query"].ToString();
            }
            else
            {
                Exception ex = new Exception("Cannot find query : " + objectName);
                throw ex;
            }
            try{
                if (query != "")
                {
                    ((Hashtable)HttpContext.Current.Application["DBObjects"]).Add(objectName.ToLowerInvariant(), query);
                }
            }catch{}
        }
        return query;
    }

    /// <summary>
    /// Resolves a report name to SQL text: under SQL Server from the object's definition via
    /// GetReportSQL, whose title output is discarded, and under Compact from tsysDBObjects,
    /// throwing CustomException when no row matches. Unlike GetObjectQuery, nothing is cached.
    /// </summary>
    public static string GetReportQuery(string name)
    {
        string query = "";
        if (((bool)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.IsSqlServer)))
        {
            string title = "";
            query = DB.GetReportSQL(name, out title);
        }
        else
        {
            string sql = "select [query] from tsysDBObjects where DBobjName=@DBobjName";
            IDbDataParameter[] parms = new IDbDataParameter[]{
                DB.NewDBParameter("@DBobjName",name)
            };
            DataTable querytable = DB.ExecuteDataset(sql, parms);
            
            if (querytable.Rows.Count == 0)
            {
                throw new GARTATRO.Exceptions.CustomException("Report cannot be found.", "");
            }
            query = querytable.Rows[0]["query"].ToString();
        }
        return query;
    }
   

}
}
