<%Response.Clear();%>
