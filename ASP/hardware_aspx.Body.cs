// ASP.hardware_aspx, the generated class of ~/hardware.aspx: what its piece (ASP/hardware_aspx.cs: the constructor, the head)
// does not hold. Its body was one lost chunk: written plainly from the hardware queries that ~/det.aspx runs for an asset
// (web50hw<subdet>): one section a category, each the key/value table that det.aspx?long=1 draws.
namespace ASP {
    using System.Web;
    using System.Web.UI;

    public partial class hardware_aspx {

        static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = null;

        static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = null;

        static readonly string[][] Sections = {
            new[] { "os", "Operating System" }, new[] { "system", "Computer System" }, new[] { "chassis", "Chassis" },
            new[] { "bios", "BIOS" }, new[] { "processor", "Processor" }, new[] { "memory", "Memory" },
            new[] { "memoryarray", "Memory Array" }, new[] { "drives", "Drives" }, new[] { "video", "Video" },
            new[] { "sound", "Sound" }, new[] { "network", "Network" } };

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(hardware_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.AddContentTemplate("assethead", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent1)));
            @__ctrl.AddContentTemplate("assetdetail", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent2)));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hardware_aspx.@__fileDependencies);
        }

        private void @__RenderContent2(HtmlTextWriter @__w, Control parameterContainer) {
            string assetid = HttpUtility.UrlEncode(Request["AssetID"]);
            foreach (string[] section in Sections) {
                @__w.Write("\r\n<div class=\"hwsection\"><div class=\"tabheader\">" + HttpUtility.HtmlEncode(section[1]) + "</div>\r\n");
                @__w.Flush();
                Server.Execute(GARTATRO.General.PathPrefix() + "det.aspx?long=1&subdet=" + section[0] + "&assetid=" + assetid, @__w);
                @__w.Write("</div>");
            }
        }
    }
}
