/*
 * Holds one ticket's state for a polling response. It carries lists of recent notes, files and
 * schedules with their signators, edited-note flags, subscribers, CC counts and client data, plus
 * single values such as status, SLA, age and time worked. The constructor gives every property
 * except LastUpdate an empty collection, an empty string or a starting number, so a caller only
 * fills in what changed. GetJson then passes the whole object to JSONHelper.ToJSON.
 */
using System;
using System.Collections.Generic;

namespace GARTATRO.WS.Exclude
{
    class JsPollTicket
    {
        /// <summary>
        /// The constructor does not set this, so it stays DateTime.MinValue until a caller assigns
        /// it.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        public List<string[]> Lastnotes { get; set; } //lastnote,lastsignator

        public List<string[]> Lastfiles { get; set; } //lastfile,lastsignator

        public List<string[]> Lastschedules { get; set; } //lastschedule,lastsignator

        public List<string[]> DeletedAttachments { get; set; } //deletedfilename

        public int EditRestriction { get; set; } //editrestriction

        public int Status { get; set; } // status

        public string[] TicketData { get; set; } // dates

        public int AddingNotes { get; set; } //addingnotes

        public string NoteUsers { get; set; } //noteusers

        public string EditingUsers { get; set; } //editingusers

        public List<string[]> EditedNotes { get; set; } //editednote array[0]=noteid, array[1]=resolved, array[2]=private, array[3]=print none, array[4]=print notes, array[5]=print full

        public string UpdateText { get; set; } //updated lastupdate text

        public string SLA { get; set; } //updated sla code

        public string Age { get; set; } //updated age

        public List<string[]> Subscribers { get; set; } //subscribers array[0]=subid,array[1]=replacewordsinsubtype,array[2]=email,array[1]=subemail1,array[2]=subemail2,array[3]=leftbefore,array[4]=rightbefore ect

        public string Flag { get; set; } //updated flag

        public List<int> Unsentnotes { get; set; } //noteids

        public List<string> Customfields { get; set; } //customdatafield

        public int Ispersonal { get; set; }

        public bool Redirect { get; set; }

        public string Subject { get; set; }

        public string Description { get; set; }

        public int TimeWorked { get; set; }

        public List<string> NotesTimeWorked { get; set; }

        public string TimeWorkedOn { get; set; }

        public string DescriptionEdit { get; set; }

        public bool AddCCClient { get; set; }

        public string AgentImg { get; set; }

        public List<string[]> CCusers { get; set; } //array[0]=notesid,array[1]=count

        public List<string> OutsideNotes { get; set; }

        public string[] ClientData { get; set; } //array[0]=fullname,array[1]=email

        public int HistoryCount { get; set; }

        public JsPollTicket()
        {
            // Lists start empty rather than null, so callers can Add to them straight away without
            // a null check.
            Lastnotes = new List<string[]>();
            Lastfiles = new List<string[]>();
            Lastschedules = new List<string[]>();
            DeletedAttachments = new List<string[]>();
            // These are zero-length arrays, so code that reads a slot such as TicketData[0] or
            // ClientData[1] must check Length first.
            TicketData = new string[0];
            EditRestriction = 0;
            // Status starts at 1, not 0 like the other numeric fields, so an untouched ticket
            // still reports a status of 1.
            Status = 1;
            AddingNotes = 0;
            NoteUsers = "";
            EditingUsers = "";
            EditedNotes = new List<string[]>();
            UpdateText = "";
            SLA = "";
            Age = "";
            Subscribers = new List<string[]>();
            Flag = "";
            Unsentnotes = new List<int>();
            Customfields = new List<string>();
            Ispersonal = 0;
            Redirect = false;
            Subject = "";
            Description = "";
            TimeWorked = 0;
            NotesTimeWorked = new List<string>();
            TimeWorkedOn = "";
            DescriptionEdit = "";
            AddCCClient = false;
            AgentImg = "";
            CCusers = new List<string[]>();
            OutsideNotes = new List<string>();
            ClientData = new string[0];
            // HistoryCount also starts at 1 instead of 0.
            HistoryCount = 1;
        }

        /// <summary>
        /// Uses JSONHelper.ToJSON, while JsReturnObject.GetJson calls Newtonsoft.Json.JsonConvert
        /// directly.
        /// </summary>
        public string GetJson()
        {
            return JSONHelper.ToJSON(this);
        }

		
    }
}
