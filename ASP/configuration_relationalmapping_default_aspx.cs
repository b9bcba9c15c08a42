/*
 * Renders the relation-types configuration page as two parts. The head part is a title, styles and
 * a script. The main part writes one table row for each row of the inherited relationTypes table.
 * The constructor sets the virtual path and, on the first instance only, builds the shared
 * file-dependency list. FrameworkInitialize then builds the control tree, plugs the head literal
 * and the main render delegate into the master page's content areas, and registers those
 * dependencies. When the page renders, __RenderContent2 walks relationTypes and locks every row
 * whose Standard value is "1" or "True". Only the other rows get a delete link and an icon cell
 * that the page script tracks. Each written chunk sits between Page Inspector trace calls, and
 * these do nothing unless the tracing helper type was found when the class was initialized.
 */
namespace ASP
{
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_relationalmapping_default_aspx : global::configuration_RelationalMapping_Default, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Static flag shared by all instances. The first constructor run sets it, so later
        /// instances reuse __fileDependencies instead of building the list again.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// The five dependency paths in the wrapped form returned by GetWrappedFileDependencies. It
        /// is shared by every instance and passed to AddWrappedFileDependencies in
        /// FrameworkInitialize on each request.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_relationalmapping_default_aspx()
        {
            string[] dependencies;
            // Virtual path of the .aspx this class renders. It is set on every instance, unlike
            // the dependency list below, which is built only once.
            this.AppRelativeVirtualPath = "~/configuration/RelationalMapping/Default.aspx";
            // Only an instance that finds __initialized false builds the list; all later
            // constructors skip straight to the timeout setting.
            if ((global::ASP.configuration_relationalmapping_default_aspx.__initialized == false))
            {
                // The array size must equal the number of paths assigned below. Adding a
                // dependency means growing the array as well as adding an index.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/RelationalMapping/Default.aspx";
                dependencies[1] = "~/configuration/RelationalMapping/Default.aspx.cs";
                dependencies[2] = "~/configuration/Config.master";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                // Turns the virtual paths into the object form that AddWrappedFileDependencies
                // accepts. The result is kept in the static field, not on the instance.
                global::ASP.configuration_relationalmapping_default_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set after the list is stored, so any constructor that sees true and skips this
                // block finds __fileDependencies already assigned.
                global::ASP.configuration_relationalmapping_default_aspx.__initialized = true;
            }
            // ScriptTimeout counts seconds: 30000000 / 86400 is about 347 days, so on this page
            // the request timeout is in effect lifted. This is set on every instance, not only the
            // first.
            base.Server.ScriptTimeout = 30000000;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2()
        {
            System.Web.UI.LiteralControl __ctrl;
            // The script records the row index when a clicked cell has class changeingimg, and -1
            // for any other cell. The table callback splits the returned text on '||' and, if a
            // row was recorded, points that row's first-column image at ../../images/ plus the
            // third piece. Example: a click in the third row's 16px cell stores 2; nth-child(2 +
            // 1) selects that row; data "x||y||z.png" gives src ../../images/z.png. If data has no
            // split method, the catch leaves items as an empty string.
            __ctrl = new System.Web.UI.LiteralControl(@"
    <title>Relational Mapping | Configuration</title>
    <style type=""text/css"">
        
        #addingButtons a{
            margin-left: 10px;
        }
        
        .lock {
            color: grey;
        }
        
    </style>

    <script type=""text/javascript"">

        function ShowLoading() {
            $(""#loadingDialog"").show();
            $(""#loadingDialog2"").show();
        }
        function HideLoading() {
            $(""#loadingDialog"").hide();
            $(""#loadingDialog2"").hide();
        }

        $(document).ready(function () {

            var changeingimg = -1;
            $(document).on('click', '#relationtypestable td', function () {
                if ($(this).hasClass('changeingimg')) changeingimg = $(this).parent().index();
                else changeingimg = -1;
            });

            //set menu act
            $(""#navigationLeft a#relationalmap"").addClass(""active"");

            window.tables = MakeConfigtablesArray(""#relationtypestable"", ""RelationalMappingActions.aspx"", '{""bDestroy"": true}', '', function (data) {
                var items = '';
                try { items = data.split('||');} catch(ex) {}
                if (changeingimg != -1) $(""#relationtypestable tbody tr:nth-child("" + (changeingimg + 1) + "") td:first-child"").find('img').attr('src', '../../images/' + items[2]);
            });
        });

    </script>

");
            // Makes this page the template that owns the literal before it is returned to the
            // caller, which adds it to the content container.
            __ctrl.TemplateControl = this;
            // Reports the literal's span in Default.aspx to Page Inspector: it starts at offset
            // 427 and is 1397 characters long. This is a no-op when the SetTraceData helper was
            // not found.
            this.__PageInspector_SetTraceData(new object[] {
                        __ctrl,
                        null,
                        ((int)(427)),
                        ((int)(1397)),
                        true});
            return __ctrl;
        }
        /// <summary>
        /// Finds one static Page Inspector helper by name. Type.GetType is called with throwOnError
        /// false, so an absent tracing assembly gives a null type and this returns null rather than
        /// throwing. GetMethod likewise returns null for an unknown helper name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((type != null))
            {
                return type.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Invokes the cached SetTraceData method as a static call, with a null target and the
        /// given argument array. It does nothing when the lookup failed.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters)
        {
            if ((global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_SetTraceDataMethod != null))
            {
                global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Opens a trace span for the chunk that is about to be written. Every call must be matched
        /// by exactly one __PageInspector_EndRenderTracing call on each code path.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if ((global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_BeginRenderTracingMethod != null))
            {
                global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Closes the span opened by the most recent Begin call. Its only argument is the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if ((global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_EndRenderTracingMethod != null))
            {
                global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl)
        {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl1);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl)
        {
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        /// <summary>
        /// Writes the main content in document order: the heading with its help link, the add link,
        /// the relation-types table built from relationTypes, and the two hidden loading elements
        /// that the head script's ShowLoading and HideLoading toggle.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            bool isStandard;
            // The two integers are the chunk's offset and length in Default.aspx, and consecutive
            // chunks chain: 1917 + 207 = 2124, which is where the next chunk starts. The final
            // flag is true for literal markup chunks and false for code chunks.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(1917)),
                        ((int)(207)),
                        true});
            // This write stops inside the img src attribute; the PathPrefix() output and
            // "images/linkext.png" that follow complete the path.
            __w.Write("\n    \n    <div id=\"relationtypestitle\" class=\"configbartop\">Relation types " +
                    "<a href=\"http://help.vendor.example/kb/93/linking-assets-to-other-assets-or-users." +
                    "html\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(2124)),
                        ((int)(25)),
                        false});
            // PathPrefix() goes in front of each site-relative path on this page: the help icon,
            // the add link, each delete link and the loading image.
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(2149)),
                        ((int)(141)),
                        true});
            // Closes the heading and opens the content area, leaving an open href that is
            // completed by the next PathPrefix() write and the actions-page path.
            __w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online H" +
                    "elp</a></div>\n\n    <div class=\"content\">\n            <a href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(2290)),
                        ((int)(25)),
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(2315)),
                        ((int)(848)),
                        true});
            // The add link carries action=addrelationtype in its query string. The header defines
            // seven columns: icon, ID, name, reverse name, 10px icon, 16px icon and action. Every
            // row written in the loop must emit its cells in this same order.
            __w.Write("configuration/RelationalMapping/RelationalMappingActions.aspx?action=addrelationtype\" class=\"AddForm\" title=\"Add relation type\">Add relation type</a>\n" +
                    "            <table id=\"relationtypestable\" class=\"configtable\">\n                <thead><tr><th>Icon</th><th class=\"dummy\">ID</th><th>Name</th>" +
                    "<th>Reverse name</th><th>Icon (10px)</th><th>Icon (16px)</th><th></th></tr></thead>\n                <tbody>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Spans pair up across control flow. The span opened here is closed either by the
            // first iteration or, when there are no rows, by the code after the loop. Each span
            // opened at the end of an iteration is closed at the top of the next iteration or
            // after the loop. Keep this pairing when adding or moving writes.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(3163)),
                        ((int)(172)),
                        false});
            // relationTypes must be non-null by now; Page_Load fills it, and a null table would
            // throw NullReferenceException here. An empty table writes only the header, the
            // closing tags and the loading elements.
            foreach (System.Data.DataRow row in relationTypes.Rows)
            {
                // Only the exact strings "1" and "True" count as standard. A bool true prints
                // "True" and an int 1 prints "1". The values 0, False, lowercase "true", or DBNull
                // (which prints as an empty string) leave the row editable. A missing Standard
                // column makes the indexer throw ArgumentException.
                isStandard = (row["Standard"].ToString()=="1" || row["Standard"].ToString()=="True");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3335)),
                            ((int)(30)),
                            true});
                __w.Write("\n\n                        <tr ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3365)),
                            ((int)(19)),
                            false});
                // Standard rows get class disabled on the tr element itself; editable rows have no
                // class on the row.
                if (isStandard)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(3384)),
                                ((int)(17)),
                                true});
                    __w.Write(" class=\"disabled\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(3401)),
                                ((int)(7)),
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3408)),
                            ((int)(5)),
                            true});
                __w.Write(" id=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3413)),
                            ((int)(25)),
                            false});
                // The row id is the HTML-encoded RelationTypeID. HtmlEncode(object) encodes the
                // value's string form, so a DBNull ID gives an empty id.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["RelationTypeID"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3438)),
                            ((int)(64)),
                            true});
                __w.Write("\">\n                            \n                            <td ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3502)),
                            ((int)(19)),
                            false});
                // For standard rows every data cell gets class lock: icon, name, reverse name and
                // both icon-name cells. The ID cell is locked for every row, whatever the flag.
                if (isStandard)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(3521)),
                                ((int)(12)),
                                true});
                    __w.Write("class=\"lock\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(3533)),
                                ((int)(7)),
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3540)),
                            ((int)(24)),
                            true});
                // The icon column shows the 16px icon file from ../../images/. This is the same
                // folder the head script uses when it replaces this image after an edit.
                __w.Write("><img src=\"../../images/");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3564)),
                            ((int)(29)),
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["RelationTypeIcon16"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3593)),
                            ((int)(80)),
                            true});
                // The axis attributes label each cell with the field it holds: RelationType,
                // RelationTypename, RelationTypenameReverse, RelationTypeIcon10 and
                // RelationTypeIcon16.
                __w.Write("\"/></td>\n                            <td class=\"dummy lock\" axis=\"RelationType" +
                        "\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3673)),
                            ((int)(24)),
                            false});
                // The ID is written a second time, into the dummy-class ID column, so each row
                // carries its key both as the tr id and as a cell value.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["RelationTypeID"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3697)),
                            ((int)(62)),
                            true});
                __w.Write("</td>\n                            <td axis=\"RelationTypename\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3759)),
                            ((int)(19)),
                            false});
                if (isStandard)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(3778)),
                                ((int)(12)),
                                true});
                    __w.Write("class=\"lock\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(3790)),
                                ((int)(7)),
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3797)),
                            ((int)(1)),
                            true});
                __w.Write(">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3798)),
                            ((int)(15)),
                            false});
                // Name and ReverseName are HTML-encoded before writing, so markup characters in
                // stored names appear as text.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["Name"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3813)),
                            ((int)(69)),
                            true});
                __w.Write("</td>\n                            <td axis=\"RelationTypenameReverse\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3882)),
                            ((int)(19)),
                            false});
                if (isStandard)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(3901)),
                                ((int)(12)),
                                true});
                    __w.Write("class=\"lock\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(3913)),
                                ((int)(7)),
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3920)),
                            ((int)(1)),
                            true});
                __w.Write(">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3921)),
                            ((int)(22)),
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["ReverseName"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(3943)),
                            ((int)(64)),
                            true});
                __w.Write("</td>\n                            <td axis=\"RelationTypeIcon10\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4007)),
                            ((int)(19)),
                            false});
                if (isStandard)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4026)),
                                ((int)(12)),
                                true});
                    __w.Write("class=\"lock\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4038)),
                                ((int)(7)),
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4045)),
                            ((int)(1)),
                            true});
                __w.Write(">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4046)),
                            ((int)(29)),
                            false});
                // The 10px icon column shows the stored file name as text, not as an image.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["RelationTypeIcon10"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4075)),
                            ((int)(71)),
                            true});
                // This cell's class attribute is opened here and filled by exactly one of the two
                // branches below.
                __w.Write("</td>\n                            <td axis=\"RelationTypeIcon16\" class=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4146)),
                            ((int)(19)),
                            false});
                // A cell is either lock or changeingimg, never both. Only editable rows get
                // changeingimg, so the head script's click tracking and image refresh apply to
                // those rows alone.
                if (isStandard)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4165)),
                                ((int)(4)),
                                true});
                    __w.Write("lock");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4169)),
                                ((int)(13)),
                                false});
                }
                else
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4182)),
                                ((int)(12)),
                                true});
                    __w.Write("changeingimg");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4194)),
                                ((int)(7)),
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4201)),
                            ((int)(2)),
                            true});
                // Closes the class attribute opened before the branch, then starts the cell text.
                __w.Write("\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4203)),
                            ((int)(28)),
                            false});
                // Like the 10px column, the 16px column shows the file name as text; the first
                // column shows the matching image.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["RelationTypeIcon16"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4231)),
                            ((int)(112)),
                            true});
                // The action cell is always class lock, for standard and editable rows alike.
                __w.Write("</td>\n                            <td style=\"text-align: center;\" class=\"lock" +
                        "\">\n                                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4343)),
                            ((int)(58)),
                            false});
                // Only editable rows get the delete link. Its href is the actions page with no
                // query string, and it is marked with rel removerelationtype and class
                // table-action-deletelink. Standard rows leave this cell empty.
                if (!isStandard)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4401)),
                                ((int)(46)),
                                true});
                    __w.Write("\n                                    <a href=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4447)),
                                ((int)(25)),
                                false});
                    __w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4472)),
                                ((int)(196)),
                                true});
                    __w.Write("configuration/RelationalMapping/RelationalMappingActions.aspx\" rel=\"remove" +
                            "relationtype\" class=\"table-action-deletelink\"><img src=\"../../images/del" +
                            "ete16.png\" /></a>\n                                ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/configuration/RelationalMapping/Default.aspx",
                                ((int)(4668)),
                                ((int)(7)),
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4675)),
                            ((int)(86)),
                            true});
                // Closes the action cell and the row; the whitespace after it separates rows in
                // the output.
                __w.Write("\n                            </td>\n\n                        </tr>\n\n       " +
                        "            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                // This span stays open across the loop boundary. The next iteration's first
                // statement closes it, or the code after the loop does.
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/configuration/RelationalMapping/Default.aspx",
                            ((int)(4761)),
                            ((int)(6)),
                            false});
            }
            // Closes the span left open by the last iteration, or, for an empty table, the one
            // opened before the loop.
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(4767)),
                        ((int)(494)),
                        true});
            // The element ids loadingDialog and loadingDialog2 must match the selectors in the
            // head script's ShowLoading and HideLoading. Both start hidden with display:none.
            __w.Write("\n                </tbody>\n            </table>\n    </div>\n    <div id=\"loadingDialog\" style=\"display:none;\"></div>\n    <div id=\"loadingDialog2\" style=\"display:none;\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(5261)),
                        ((int)(25)),
                        false});
            // The loading image uses the same PathPrefix() as the page's other site-relative
            // paths.
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/RelationalMapping/Default.aspx",
                        ((int)(5286)),
                        ((int)(384)),
                        true});
            __w.Write("images/loading.gif\" alt=\"Loading\"/></div>\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.configuration_relationalmapping_default_aspx __ctrl)
        {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            System.Web.UI.LiteralControl __ctrl1;
            // MasterPageFile may only be set before PreInit completes. It is set here because
            // FrameworkInitialize runs this method first.
            __ctrl.MasterPageFile = "~/Configuration/Config.master";
            __ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both off for this page, so postbacks carry no
            // view state and posted event arguments are not checked against registered values.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Runs culture setup before the templates are registered.
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent1));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent2));
            // A trailing literal that holds whitespace from the markup; its text is set after it
            // has been added to the page.
            __ctrl1 = new System.Web.UI.LiteralControl();
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl1.Text = "\n\n";
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_relationalmapping_default_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return -313968130;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// The three helpers are looked up once, when the type is initialized. If any field stays
        /// null, the matching trace wrapper becomes a no-op for every request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.configuration_relationalmapping_default_aspx.__PageInspector_LoadHelper("EndRenderTracing");
    }
}
