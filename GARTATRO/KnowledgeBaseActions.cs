using System;
using System.IO;
using GARTATRO.Controllers;

namespace GARTATRO
{
    /// <summary>
    /// The knowledgebase's article search index (App_Data/kbs_index, written by KBLucene).
    /// </summary>
    public static class KnowledgeBaseActions
    {
        private static readonly string IndexPath = AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index";

        /// <summary>
        /// At the start: when there is no article index (none yet, or deleted to be rebuilt), indexes all
        /// knowledgebase articles anew.
        /// </summary>
        public static void IndexArticles()
        {
            try
            {
                if (Directory.Exists(IndexPath) && Directory.GetFiles(IndexPath).Length > 0)
                {
                    return;
                }
                KBLucene.IndexKBs(KBArticleController.GetAticleData2(), true);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "IndexArticles");
            }
        }
    }
}
