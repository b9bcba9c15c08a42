/*
 * Pairs a Team with a CanEditEvent flag through unchecked get/set properties, and renders both as
 * a labelled multi-line block for debug output.
 */
using System.Linq;
using System.Text;
using GARTATRO.Enums;


namespace GARTATRO.Models{
	public class EventTeam {

		private Team _team;
		private bool _canEditEvent;
		
		public EventTeam(Team team, bool canEditEvent) {
			this.Team = team;
			CanEditEvent = canEditEvent;
		}
	
		public Team Team { get => _team; set => _team = value; }
		public bool CanEditEvent { get => _canEditEvent; set => _canEditEvent = value; }
		
		public override string ToString() {
            // Concatenation uses Team's own ToString; a null Team prints as empty.
            StringBuilder sb = new StringBuilder("*** EventTeam ***   \n");
            sb.Append("Agent :\n " + Team + "\n");
            sb.Append("CanEditEvent : " + CanEditEvent + "\n");
            sb.Append("******   \n");
            return sb.ToString();
        }
	}
}
