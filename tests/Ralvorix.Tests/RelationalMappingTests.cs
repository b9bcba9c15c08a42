using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The relation types configuration /configuration/RelationalMapping/Default.aspx (in ~/configuration/Config.master)
    /// and its actions RelationalMappingActions.aspx (GARTATRO.CF.RelationalMapping, CF.RelationalMappingActions), on the
    /// running site: the asset relation types of tsysAssetRelationTypes, adding one, removing one still in use.</summary>
    [Collection("site")]
    public class RelationalMappingTests
    {
        const string Page = "/configuration/RelationalMapping/Default.aspx";
        const string Actions = "/configuration/RelationalMapping/RelationalMappingActions.aspx";
        readonly Site site;
        public RelationalMappingTests(Site site) { this.site = site; }


        /// <summary>The checksum the add dialog sends beside the four fields (General.ValidChecksum checks it).</summary>

        [Fact]
        public void AdminSeesTheRelationTypesAndAddsOne()
        {
            var browser = site.Admin();
            site.Execute("DELETE FROM tsysAssetRelationTypes WHERE [name] = 'Powered by'");
            var page = site.Get(browser, Page);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<title>Relational Mapping | Configuration</title>", html);
            // a standard type is locked and has no delete link
            Assert.Matches("<tr  class=\"disabled\" id=\"2\">\\s*<td class=\"lock\"><img src=\"../../images/contains16.png\"/></td>", html);
            Assert.Contains("<td axis=\"RelationTypenameReverse\" class=\"lock\">Is part of</td>", html);

            string form = site.Get(browser, Actions + "?action=addrelationtype").Content.ReadAsStringAsync().Result;
            Assert.Contains("name=\"reversename\"", form);
            string answer = site.PostBack(browser, Actions + "?action=addrelationtype", form, new Dictionary<string, string>
            {
                ["name"] = "Powered by", ["reversename"] = "Powers", ["icon10"] = "power10.png", ["icon16"] = "power16.png",
                ["chksm"] = Site.Checksum("Powered byPowerspower10.pngpower16.png"),
            }).Content.ReadAsStringAsync().Result;
            Assert.StartsWith("{\"ErrorType\":\"\",\"Error\":false", answer);
            Assert.DoesNotContain("<form", answer);
            long id = (long)site.Scalar("SELECT relationtypeid FROM tsysAssetRelationTypes WHERE [name] = 'Powered by' AND reversename = 'Powers' AND standard = 0");
            Assert.True(id >= 200);

            html = site.Get(browser, Page).Content.ReadAsStringAsync().Result;
            Assert.Contains("<td axis=\"RelationTypename\" >Powered by</td>", html);
            Assert.Contains("RelationalMappingActions.aspx\" rel=\"removerelationtype\"", html);
        }

        [Fact]
        public void ATypeStillInUseIsNotRemoved()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysAssetRelationTypes (relationtypeid, [name], reversename, standard) VALUES (250, 'Cooled by', 'Cools', 0)");
            site.Execute("INSERT INTO tblAssetRelations (parentassetid, childassetid, [type]) VALUES (1, 2, 250)");
            string answer = site.Get(browser, Actions + "?action=removerelationtype&RelationType=250&relationtypename=Cooled+by").Content.ReadAsStringAsync().Result;
            Assert.Contains("There is still 1 asset using this relation type.", answer);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysAssetRelationTypes WHERE relationtypeid = 250"));

            site.Execute("DELETE FROM tblAssetRelations WHERE [type] = 250");
            answer = site.Get(browser, Actions + "?action=removerelationtype&RelationType=250&relationtypename=Cooled+by").Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysAssetRelationTypes WHERE relationtypeid = 250"));
        }
    }
}
