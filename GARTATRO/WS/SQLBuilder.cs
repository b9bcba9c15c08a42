using System.Collections.Generic;
using System.Data;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    /// <summary>
    /// The parts of the assets list query that AssetActions.BuildAssetsQuery puts together from the posted
    /// filters, sort order and page: "SELECT DISTINCT" + columns + " FROM tblAssets" + innerJoin + where + orderBy,
    /// skipValue rows skipped and pageValue rows taken, with its parameters. outgoingFormat is the answer sent back.
    /// </summary>
    public class SQLBuilder
    {
        public string columns;
        public string innerJoin;
        public string where;
        public string orderBy;
        public int skipValue;
        public int pageValue;
        public List<IDbDataParameter> parameters;
        public JsReturnObject outgoingFormat;
    }
}
