/*
 * Renders a widget that lists every domain as a row with a collapsible tree of its organizational
 * units, after disabling caching and checking the user's asset-management permission. Domains come
 * from one stored procedure, and for each domain a second procedure supplies OU paths with totals.
 * Each OU path is cut at its "DC=" part and split into nested OU nodes, and repeated prefixes
 * merge into shared nodes. The tree is turned into markup by General.GenerateComputerOU. The
 * inline jQuery handlers written first toggle the nested divs of that markup and are scoped to
 * this widget instance by TabControlID.
 */
using System;
using System.Web;
using System.Data;
using GARTATRO;
using GARTATRO.Enums;

	public partial class widgets_compouoverview : BaseControl
	{
		
		protected void Page_Load(object sender, EventArgs e)
		{
			// The three cache headers make the browser request the widget again each time instead
			// of showing stale counts.
			Response.CacheControl = "no-cache";
			Response.AddHeader("Pragma", "no-cache");
			Response.Expires = -1;
			
			// The permission check runs before anything is written to the response.
			GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
			
			DataTable domains = DB.ExecuteObject("web50getdomains", true);
			DataTable ous = new DataTable();
			String whereclause = "";
			OU ou = new OU();
			OU parentou = null;
			OU currentou = null;
			String genom;
			
			this.Response.Output.WriteLine();
			this.Response.Output.WriteLine("<script type=\"text/javascript\">");
			this.Response.Output.WriteLine("    $(document).ready(function () {");
			// Handlers are bound on document so they also work for markup written after the
			// script. The widget id includes TabControlID, so several copies of the widget on one
			// page toggle independently.
			this.Response.Output.WriteLine("        $(document).on('click', '#compouoverviewwidget" + TabControlID + " .ouexpander', function () {");
			// Any value other than '0', including a missing attribute, counts as collapsed, so the
			// first click always expands.
			this.Response.Output.WriteLine("            if ($(this).attr('data-collapsed') != '0') {");
			this.Response.Output.WriteLine("                $(this).attr('data-collapsed', '0');");
			this.Response.Output.WriteLine("                $(this).parent().find('> div').show();");
			this.Response.Output.WriteLine("                $(this).attr('src', '" + GARTATRO.General.PathPrefix() + "images/collapse.gif');");
			this.Response.Output.WriteLine("            }");
			this.Response.Output.WriteLine("            else {");
			this.Response.Output.WriteLine("                $(this).attr('data-collapsed', '1');");
			this.Response.Output.WriteLine("                $(this).parent().find('> div').hide();");
			this.Response.Output.WriteLine("                $(this).attr('src', '" + GARTATRO.General.PathPrefix() + "images/expand.gif');");
			this.Response.Output.WriteLine("            }");
			this.Response.Output.WriteLine("        });");
			this.Response.Output.WriteLine();
			// Handles the expand image in a domain's first cell, toggling the divs in that row's
			// second cell and storing the state on the image's parent cell.
			this.Response.Output.WriteLine("        $(document).on('click', '#compouoverviewwidget" + TabControlID + " tr td:nth-child(1) img:first-child', function () {");
			this.Response.Output.WriteLine("            if ($(this).parent().attr('data-collapsed') != '0') {");
			this.Response.Output.WriteLine("                $(this).parent().attr('data-collapsed', '0');");
			this.Response.Output.WriteLine("                $(this).attr('src', '" + GARTATRO.General.PathPrefix() + "images/collapse.gif');");
			this.Response.Output.WriteLine("                $(this).parent().parent().find('td:nth-child(2) > div').show();");
			this.Response.Output.WriteLine("            }");
			this.Response.Output.WriteLine("            else {");
			this.Response.Output.WriteLine("                $(this).parent().attr('data-collapsed', '1');");
			this.Response.Output.WriteLine("                $(this).attr('src', '" + GARTATRO.General.PathPrefix() + "images/expand.gif');");
			this.Response.Output.WriteLine("                $(this).parent().parent().find('td:nth-child(2) > div').hide();");
			this.Response.Output.WriteLine("            }");
			this.Response.Output.WriteLine("        });");
			this.Response.Output.WriteLine();
			this.Response.Output.WriteLine("        $(document).on('click', '#compouoverviewshow" + TabControlID + "', function (e) {");
			this.Response.Output.WriteLine("            e.preventDefault();");
			// The link's own text is the toggle state. "Show all" expands every collapsed expander
			// by simulating a click and hides the .aistats blocks. The other branch collapses the
			// expanded ones and shows .aistats again.
			this.Response.Output.WriteLine("            if ($(this).html() == 'Show all') {");
			this.Response.Output.WriteLine("                $('#compouoverviewwidget" + TabControlID + " .ouexpander').each(function () {");
			this.Response.Output.WriteLine("                    if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');");
			this.Response.Output.WriteLine("                });");
			this.Response.Output.WriteLine("                $('#compouoverviewwidget" + TabControlID + "').find('td:nth-child(2) .aistats').hide();");
			this.Response.Output.WriteLine("                $(this).html('Show less');");
			this.Response.Output.WriteLine("            }");
			this.Response.Output.WriteLine("            else {");
			this.Response.Output.WriteLine("                $('#compouoverviewwidget" + TabControlID + " .ouexpander').each(function () {");
			this.Response.Output.WriteLine("                    if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');");
			this.Response.Output.WriteLine("                });");
			this.Response.Output.WriteLine("                $('#compouoverviewwidget" + TabControlID + "').find('td:nth-child(2) .aistats').show();");
			this.Response.Output.WriteLine("                $(this).html('Show all');");
			this.Response.Output.WriteLine("            }");
			this.Response.Output.WriteLine("        });");
			this.Response.Output.WriteLine("    });");
			this.Response.Output.WriteLine("</script>");
			this.Response.Output.WriteLine();
			this.Response.Output.WriteLine("<a href=\"javascript:void(0);\" id=\"compouoverviewshow" + TabControlID + "\" style=\"float: right; margin-right: 5px;\">Show all</a>");
			this.Response.Output.WriteLine("    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"compouoverviewwidget" + TabControlID + "\" style=\"margin-top: 5px;\">");
			this.Response.Output.WriteLine("        ");
			
			foreach (DataRow dom in domains.Rows)
			{
				ous.Reset();
				// Each domain gets its own OU table, which replaces the previous one.
				ous = DB.ExecuteObject("web50GetOUsbydomain", true, DB.NewDBParameter("@domain", dom["domain"].ToString()));
				this.Response.Output.WriteLine("        <tr>");
				this.Response.Output.WriteLine("            <td width=\"30\" align=\"left\" valign=\"top\">");
				this.Response.Output.WriteLine("                ");
				// Only domains with OUs get the expand image that the second click handler
				// targets. The others get a blank spacer to keep the icons aligned.
				if (ous.Rows.Count > 0)
				{
					this.Response.Output.WriteLine("                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"" + GARTATRO.General.PathPrefix() + "images/expand.gif\" align=\"top\"> ");
					this.Response.Output.WriteLine("                ");
				}
				else
				{
					this.Response.Output.WriteLine("                    <span style=\"margin-left: 6px;\">&nbsp;</span>");
					this.Response.Output.WriteLine("                ");
				}
				this.Response.Output.WriteLine("                <img src=\"" + GARTATRO.General.PathPrefix() + "images/domain.gif\" width=\"16\" height=\"16\" />");
				this.Response.Output.WriteLine("            </td>");
				this.Response.Output.WriteLine("            <td align=\"left\" valign=\"top\">");
				// The domain name is URL-encoded into both the title and the @domain parameter of
				// the report link.
				this.Response.Output.WriteLine("                <span class=\"bigt\"><a href=\"" + GARTATRO.General.PathPrefix() + "Report/report.aspx?det=Web50getdomain&amp;title=Domain " + HttpUtility.UrlEncode(dom["domain"].ToString()) + "&amp;@domain=" + HttpUtility.UrlEncode(dom["domain"].ToString()) + "\">");
				this.Response.Output.WriteLine("                                       ");
				// An empty domain name is shown as "Blank domain" so the link still has visible
				// text.
				if (dom["domain"].ToString() == "")
				{
					this.Response.Output.WriteLine("                                           Blank domain");
					this.Response.Output.WriteLine("                                       ");
				}
				else
				{
					this.Response.Output.WriteLine("                                       " + HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(dom["domain"])));
					this.Response.Output.WriteLine("                                       ");
				}
				this.Response.Output.WriteLine("                                   </a><span class=\"lg\">(" + HttpUtility.HtmlEncode(dom["Total"]) + ")</span></span><br />");
				this.Response.Output.WriteLine("                ");
				if (ous.Rows.Count > 0)
				{
					// The root node stands for the domain and is named from the first OU row.
					// Every path from this domain's rows is grafted under it.
					parentou = new OU();
					parentou.Displayname = ous.Rows[0]["domain"].ToString();
					foreach (DataRow myrow in ous.Rows)
					{
						// Rows with an empty ou value add nothing to the tree.
						if (myrow["ou"].ToString() != "")
						{
							// Each path starts at the root, so the first segment added has level 1
							// and each deeper segment is one higher.
							int level = 1;
							currentou = parentou;
							try
							{
								// Only the part of the path before "DC=" is split into nodes. If
								// that extraction throws, the whereclause is empty and the row
								// adds nothing.
								whereclause = Strings.Mid(myrow["ou"].ToString(), 0, Strings.InStr(myrow["ou"].ToString(), "DC=") - 1);
							}
							catch
							{
								whereclause = "";
							}
							// Segments are taken from the right end of the remaining text, at
							// whichever of "CN=" or "OU=" occurs last. Each segment becomes a
							// child of the node from the previous step, so the segment nearest
							// "DC=" sits at the top.
							while (whereclause != "")
							{
								int vbpos = Strings.InStrRev(whereclause, "CN=");
								int vbpos2 = Strings.InStrRev(whereclause, "OU=");
								int pos = 0;
								if (vbpos > vbpos2)
								{
									pos = vbpos;
								}
								else
								{
									pos = vbpos2;
								}
								ou = new OU();
								// This branch stores the row's total and full path on the node and
								// ends the loop. The other branch only adds a node and trims the
								// text back to before the chosen marker.
								if (vbpos + vbpos2 == -1)
								{
									ou.Displayname = Strings.Mid(whereclause, pos + 3);
									ou.Total = myrow["total"].ToString();
									ou.Fullpath = myrow["ou"].ToString();
									ou.Level = level;
									ou.Domain = myrow["domain"].ToString();
									try
									{
										// If Add throws, as when an equal node already exists, the
										// existing child is reused. That way rows sharing a prefix
										// share nodes. Here the reused node also takes this row's
										// total and path.
										currentou.Children.Add(ou, ou);
										currentou = ou;
									}
									catch (Exception ex)
									{
										currentou = (OU)currentou.Children[ou];
										currentou.Total = myrow["total"].ToString();
										currentou.Fullpath = myrow["ou"].ToString();
									}
									whereclause = "";
								}
								else
								{
									ou.Displayname = Strings.Mid(whereclause, pos + 3);
									ou.Level = level;
									ou.Domain = myrow["domain"].ToString();
									try
									{
										currentou.Children.Add(ou, ou);
										currentou = ou;
									}
									catch (Exception ex)
									{
										currentou = (OU)currentou.Children[ou];
									}
									whereclause = Strings.Left(whereclause, pos - 1);
								}
								level++;
							}
						}
					}
				}
				// GenerateComputerOU appends the tree's markup to genom through the ref parameter.
				if (!(parentou == null))
				{
					genom = "";
					GARTATRO.General.GenerateComputerOU(parentou, ref genom);
					// Only the last occurrence of the ar1.gif image in the generated markup is
					// switched to ar3.gif. The text before it is kept unchanged and re-joined. If
					// the image is absent, the markup is written as generated.
					int vbpos = Strings.InStrRev(genom, "images/ar1.gif");
					if (vbpos != -1)
					{
						String s1 = Strings.Mid(genom, 0, vbpos);
						genom = Strings.Mid(genom, vbpos);
						genom = s1 + Strings.ReplaceFirst(genom, "images/ar1.gif", "images/ar3.gif");
					}
					Response.Write(genom);
				}
				// Clearing parentou stops a following domain that has no OUs from printing this
				// domain's tree again.
				parentou = null;
				genom = "";
				this.Response.Output.WriteLine("                <br />");
				this.Response.Output.WriteLine("            </td>");
				this.Response.Output.WriteLine("            ");
			}
			this.Response.Output.WriteLine("        </tr>");
			this.Response.Output.WriteLine("            </table>");
			this.Response.Output.WriteLine("</div>");
			ous = null;
		}
}
