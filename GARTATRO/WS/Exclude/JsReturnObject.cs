using System;
using System.Collections.Generic;

namespace GARTATRO.WS.Exclude
{
    public class JsReturnObject
    {
        public string ErrorType { get; set; } //error for json object

        public bool Error { get; set; } //error for json object

        public string Emsg { get; set; } //error desc for json object

        public List<string[]> AddedRows { get; set; } //for adding notes, etc

        public List<string> Columns { get; set; } //column names used in multicolumn search

        public List<int> Columnwid { get; set; } //column widths used in multicolumn search

        public string Action { get; set; } //additional action to be done after

        public Dictionary<string, object> ReturnValues { get; set; }

        public string ReturnValue { get; set; }

        public JsReturnObject()
        {
            Action = "";
            Error = false;
            ErrorType = "";
            Emsg = "";
            AddedRows = new List<string[]>();
            Columns = new List<string>();
            Columnwid = new List<int>();
            ReturnValues=new Dictionary<string,object>();
            ReturnValue = "";
        }

        public string GetJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

		
    }

}
