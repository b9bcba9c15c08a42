using System.Web;
using System.Diagnostics;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP {
    #pragma warning disable 1591
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, global::System.Web.IHttpHandler {

        // Control tree construction
        
#line 1 "~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
        private void @__RenderfrmAddRule(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            
#line 1
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 139
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 140880, 1727, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,34313,1727,true);

#line 140
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 140
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 142653, 30, true});


#line default
#line hidden
            __w.Write("\r\n                            ");

#line 140

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 142726, 923, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,36040,923,true);

#line 141
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 143649, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 141

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 143674, 520, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,36963,520,true);

#line 141
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 144194, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 141

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 144219, 3385, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,37483,3385,true);

#line 141
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147604, 269, false});


#line default
#line hidden

#line 141
             
                    var eventtypes = GARTATRO.Controllers.EventTypeController.GetClonedCachedEventTypes();
                    foreach (GARTATRO.Models.EventType S in eventtypes.Values)
                    {
                       

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147873, 77, true});


#line default
#line hidden
            __w.Write("\r\n                                                            <option value=\"");

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147950, 23, false});


#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(S.EventTypeID));

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147973, 16, true});


#line default
#line hidden
            __w.Write("\" style=\"color: ");

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147989, 17, false});


#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(S.Color));

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148006, 3, true});


#line default
#line hidden
            __w.Write(";\">");

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148009, 15, false});


#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(S.Name));

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148024, 71, true});


#line default
#line hidden
            __w.Write("</option>    \r\n                                                        ");

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 148
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148095, 6, false});
             }
                    

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 155
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148101, 3325, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,40868,3325,true);

#line 155
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 155
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 151426, 20, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Agent"));

#line 155

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 155
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 151446, 281, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,44193,281,true);

#line 155
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 155
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 151727, 461, false});


#line default
#line hidden

#line 157
             
                                    var agents = GARTATRO.Controllers.AgentController.GetClonedCachedAgents().Where(agent => agent.Value.Active && !(agent.Value.Client.ClientID == -1)).ToDictionary(agent => agent.Key, agent => agent.Value);


                                    foreach (GARTATRO.Models.Agent agent in agents.Values)
                                    { 
                                        


#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152188, 83, true});


#line default
#line hidden
            __w.Write("\r\n                                                                    <tr data-id=\"");

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152271, 18, false});


#line default
#line hidden
            __w.Write(agent.AgentID);

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152289, 93, true});


#line default
#line hidden
            __w.Write("\">\r\n                                                                        <td class=\"name\">");

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152382, 23, false});


#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(agent.Client.Name));

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152405, 146, true});


#line default
#line hidden
            __w.Write("</td>\r\n                                                                    </tr>\r\n                                                                ");

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 165
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152551, 5, false});
             }
                                    

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152556, 338, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,44474,338,true);

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152894, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152919, 292, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,44812,292,true);

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153211, 23, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Selected"));

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153234, 467, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,45104,467,true);

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153701, 19, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Name"));

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153720, 75, true});


#line default
#line hidden
            __w.Write("</th>\r\n                                                                <th>");

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153795, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Allow Edit"));

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153820, 1370, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,45571,1370,true);

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155190, 19, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Team"));

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155209, 281, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,46941,281,true);

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155490, 334, false});


#line default
#line hidden

#line 171
             
                                    var teams = GARTATRO.Controllers.TeamController.GetClonedCachedTeams().OrderBy(team => team.Value.Name).ToDictionary(team => team.Key, team => team.Value);


                                    foreach (GARTATRO.Models.Team agent in teams.Values)
                                    {
                                        

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155824, 83, true});


#line default
#line hidden
            __w.Write("\r\n                                                                    <tr data-id=\"");

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155907, 16, false});


#line default
#line hidden
            __w.Write(agent.TeamID);

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155923, 94, true});


#line default
#line hidden
            __w.Write("\">\r\n                                                                        <td style=\"color: ");

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156017, 15, false});


#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(agent.Color));

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156032, 15, true});


#line default
#line hidden
            __w.Write("\" class=\"name\">");

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156047, 31, false});


#line default
#line hidden
            __w.Write(System.Web.HttpUtility.HtmlEncode(agent.GetNameTranslation()));

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156078, 147, true});


#line default
#line hidden
            __w.Write("</td>\r\n                                                                    </tr>\r\n                                                                 ");

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 180
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156225, 5, false});
             }
                                    

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156230, 338, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,47222,338,true);

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156568, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156593, 533, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,47560,533,true);

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 157126, 19, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Team"));

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 157145, 75, true});


#line default
#line hidden
            __w.Write("</th>\r\n                                                                <th>");

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 157220, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Allow Edit"));

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 157245, 2684, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,48093,2684,true);

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 159929, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 159954, 444, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,50777,444,true);

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 160398, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 160423, 291, true});


#line default
#line hidden
WriteUTF8ResourceString(__w,51221,291,true);

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 160714, 7, false});

#line default
#line hidden
        }

        
#line 188
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControleditrulefrm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden
            this.editrulefrm = @__ctrl;

#line 188
            @__ctrl.ID = "editrulefrm";

#line default
#line hidden

#line 188
            @__ctrl.Method = "post";

#line default
#line hidden


#line 188
            @__ctrl.Enctype = "multipart/form-data";

#line default
#line hidden


#line 189
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

#line default
#line hidden

#line 189
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "min-width: 800px;");

#line default
#line hidden



#line 188
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Rendereditrulefrm));

#line default
#line hidden


#line 188
             __PageInspector_SetTraceData(new object[] {@__ctrl, null, 182485, 131, false});

#line default
#line hidden

#line 190
             
            return @__ctrl;
        }
#line default
#line hidden
    }
}
