<%@ Import Namespace="System.Collections.Generic"%>
<%@ Import Namespace="LS"%>
<%@ Import Namespace="System.Data" %>

<%Response.Clear();%>
