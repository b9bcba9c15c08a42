using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
namespace ASP
{
	[global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
	public partial class helpdesk_helpdesk_master : global::helpdesk_helpdesk
	{
		
		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void @__BuildControlTree(helpdesk_helpdesk_master @__ctrl)
		{
			@__ctrl.MasterPageFile = "~/main.master";
@__ctrl.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
@__ctrl.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
((global::System.Web.UI.IParserAccessor)@__ctrl).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
		}
		
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void FrameworkInitialize()
		{
			base.FrameworkInitialize();
			this.SetStringResourcePointer(ASP.helpdesk_helpdesk_master.@__stringResource, 0);
			this.@__BuildControlTree(this);
		}
		
		private static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");

		private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");

		private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
	}
}
namespace __ASP
{
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Data.SqlClient;
	
	internal class FastObjectFactory_app_web_a5nlngcs
	{
		
		private FastObjectFactory_app_web_a5nlngcs()
		{
		}
		
#if false // ~/helpdesk/PrintPreview.aspx is not in the build
		private static object Create_ASP_helpdesk_printpreview_aspx()
		{
			return new ASP.helpdesk_printpreview_aspx();
		}
		
#endif
		private static object Create_ASP_helpdesk_helpdesk_master()
		{
			return new ASP.helpdesk_helpdesk_master();
		}
	}
}
