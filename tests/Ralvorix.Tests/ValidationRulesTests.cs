using Jint;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The checks that the forms name in their fields' classes (jQuery Validate's class rules), defined by the site's
    /// js/Validate-additional-methods-v6.js, which the main master and the first-run page link after jQuery Validate.</summary>
    [Collection("site")]
    public class ValidationRulesTests
    {
        readonly Site site;
        public ValidationRulesTests(Site site) { this.site = site; }

        // jQuery Validate as the script meets it: addMethod keeps each rule; a rule is called on a field (its value, its form's fields by class)
        const string Validator = @"
            var rules = {}, $ = { trim: function (s) { return String(s).trim(); }, validator: { methods: {}, addMethod: function (name, rule) { rules[name] = rule; } } };
            function check(rule, value, others) {
                var form = { querySelector: function (selector) { var field = (others || {})[selector.slice(1)]; return field == null ? null : { value: field }; } };
                return rules[rule].call({ optional: function (element) { return element.value === ''; } }, value, { value: value, form: form });
            }";

        [Fact]
        public void AnAdDomainsDnsNameAndADomainExclusionAreChecked()
        {
            var browser = site.Admin();
            Assert.Contains("class=\"required dns\"", site.Html(browser, "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=actaddscanningtarget&Servername=localhost&Type=windows"));
            Assert.Contains("id=\"domainName\" name=\"domainName\" class=\"required netbios\"", site.Html(browser, "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=acteditexclusion&Servername=localhost"));

            var js = new Engine();
            js.Execute(Validator);
            js.Execute(site.Html(browser, "/js/Validate-additional-methods-v6.js"));
            bool Check(string call) => js.Evaluate("check(" + call + ")").AsBoolean();
            Assert.True(Check("'dns', 'corp.example.com'"));
            Assert.True(Check("'dns', 'lab-1.corp'"));
            Assert.False(Check("'dns', 'corp;example.com'"));
            Assert.False(Check("'dns', 'lab<b>.example.com'"));
            Assert.False(Check("'dns', '-corp.example.com'"));
            Assert.False(Check("'dns', 'corp..example.com'"));
            Assert.False(Check("'netbios', 'LAB=DOM'"));
        }

        [Fact]
        public void TheChecksThatFormsNameRefuseWhatTheirNamesSay()
        {
            var browser = site.Admin();
            Assert.Contains("class=\"required ipv4 startip\"", site.Html(browser, "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=actaddscanningtarget&Servername=localhost&Type=windows"));
            Assert.Contains("class=\"stylish required netbios netbiosvalid\"", site.Html(browser, "/Scanning/ScanningMethods/ScanningServerActions.aspx?action=AddPreferredDomainController&Servername=localhost"));
            Assert.Contains("class=\"required email nospecialsigns\"", site.Html(browser, "/helpdesk/HelpdeskActions.aspx?action=addclient"));
            // the wizard checks its form before its Next posts it, as the configuration dialogs' popEditForm does
            Assert.Contains("if (!$(\"#frmwizard\").valid()) return;", site.Html(browser, "/js/FirstRun.js.aspx"));

            var js = new Engine();
            js.Execute(Validator);
            js.Execute(site.Html(browser, "/js/Validate-additional-methods-v6.js"));
            bool Check(string call) => js.Evaluate("check(" + call + ")").AsBoolean();

            Assert.True(Check("'ipv4', '10.20.0.50'"));
            Assert.True(Check("'ipv4', ''")); // the wizard's range may stay empty (its fields are not required)
            Assert.False(Check("'ipv4', '10.20.0.300'"));
            Assert.False(Check("'ipv4', '10.20.0'"));
            // an IP range's end below its start is refused, on either field; compared as addresses (.9 is below .10)
            Assert.False(Check("'endip', '10.20.0.10', { startip: '10.20.0.50' }"));
            Assert.False(Check("'startip', '10.20.0.50', { endip: '10.20.0.10' }"));
            Assert.True(Check("'endip', '10.20.0.10', { startip: '10.20.0.9' }"));
            Assert.True(Check("'startip', '10.20.0.9', { endip: '10.20.0.10' }"));

            Assert.True(Check("'nospecialsigns', \"CORP\\\\scan O'Brien & Co\""));
            Assert.False(Check("'nospecialsigns', '<b>Kim</b>'"));
            Assert.True(Check("'netbios', 'CORP\\\\PC1'")); // a credential mapping's Domain\Computername
            Assert.False(Check("'netbios', 'PC:1'"));
            Assert.True(Check("'netbiosvalid', 'CORP'"));
            Assert.False(Check("'netbiosvalid', 'corp.example.com'"));
            Assert.False(Check("'netbiosvalid', 'CORPORATIONDOMAIN'"));
            Assert.True(Check("'tempCurrency', '1,250.50'"));
            Assert.False(Check("'tempCurrency', '-5'"));
            Assert.False(Check("'tempCurrency', '$120'"));
        }
    }
}
