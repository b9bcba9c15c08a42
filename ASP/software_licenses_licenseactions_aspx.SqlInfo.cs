/*
 * Renders an HTML table for editing the license settings of the first row of Dtresults, writing
 * markup directly to the writer. The row's LicenseType string decides which rows get the
 * "disabled" class and which inputs get the disabled attribute. It also picks the labels shown
 * beside the term count and price-per-term fields. Licensetypes supplies the options of the type
 * dropdown, with the product's current type preselected, and the price fields show the shared
 * currentsymbol after the input.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

namespace ASP
{
    public partial class software_licenses_licenseactions_aspx : global::configuration_LicenseTracking_LicenseActions, IHttpHandler
    {
        /// <summary>
        /// Expects Dtresults to hold at least one row; if the table is empty, indexing Rows[0]
        /// throws before any markup is written.
        /// </summary>
        private void __RenderForm6(HtmlTextWriter writer, Control parameterContainer)
        {
            DataRow product = Dtresults.Rows[0];
            // All later branching compares this string with ordinal equality, so a type stored as,
            // say, " 4" matches no case and falls to every default branch.
            string licenseType = product["LicenseType"].ToString();

            writer.Write("\r\n        <table>\r\n            <thead>\r\n                <tr>\r\n                    <th></th>\r\n                    <th></th>\r\n                  \r\n                </tr>\r\n\r\n            </thead>\r\n            <tbody>\r\n                <tr ");
            // Price per server is editable only for types "4" and "1"; for type "2" the row gets
            // class "disabled" and the input gets the disabled attribute. The two checks repeat
            // the same condition, so changing one without the other leaves the row style and input
            // state out of step.
            if (licenseType != "4" && licenseType != "1")
            {
                writer.Write("class=\"disabled\"");
            }
            writer.Write(">\r\n                    <td width=\"120\">Price / Server</td>\r\n                    <td><input type=\"text\" id=\"PriceperlicenseSQL\" class=\"required tempCurrency stylish\" name=\"PriceperlicenseSQL\" style=\"width:100px\"  value=\"");
            // The stored price is passed with currentsymbol to FormatCurrency, and the symbol
            // itself is written HTML-encoded after the input.
            writer.Write(FormatCurrency(product["PricePerServer"].ToString(), currentsymbol));
            writer.Write("\" ");
            if (licenseType != "4" && licenseType != "1")
            {
                writer.Write("disabled=\"disabled\"");
            }
            writer.Write("/> ");
            writer.Write(HttpUtility.HtmlEncode(currentsymbol));
            writer.Write("</td>\r\n                </tr>\r\n                <tr>\r\n                    <td>License type: </td>\r\n                    <td>\r\n                        <select id=\"LicenseTypeSQL\" name=\"LicenseTypeSQL\">\r\n                        ");

            // License type options, the product's own type preselected
            foreach (DataRow typeRow in Licensetypes.Rows)
            {
                writer.Write("\r\n                            <option class=\"typeOption\" value=\"");
                // The option value is URL-encoded and then HTML-encoded, while the selection check
                // below compares the raw column text.
                writer.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(typeRow["LicenseType"].ToString())));
                writer.Write("\" \r\n                                ");
                // Every option whose raw type equals the product's type is marked selected, so
                // duplicate type rows would all carry the attribute.
                if (licenseType == typeRow["LicenseType"].ToString())
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">\r\n                                ");
                writer.Write(HttpUtility.HtmlEncode(typeRow["LicenseTypeName"]));
                writer.Write("</option>\r\n                        ");
            }

            writer.Write("\r\n</select></td>\r\n</tr>\r\n<tr>\r\n<td>License type comments: </td>\r\n<td><textarea name=\"LicenseTypeComments\" cols=\"30\" class=\"stylish\" rows=\"2\" id=\"LicenseTypeCommentsSQL\" style=\"width:320px\">");
            writer.Write(HttpUtility.HtmlEncode(product["LicenseTypeComments"]));
            writer.Write("</textarea></td>\r\n               \r\n                </tr>\r\n                <tr ");
            // The shared-CAL checkbox is enabled only for type "4".
            if (licenseType != "4")
            {
                writer.Write("class=\"disabled\"");
            }
            writer.Write(">\r\n                    <td>Servers share CALs: </td>\r\n                    <td><input type=\"checkbox\" id=\"SharedCALs\" name=\"SharedCALs\" ");
            // bool.Parse accepts only "True" or "False", ignoring case; a DBNull column becomes an
            // empty string and throws FormatException, which stops rendering.
            bool sharedCal = bool.Parse(product["SharedCAL"].ToString());
            if (sharedCal)
            {
                writer.Write(" checked=\"checked\" ");
            }
            if (licenseType != "4")
            {
                writer.Write("disabled=\"disabled\"");
            }
            writer.Write("/></td>\r\n                </tr>\r\n                <tr ");
            // The term count is disabled for types "1" and "5", and the same condition is checked
            // again on the input below.
            if (licenseType == "1" || licenseType == "5")
            {
                writer.Write("class=\"disabled\"");
            }
            writer.Write(">\r\n                    <td width=\"120\" id=\"lblNrOfTerms\">\r\n                        ");

            // Label of the number of terms depends on the license type
            switch (licenseType)
            {
                case "2":
                    writer.Write("Processors per server:");
                    break;
                case "3":
                    writer.Write("Cores per server:");
                    break;
                case "4":
                    writer.Write(sharedCal ? "# CALs:" : "CALs per server:");
                    break;
                case "5":
                    writer.Write("# Months:");
                    break;
                default:
                    writer.Write("# Developers:");
                    break;
            }

            writer.Write("\r\n                    </td>\r\n                  <td><input type=\"text\" id=\"NrOfTerms\" class=\"required number stylish\" name=\"NrOfTerms\" style=\"width:60px\"  value=\"");
            writer.Write(product["NrOfTerms"]);
            writer.Write("\" ");
            if (licenseType == "1" || licenseType == "5")
            {
                writer.Write("disabled=\"disabled\"");
            }
            writer.Write("/></td>\r\n             \r\n                </tr>\r\n                <tr ");
            // Price per term is disabled only for type "1".
            if (licenseType == "1")
            {
                writer.Write("class=\"disabled\"");
            }
            writer.Write(">\r\n                    <td width=\"120\" id=\"lblPricePerTerm\">\r\n                        Price / ");

            // Unit of the price per term depends on the license type
            switch (licenseType)
            {
                case "2":
                    writer.Write("Processor");
                    break;
                case "3":
                    writer.Write("Core");
                    break;
                case "4":
                    writer.Write("CAL");
                    break;
                case "5":
                    writer.Write("Month");
                    break;
                default:
                    writer.Write("Server");
                    break;
            }

            writer.Write(":\r\n                    </td>\r\n                  <td><input type=\"text\" id=\"PricePerTerm\" class=\"required tempCurrency stylish\" name=\"PricePerTerm\" style=\"width:100px\"  value=\"");
            writer.Write(FormatCurrency(product["PricePerTerm"].ToString(), currentsymbol));
            writer.Write("\" ");
            if (licenseType == "1")
            {
                writer.Write("disabled=\"disabled\"");
            }
            writer.Write("/> ");
            writer.Write(HttpUtility.HtmlEncode(currentsymbol));
            writer.Write("</td>\r\n             \r\n                </tr>\r\n                <tr ");
            // The expiration date is editable only for type "5", the only type whose term is
            // counted in months.
            if (licenseType != "5")
            {
                writer.Write("class=\"disabled\"");
            }
            writer.Write(">\r\n                    <td>License expiration: </td>\r\n                    <td><input class=\"datepicker required stylish\" type=\"text\" id=\"LicenseExpirationSQL\" value=\"");
            // If FormatDateTime throws, the value attribute is left empty and the rest of the form
            // still renders.
            try
            {
                writer.Write(GARTATRO.CF.LicenseActions.FormatDateTime(product["LicenseExpiration"].ToString()));
            }
            catch (Exception)
            {
            }
            writer.Write("\" name=\"LicenseExpirationSQL\" ");
            if (licenseType != "5")
            {
                writer.Write("disabled=\"disabled\"");
            }
            writer.Write("/></td>\r\n                \r\n                </tr>\r\n                <tr>\r\n                    <td>License contact: </td>\r\n                    <td><input type=\"text\" id=\"Text5\" class=\"stylish\" value=\"");
            // The contact, owner and comments fields are free text, so each value is HTML-encoded
            // before it is written into an attribute or a textarea.
            writer.Write(HttpUtility.HtmlEncode(product["LicenseContact"]));
            writer.Write("\" name=\"LicenseContact\" /></td>\r\n               \r\n                </tr>           \r\n                <tr>\r\n                    <td>License owner: </td>\r\n                    <td><input type=\"text\" id=\"Text6\" class=\"stylish\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(product["LicenseOwner"]));
            writer.Write("\" name=\"LicenseOwner\" /></td>\r\n            \r\n                </tr>\r\n                <tr>\r\n                  <td>Comments: </td>\r\n                  <td><textarea name=\"Comments\" cols=\"30\" class=\"stylish\" rows=\"4\" id=\"Textarea2\" style=\"width:320px\">");
            writer.Write(HttpUtility.HtmlEncode(product["Comments"]));
            writer.Write("</textarea></td>\r\n</tr>\r\n</tbody>\r\n</table>\r\n");
        }
    }
}
