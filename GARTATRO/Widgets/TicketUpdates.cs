/*
 * Backs a ticket-changes widget whose state holds a report choice and a count limit. Load either
 * saves the posted ticketschangerep value and the topchanges text as XML state or reloads the
 * stored state. Either way, Action then pushes that state back into the picker, the text box and
 * the heading.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO.Widgets;
using GARTATRO;
using System.Web;
using GARTATRO.Models;
using System.Net.Mail;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Xml.Linq;
using Rebex.Net;
using System.Web.Script.Serialization;

namespace GARTATRO.Widgets
{
    public class TicketUpdates
    {

        public TicketUpdates()
        {


        }


        public static void Load(object sender, EventArgs e, ref System.Web.UI.HtmlControls.HtmlForm WidgetForm, ref System.String title, ref System.Web.UI.WebControls.DropDownList ticketschangerep, ref System.Web.UI.WebControls.TextBox topchanges)
        {
            // The current HTTP handler must be a BaseControl, or this cast throws.
            BaseControl ctrl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = ctrl.FormAction;
            if (ctrl.IsSaveState())
            {

                ctrl.State = new XElement("state", "");
                ctrl.State.Add(new XElement("report", HttpContext.Current.Request["ticketschangerep"]));
                int topchange = 15;
                // int.TryParse assigns its out argument even when parsing fails, so non-numeric
                // text stores 0 rather than 15.
                int.TryParse(topchanges.Text, out topchange);
                ctrl.State.Add(new XElement("top", topchange));
                /** Save it to the DB */
                ctrl.SaveState();

                Action(ref title, ref ticketschangerep, ref topchanges);
            }
            else
            {
                /* LOad it form the DB */
                ctrl.LoadState();
                /* GEt all the values */
                Action(ref title, ref ticketschangerep, ref topchanges);
            }



        }


        /// <summary>
        /// PRIVATES
        /// </summary>


        private static void Action(ref String title, ref System.Web.UI.WebControls.DropDownList ticketschangerep, ref System.Web.UI.WebControls.TextBox topchanges)
        {

            BaseControl ctrl = (BaseControl)HttpContext.Current.CurrentHandler;
            // With no stored state, the defaults are report 1 and a limit of 15.
            if (ctrl.State == null)
            {

                ctrl.State = new XElement("state", "");
                ctrl.State.Add(new XElement("report", "1"));
                ctrl.State.Add(new XElement("top", "15"));

            }
            ticketschangerep.SelectedValue = ctrl.State.Element("report").Value;
            ticketschangerep.DataBind();

            // Report 2 gets the assigned-and-own heading and any other value gets the team
            // heading, both requested with Html translation encoding.
            title = ctrl.State.Element("report").Value == "2" ? Tr.Do("My assigned tickets & my tickets changes", Tr.TranslationEncoding.Html) : Tr.Do("My teams ticket changes", Tr.TranslationEncoding.Html);

            // Writes the stored limit back into the text box, so the next save posts it again.
            topchanges.Text = ctrl.State.Element("top").Value;


        }

    }
}
