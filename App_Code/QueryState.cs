/*
 * Value type bundling a query, filter, sort, parameters, result, message and a start/count window.
 */
using System.Collections.Generic;

 struct QueryState
{
    internal string Query;
    internal string Filter;
    internal string Sort;
    internal List<System.Data.IDbDataParameter> Parameters;
    internal GARTATRO.WS.Exclude.JsReturnObject Result;
    internal string Message;
    internal int Start;
    internal int Count;
}
