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
    }
}
