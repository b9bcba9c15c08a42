using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using GARTATRO;

namespace bvba.LansweeperWebService.Components
{
    /// <summary>Runs a stored procedure given as its command text ("exec name @a ='x',@b='y'") and hands back its result sets
    /// (Table, Table1, ...). As the reports' queries do in SQL Server Compact mode, the procedure stands in tsysDBObjects under its
    /// name; each of its statements, separated by ';', is one result set, run with the parameters it names. The site has one
    /// database: the connection's name is not looked up.</summary>
    public static class bvba_BvbaConnector
    {
        public static DataSet ExecuteStoreProcedureReturnDS(string command, string connectionName)
        {
            Match call = Regex.Match(command, @"^\s*exec\s+(\w+)(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection values = Regex.Matches(call.Groups[2].Value, @"(@\w+)\s*=\s*'((?:[^']|'')*)'");
            DataSet result = new DataSet();
            foreach (string statement in DB.GetObjectQuery(call.Groups[1].Value).Split(';'))
            {
                if (statement.Trim() == "")
                    continue;
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                foreach (Match value in values)
                    if (statement.Contains(value.Groups[1].Value))
                        parameters.Add(DB.NewDBParameter(value.Groups[1].Value, value.Groups[2].Value.Replace("''", "'")));
                DataTable table = DB.ExecuteDataset(statement, parameters.ToArray()).Copy();
                table.TableName = result.Tables.Count == 0 ? "Table" : "Table" + result.Tables.Count;
                result.Tables.Add(table);
            }
            return result;
        }
    }
}
