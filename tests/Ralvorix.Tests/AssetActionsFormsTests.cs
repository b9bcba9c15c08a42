using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The assets list's action dialogs at ~/AssetActions.aspx (the page class AssetActions, its save
    /// GARTATRO.WS.AssetActions), on the running site: the forms carry the fields their save reads.</summary>
    [Collection("site")]
    public class AssetActionsFormsTests
    {
        readonly Site site;
        public AssetActionsFormsTests(Site site) { this.site = site; }

        [Fact]
        public void AddToGroupsFormPutsTheSelectedAssetsInTheGroup()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Builtin, Dynamic) VALUES ('Lab machines', 0, 0)");
            long group = System.Convert.ToInt64(site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Lab machines'"));
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID, Domain) VALUES ('LAB-PC1', 'LAB-PC1', 16, -1, 'TESTDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'LAB-PC1'"));

            string form = site.Html(browser, "/AssetActions.aspx?action=addtogroup");
            Assert.Contains("<select class=\"required\" name=\"AddToGroupSelect\"", form);
            Assert.Contains("<option value=\"" + group + "\" title=\"Lab machines\">", form);
            site.PostBack(browser, "/AssetActions.aspx?action=addtogroup", form, new Dictionary<string, string>
            {
                ["AddToGroupSelect"] = group.ToString(), ["AddToGroup"] = "{\"" + id + "\":\"\"}"
            });
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetID = " + id + " AND AssetGroupID = " + group));

            Assert.Contains("name=\"typeselect\"", site.Html(browser, "/AssetActions.aspx?action=qrcodes"));
            Assert.Contains("<select name=\"fieldselect\"", site.Html(browser, "/AssetActions.aspx?action=assetfieldschange"));
            Assert.Contains("name=\"assetOrUserData\"", site.Html(browser, "/AssetActions.aspx?action=addrelation"));
        }

        [Fact]
        public void MassEditStoresTheFirstNineCustomFieldsAndTheListShowsARefusal()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID, Domain) VALUES ('MASS-PC1', 'MASS-PC1', -1, -1, 'TESTDOM'), ('MASS-PC2', 'MASS-PC2', -1, -1, 'TESTDOM')");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, 1 FROM tblAssets WHERE AssetUnique LIKE 'MASS-PC%'");
            string ids = "{\"" + site.Scalar("SELECT group_concat(AssetID, '\":\"\",\"') FROM tblAssets WHERE AssetUnique LIKE 'MASS-PC%'") + "\":\"\"}";
            // the form offers a custom field by its tsysCustomNames name, which the save turns into its column (Substring(6, 2): Custom03 is Custom3)
            string form = site.Html(browser, "/AssetActions.aspx?action=assetfieldschange");
            Assert.Contains("value=\"Custom03\"", form);
            string answer = site.PostBack(browser, "/AssetActions.aspx?action=assetfieldschange", form, new Dictionary<string, string>
                { ["fieldselect"] = "Custom03", ["xxCustom03"] = "Mass lab", ["ChangeField(s)"] = ids }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM tblAssetCustom WHERE Custom3 = 'Mass lab'"));
            // the list shows an error answer, and "Mass change completed." only after a save
            Assert.Contains("var r = JSON.parse(data);\r\n        if (r.Error) { CustomAlert(r.Emsg, 'Mass Edit Assets', 'warning'); return; }", site.Html(browser, "/Assets.aspx"));
        }

        [Fact]
        public void AddRelationsShowsTheServersRefusalAndSaysDoneOnlyOnOk()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID, Domain) VALUES ('REFUSE-PC1', 'REFUSE-PC1', -1, -1, 'TESTDOM')");
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID, Domain) VALUES ('Refuse room', 'Refuse room', 66, -1, '')");
            long pc = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'REFUSE-PC1'"));
            long room = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'Refuse room'"));
            // the save answers "ok", else its refusal: a location selected, or the picked asset (here the PC) among the selected ones; nothing is stored
            string form = site.Html(browser, "/AssetActions.aspx?action=addrelation");
            foreach (var refused in new[] { new[] { "{\"" + room + "\":\"\"}", "Locations can't have relations." },
                new[] { "{\"" + pc + "\":\"\"}", "Could not complete the action: the selected parent asset was found in the group of selected assets." } })
                Assert.Equal(refused[1], site.PostBack(browser, "/AssetActions.aspx?action=addrelation", form, new Dictionary<string, string>
                {
                    ["typeSelect"] = "1", ["startdate"] = "12/01/2026", ["comments"] = "", ["assetOrUser"] = "1", ["assetOrUserData"] = pc.ToString(), ["AddRelation(s)"] = refused[0]
                }).Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetRelations WHERE ParentAssetID = " + pc));
            // the list's script shows that answer as its other actions show theirs, and "done" only on "ok"
            Assert.Contains("function (data) {\r\n            if (action == 'addrelation' && data != 'ok') CustomAlert(data, link.text(), 'warning');\r\n            else getReport(link.text() + ' done.');",
                site.Html(browser, "/Assets.aspx"));
        }

        [Fact]
        public void PickersListTheirRowsAndAnswerTheChosenOne()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID, Domain) VALUES ('PICK-PC1', 'PICK-PC1', -1, -1, 'PICKDOM')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'PICK-PC1'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 2)");
            site.Execute("INSERT INTO tblADusers (username, userdomain, name, displayname) VALUES ('pickme', 'pickdom', 'Pick Me', 'Pick Me')");

            string assets = site.Html(browser, "/AssetActions.aspx?action=selectasset&append=1&type=relation");
            Assert.Contains("var url = '/AssetActions.aspx?action=getassets&type=relation&top=5000&page=1&orderby=2&dir=asc';", assets);
            Assert.Equal(9, System.Text.RegularExpressions.Regex.Matches(assets, "class=\"filtercol\"").Count);
            // the state filter's "All" (s3 empty) lists a non-active asset too
            Assert.Contains("[\"" + id + "\",\"windows16.png\",\"PICK-PC1\",\"PICKDOM\"", site.Html(browser,
                "/AssetActions.aspx?action=getassets&type=relation&top=5000&page=1&orderby=2&dir=asc&s0=PICK&s1=&s2=&s3=&s4=&s5=&s6=&s7=&s8="));
            Assert.Equal("[\"" + id + "\",\"PICK-PC1\",\"windows16.png\"]", site.PostBack(browser, "/AssetActions.aspx?action=selectasset&append=1&type=relation",
                assets, new Dictionary<string, string> { ["addingassets"] = id.ToString() }).Content.ReadAsStringAsync().Result);

            string users = site.Html(browser, "/AssetActions.aspx?action=selectuser&append=1");
            Assert.Contains("<option value=\"pickdom\">pickdom</option>", users);
            Assert.Contains("<select name=\"userSelect\" id=\"userSelect\"", users);
            Assert.Contains("[\"pickme\",\"Pick Me\",\"pickdom\",\"Pick Me\"]", site.Html(browser, "/AssetActions.aspx?action=showusers&username=pick&page=1&display=25&dom=pickdom&type="));
            Assert.Equal("[\"pickme\",\"Pick Me\",\"pickdom\"]", site.PostBack(browser, "/AssetActions.aspx?action=selectuser&append=1",
                users, new Dictionary<string, string> { ["userSelect"] = "pickme|||pickdom|||||" }).Content.ReadAsStringAsync().Result);
        }
    }
}
