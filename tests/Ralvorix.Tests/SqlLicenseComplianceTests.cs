using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The SQL Server licence compliance ~/Software/licenses/licensecalcsql.aspx (licensecalsSQL, the procedure
    /// Web1DcalculateNewSOFTlic through bvba_BvbaConnector): a licence's servers, the servers no licence covers.</summary>
    [Collection("site")]
    public class SqlLicenseComplianceTests
    {
        readonly Site site;
        public SqlLicenseComplianceTests(Site site) { this.site = site; }

        [Fact]
        public void ALicensedAndAnUnlicensedSqlServerAreTold()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('DBSRV-A', 'DBSRV-A', -1), ('DBSRV-B', 'DBSRV-B', -1)");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, 1 FROM tblAssets WHERE AssetName LIKE 'DBSRV-%'");
            site.Execute("INSERT INTO tblSqlServers (assetid, displayversion, skuname) SELECT AssetID, 'SQL Server 2017', 'Enterprise Edition' FROM tblAssets WHERE AssetName LIKE 'DBSRV-%'");
            site.Execute("INSERT INTO tblSqlLicenses (name, priceperserver) VALUES ('Enterprise pack', 1500)");
            long license = (long)site.Scalar("SELECT MAX(licenseid) FROM tblSqlLicenses");
            site.Execute("INSERT INTO tblSqlSubServers (assetname, licenseid, name) VALUES ('DBSRV-A', " + license + ", 'SQL Server 2017 Enterprise%')");

            string html = site.Html(browser, "/Software/licenses/licensecalcsql.aspx");
            Assert.Contains("<tr><td>" + license + "</td><td>Enterprise pack</td><td></td><td>1</td><td>1500</td></tr>", html);
            string missing = html.Substring(html.IndexOf("id=\"sqlmissing\""));
            Assert.Contains("<td>DBSRV-B</td><td>SQL Server 2017</td><td>Enterprise Edition</td>", missing);
            Assert.DoesNotContain("<td>DBSRV-A</td>", missing.Substring(0, missing.IndexOf("</table>")));
        }

        /// <summary>The page's Add new License opens LicenseActions' addsqllicense form (its name posted as selected); the licence's
        /// info tab lists the SQL licence types (tsysSqlLicenseTypes) and saves the type and price (a negative price refused); its
        /// orders tab's Add server order (addorder&amp;to=sql&amp;type=server) stores an order that the tab then lists.</summary>
        [Fact]
        public void AnSqlLicenceIsAddedPricedAndGetsAServerOrder()
        {
            var browser = site.Admin();
            const string actions = "/Software/licenses/LicenseActions.aspx?action=";
            Assert.Contains("<a href=\"/Software/licenses/LicenseActions.aspx?action=addsqllicense\" title=\"add License\" class=\"btn AddForm addlicenses\"",
                site.Html(browser, "/Software/licenses/licensecalcsql.aspx"));
            site.PostBack(browser, actions + "addsqllicense", site.Html(browser, actions + "addsqllicense"), new Dictionary<string, string> { ["selected"] = "Standard servers" });
            long id = (long)site.Scalar("SELECT licenseid FROM tblSqlLicenses WHERE name = 'Standard servers'");

            string info = site.Html(browser, actions + "getsqlinfo&id=" + id);
            Assert.Contains("<option class=\"typeOption\" value=\"4\"", info);
            var fields = new Dictionary<string, string> { ["LicenseTypeSQL"] = "4", ["PriceperlicenseSQL"] = "-700", ["NrOfTerms"] = "10", ["PricePerTerm"] = "150" };
            Assert.Contains("A license price can't be negative", site.PostBack(browser, actions + "getsqlinfo&id=" + id, info, fields).Content.ReadAsStringAsync().Result);
            fields["PriceperlicenseSQL"] = "700";
            Assert.Contains("\"Error\":false", site.PostBack(browser, actions + "getsqlinfo&id=" + id, info, fields).Content.ReadAsStringAsync().Result);
            Assert.Equal("4 700 10", site.Scalar("SELECT licensetype || ' ' || priceperserver || ' ' || nrofterms FROM tblSqlLicenses WHERE licenseid = " + id));

            string order = actions + "addorder&to=sql&type=server&id=" + id;
            var answer = site.PostBack(browser, order, site.Html(browser, order), new Dictionary<string, string> { ["Orderdate"] = "12/01/2026", ["Nrlicenses"] = "3", ["Priceperlicense"] = "700", ["Ordernumber"] = "PO-77" });
            Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
            Assert.Contains("<td axis=\"Ordernumber\">PO-77</td>", site.Html(browser, actions + "getsqlorders&id=" + id));
        }

        /// <summary>A licence's delete link (rel delsqllicense, the page's script adds it to each row) sends the row's LicenseID; the servers
        /// the licence covered are then listed among the SQL Servers without a licence.</summary>
        [Fact]
        public void AnSqlLicenceIsDeletedFromItsRowAndItsServerIsThenUnlicensed()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('DELSRV', 'DELSRV', -1)");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, 1 FROM tblAssets WHERE AssetName = 'DELSRV'");
            site.Execute("INSERT INTO tblSqlServers (assetid, displayversion, skuname) SELECT AssetID, 'SQL Server 2016', 'Express Edition' FROM tblAssets WHERE AssetName = 'DELSRV'");
            site.Execute("INSERT INTO tblSqlLicenses (name, priceperserver) VALUES ('Retired pack', 20)");
            long license = (long)site.Scalar("SELECT MAX(licenseid) FROM tblSqlLicenses");
            site.Execute("INSERT INTO tblSqlSubServers (assetname, licenseid, name) VALUES ('DELSRV', " + license + ", 'SQL Server 2016 Express%')");
            string html = site.Html(browser, "/Software/licenses/licensecalcsql.aspx");
            Assert.Contains("$(\"#sqllicenses tbody tr\").append(\"<td><a href='#' rel='delsqllicense' class='table-action-deletelink'>", html);
            Assert.Contains("$.get(\"LicenseActions.aspx\", { action: rel, LicenseID: row.children().first().text() }", html);
            Assert.DoesNotContain("<td>DELSRV</td>", html);

            site.Html(browser, "/Software/licenses/LicenseActions.aspx?action=delsqllicense&LicenseID=" + license);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblSqlLicenses WHERE licenseid = " + license));
            html = site.Html(browser, "/Software/licenses/licensecalcsql.aspx");
            Assert.DoesNotContain("<td>Retired pack</td>", html);
            Assert.Contains("<td>DELSRV</td><td>SQL Server 2016</td><td>Express Edition</td>", html.Substring(html.IndexOf("id=\"sqlmissing\"")));
        }

        /// <summary>A licence's Add server dialog (addsqlserver) lists getsqllicenseslist's uncovered SQL Servers; the checked one,
        /// posted as selected, is then covered: the compliance page counts it for the licence and no more among the missing.</summary>
        [Fact]
        public void AnSqlServerPickedInAddServerIsCovered()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('PICKSRV', 'PICKSRV', -1)");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, 1 FROM tblAssets WHERE AssetName = 'PICKSRV'");
            site.Execute("INSERT INTO tblSqlServers (assetid, displayversion, skuname) SELECT AssetID, 'SQL Server 2022', 'Web Edition' FROM tblAssets WHERE AssetName = 'PICKSRV'");
            site.Execute("INSERT INTO tblSqlLicenses (name, priceperserver) VALUES ('Web servers', 90)");
            long id = (long)site.Scalar("SELECT MAX(licenseid) FROM tblSqlLicenses");
            const string actions = "/Software/licenses/LicenseActions.aspx?action=";

            string add = site.Html(browser, actions + "addsqlserver&id=" + id);
            Assert.Contains("title=\"/Software/licenses/LicenseActions.aspx?action=getsqllicenseslist\"", add);
            Assert.Contains("\"Web Edition\",\"3\":\"PICKSRV\"", site.Html(browser, actions + "getsqllicenseslist&sEcho=1&iDisplayStart=0&iDisplayLength=100"));
            var answer = site.PostBack(browser, actions + "addsqlserver&id=" + id, add, new Dictionary<string, string> { ["selected"] = "[[\"SQL Server 2022\",\"Web Edition\",\"PICKSRV\"]]" });
            Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
            string html = site.Html(browser, "/Software/licenses/licensecalcsql.aspx");
            Assert.Contains("<td>Web servers</td><td></td><td>1</td><td>90</td>", html);
            Assert.DoesNotContain("<td>PICKSRV</td>", html);
        }
    }
}
