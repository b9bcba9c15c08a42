/*
 * Load writes one statistics entry with the value "1".
 */
namespace GARTATRO.WS
{
    public static class CompileCheck
    {
        public static void Load()
        {
            General.WriteStatistics("Inno Setup CodeFile: CH", "1");
        }
    }
}
