namespace GARTATRO
{
    /// <summary>The signed-in web user, as the helpdesk e-mail account handlers record who changed an account.</summary>
    public static class Security
    {
        public static int LoggedOnUser
        {
            get { return User.Current().UserID; }
        }
    }
}
