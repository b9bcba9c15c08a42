<%@ Import Namespace="System.Data"%>
<%@ Import Namespace="System.Collections.Generic"%>
<%@ Import Namespace="LS"%>
<%@ Import Namespace="GARTATRO.Enums.Finders"%>

<%Response.Clear();%>
