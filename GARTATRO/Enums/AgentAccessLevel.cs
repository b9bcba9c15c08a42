namespace GARTATRO.Enums {
    
    /// An agent's role in a team (htblagentteam.webroleid): 1 member, 2 team lead.
    public enum AgentAccessLevel : int {
        
        Admin = 2,
    }
}
