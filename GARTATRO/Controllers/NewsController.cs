/*
 * Builds News items from htblnews plus their per-language rows in htblnewsLang. It keeps them in
 * CacheController's News entry as a dictionary keyed by news id. GetAllNews reads every row into a
 * fresh dictionary. The cache methods change the cached dictionary in place: they refresh or add
 * one item from the database, or remove one. Callers that need a stable snapshot use
 * GetClonedCachedNews, which copies each item while holding the News_lock object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARTATRO.Models;
using GARTATRO.Enums;
using System.Data;
using GARTATRO.WS.Exclude;

namespace GARTATRO.Controllers
{
  public  class NewsController
  {

      public NewsController() { }

      #region "Private"

      /// <summary>
      /// The sort order decides which row wins when GetAllNews meets a repeated newsid.
      /// </summary>
      internal static DataTable GetNewsTable()
      {
          DataTable _dtAllNews = DB.ExecuteDataset(@"SELECT htblnews.newsid, htblnews.type, htblnews.text, htblnews.enabled, htblnews.description
                                                FROM htblnews 
                                                ORDER BY sort", true);
          return _dtAllNews;
      }

      internal static DataTable GetNewsLanguageTable(int newsID)
      {
          return DB.ExecuteDataset(@"SELECT [language] , description, text
                                FROM htblnewsLang
                                WHERE  newsid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", newsID));
      }

      /// <summary>
      /// Runs one extra query per news row for its translations. Null or whitespace-only values are
      /// left out, so a language may appear in only one of the two dictionaries. A language listed
      /// twice for one news item makes Add throw ArgumentException.
      /// </summary>
      internal static News CreateNews(DataRow news)
      {
          Dictionary<Language, string> descriptions = new Dictionary<Language,string>();
          Dictionary<Language, string> texts = new Dictionary<Language, string>();
          DataTable newsLanguage = GetNewsLanguageTable(Utils.FixDbNull<int>(news["newsid"]));
          foreach (DataRow row in newsLanguage.Rows)
          {
              if (row["description"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["description"]))
              {
                  descriptions.Add((Language)row["language"], (string)row["description"]);
              }
              if (row["text"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["text"]))
              {
                  texts.Add((Language)row["language"], (string)row["text"]);
              }
          }

          News newNews = new News(Utils.FixDbNull<int>(news["newsid"]), Utils.FixDbNull<int>(news["type"]), Utils.FixDbNull<string>(news["text"]), Utils.FixDbNull<string>(news["description"]), Utils.FixDbNull<bool>(news["enabled"]), descriptions, texts);
          return newNews;
      }

      /// <summary>
      /// Keeps the first row for each newsid. The result is a new dictionary, not the cached one.
      /// </summary>
      internal static Dictionary<int, News> GetAllNews()
      {
          Dictionary<int, News> dicNews;
          DataTable dtAllNews = GetNewsTable();
          News newNews;
          dicNews = new Dictionary<int, News>(); 
          foreach (DataRow news in dtAllNews.Rows)
          {
              newNews = CreateNews(news);             
              if (!dicNews.ContainsKey(newNews.NewsID))
              {
                  dicNews.Add(newNews.NewsID, newNews);                  
              }
          }
          return dicNews;
      }

      #endregion

      #region "Listmethods"
      /// <summary>
      /// Returns an empty dictionary when nothing is cached. Cloning under the lock gives callers
      /// copies they can change without touching the cached items.
      /// </summary>
      public static Dictionary<int, News> GetClonedCachedNews()
      {
          Dictionary<int, News> dicNews = (Dictionary<int, News>)CacheController.GetFromCache(CacheItem.News);
          Dictionary<int, News> clonedDicNews = new Dictionary<int, News>();
          if (dicNews != null)
          {
              lock (CacheController.GetFromCache(CacheItem.News_lock))
              {
                  foreach (News news in dicNews.Values)
                  {
                      clonedDicNews.Add(news.NewsID, news.Clone());
                  }
              }
          }
          return clonedDicNews;
      }

      /// <summary>
      /// Returns the live cached dictionary, so changes made through it reach the cache. When
      /// nothing is cached, the empty fallback is not stored, so changes to it are lost.
      /// </summary>
      public static Dictionary<int, News> GetCachedNews()
      {
          Dictionary<int, News> dicNews = (Dictionary<int, News>)CacheController.GetFromCache(CacheItem.News) ?? new Dictionary<int, News>();
          return dicNews;
      }

      public static News GetCachedNewsItem(int newsID)
      {
          Dictionary<int, News> dicNews = GetCachedNews();

          if (dicNews.ContainsKey(newsID))
          {
              return dicNews[newsID];
          }
          return null;
      }

      #endregion

      #region "Cachemethods"

      /// <summary>
      /// Re-reads one row. A cached item is updated field by field, so references already held to
      /// it see the new values. An uncached one is built and added. If the row is gone, null is
      /// returned and any cached item stays.
      /// </summary>
      public static News UpdateNews(int id)
      {
          News updatedNews = null;
          Dictionary<int, News> dicNews = GetCachedNews();
          DataTable newsToUpdateTable = DB.ExecuteDataset(@"SELECT htblnews.newsid, htblnews.type, htblnews.text, htblnews.enabled, htblnews.description
                                                FROM htblnews WHERE newsid = @p1", true, DB.NewDBParameter("@p1", id));
          if (newsToUpdateTable.Rows.Count > 0)
          {
              if (dicNews.ContainsKey(id))
              { 
                  Dictionary<Language, string> descriptions = new Dictionary<Language, string>();
                  Dictionary<Language, string> texts = new Dictionary<Language, string>();
                  DataTable newsLanguage = GetNewsLanguageTable(id);
                  foreach (DataRow row in newsLanguage.Rows)
                  {
                      if (row["description"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["description"]))
                      {
                          descriptions.Add((Language)row["language"], (string)row["description"]);
                      }
                      if (row["text"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["text"]))
                      {
                          texts.Add((Language)row["language"], (string)row["text"]);
                      }
                  }
                  updatedNews = dicNews[id];
                  updatedNews.Description = Utils.FixDbNull<string>(newsToUpdateTable.Rows[0]["description"]);
                  updatedNews.DescriptionTranslations = descriptions;
                  updatedNews.Enabled = Utils.FixDbNull<bool>(newsToUpdateTable.Rows[0]["enabled"]);
                  updatedNews.Text = Utils.FixDbNull<string>(newsToUpdateTable.Rows[0]["text"]);
                  updatedNews.TextTranslations = texts;
                  updatedNews.Type = Utils.FixDbNull<int>(newsToUpdateTable.Rows[0]["type"]);
              }
              else
              {
                  // CreateNews reads newsid from this row and runs the translation query itself.
                  updatedNews = CreateNews(newsToUpdateTable.Rows[0]);
                  dicNews[id] = updatedNews;
              }
          }
          return updatedNews;
      }

      /// <summary>
      /// Iterates a clone because UpdateNews writes into the cached dictionary, and changing a
      /// dictionary during enumeration throws InvalidOperationException. Only ids already cached
      /// are refreshed, so rows added to htblnews later are not picked up.
      /// </summary>
      public static void UpdateAllNews()
      {
          Dictionary<int, News> dicNews = GetClonedCachedNews();
          foreach (int id in dicNews.Keys)
          {
              UpdateNews(id);
          }
      }

      /// <summary>
      /// Removes the item from the cache only; htblnews is not changed.
      /// </summary>
      public static Dictionary<int, News> DeleteNews(int id)
      {
          Dictionary<int, News> dicNews = GetCachedNews();
          if (dicNews.ContainsKey(id))
          {
              dicNews.Remove(id);
          }
          return dicNews;
      }

      public static void PrintCachedNews()
      {
          StringBuilder sb = new StringBuilder();
          // Works on cloned items, so the lock is held only while copying.
          Dictionary<int, News> dicNews = GetClonedCachedNews();
          foreach (News news in dicNews.Values)
          {
              sb.Append(news + "\n");
          }
      }

      #endregion
  }
}
