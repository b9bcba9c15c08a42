namespace GARTATRO.WS
{
    public static class CompileCheck
    {
        public static void Load()
        {
            InstallState.SetValue("Inno Setup CodeFile: CH", "1");
        }
    }
}
