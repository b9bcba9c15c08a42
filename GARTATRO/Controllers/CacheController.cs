using System;
using System.Collections.Generic;
using System.Web;
using GARTATRO.Models;
using GARTATRO.Exceptions;
using GARTATRO.Enums;

namespace GARTATRO.Controllers {
    
    public class CacheController {
        /// <summary>
        /// Fills cache with default data
        /// </summary>
        /// <param name="keys">Lists the categories of the required translation values</param>
        public static void FillCache(List<CacheItem> keys, bool cachedSubResults = true) {
            try {
                //always save language list (necessary for calling all other site objects!)
                if (HttpRuntime.Cache[CacheItem.Languages.ToString()] == null) {
                    SetCacheItem(CacheItem.Languages, TranslationController.GetAllLanguages());
                }

                foreach (CacheItem key in keys) {
                    try {
                        //save values
                        switch (key) {
                            case CacheItem.TicketType:
                                lock (GetFromCache(CacheItem.TicketTypes_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.TicketType.ToString()] == null)
                                        SetCacheItem(CacheItem.TicketType, new Dictionary<int, TicketType>());
                                    try {
                                        SetCacheItem(CacheItem.TicketType, TicketTypeController._GetDictAllTicketTypes());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetTicketTypes");
                                    }
                                }
                                break;
                            case CacheItem.TicketState:
                                lock (GetFromCache(CacheItem.TicketStates_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.TicketState.ToString()] == null)
                                        SetCacheItem(CacheItem.TicketState, new Dictionary<int, State>());
                                    try {
                                        SetCacheItem(CacheItem.TicketState, StateController.GetAllStates());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetStates");
                                    }
                                }
                                break;
                            case CacheItem.Priority:
                                lock (GetFromCache(CacheItem.Priorities_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.Priority.ToString()] == null)
                                        SetCacheItem(CacheItem.Priority, new Dictionary<int, Priority>());
                                    try {
                                        SetCacheItem(CacheItem.Priority, PriorityController.GetAllPriorities());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetPriorities");
                                    }
                                }
                                break;
                            case CacheItem.Team:
                                lock (GetFromCache(CacheItem.Teams_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.Team.ToString()] == null)
                                        SetCacheItem(CacheItem.Team, new Dictionary<int, Team>());
                                    try {
                                        SetCacheItem(CacheItem.Team, TeamController.DownloadTeams());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetTeams");
                                    }
                                }
                                break;
                            case CacheItem.EventType:
                                lock (GetFromCache(CacheItem.Eventtypes_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.EventType.ToString()] == null)
                                        SetCacheItem(CacheItem.EventType, new Dictionary<int, EventType>());
                                    try {
                                        SetCacheItem(CacheItem.EventType, EventTypeController.GetEventTypesFromDataBase());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetEventTypes");
                                    }
                                }
                                break;
                            case CacheItem.KBCategory:
                                lock (GetFromCache(CacheItem.KBCategories_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.KBCategory.ToString()] == null)
                                        SetCacheItem(CacheItem.KBCategory, new Dictionary<int, KBCategory>());
                                    try {
                                        SetCacheItem(CacheItem.KBCategory, KBCategoryController.ParseDataTable());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetKBCategories");
                                    }
                                }
                                break;
                            case CacheItem.News:
                                lock (GetFromCache(CacheItem.News_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.News.ToString()] == null) {
                                        SetCacheItem(CacheItem.News, new Dictionary<int, News>());
                                    }
                                    try {
                                        SetCacheItem(CacheItem.News, NewsController.GetAllNews());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetNews");
                                    }
                                }
                                break;
                            case CacheItem.HDCustomField:
                                lock (GetFromCache(CacheItem.HDCustomfields_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.HDCustomField.ToString()] == null)
                                        SetCacheItem(CacheItem.HDCustomField, new Dictionary<int, HDCustomField>());
                                    try {
                                        SetCacheItem(CacheItem.HDCustomField, HDCustomFieldController.GetCustomFieldsFromDB());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetAllCustomFields");
                                    }
                                }

                                break;
                            case CacheItem.KBArticle:
                                lock (GetFromCache(CacheItem.KBArticles_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.KBArticle.ToString()] == null)
                                        SetCacheItem(CacheItem.KBArticle, new Dictionary<int, KBArticle>());
                                    try {
                                        SetCacheItem(CacheItem.KBArticle, KBArticleController.GetAllData());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetKBArticles");
                                    }
                                }
                                break;
                            case CacheItem.HDReport:
                                lock (GetFromCache(CacheItem.HDReport_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.HDReport.ToString()] == null)
                                        SetCacheItem(CacheItem.HDReport, new Dictionary<int, HDReport>());
                                    try {
                                        SetCacheItem(CacheItem.HDReport, HDReportController.GetReportsFromDB());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetReports");
                                    }
                                }
                                break;
                            case CacheItem.HDShortcut:
                                lock (GetFromCache(CacheItem.HDShortcuts_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.HDShortcut.ToString()] == null)
                                        SetCacheItem(CacheItem.HDShortcut, new Dictionary<int, Models.HDShortcut>());
                                    try {
                                        SetCacheItem(CacheItem.HDShortcut, HDShortcutController.GetShortcutsFromDB());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetShortcuts");
                                    }
                                }
                                break;
                            case CacheItem.Client:
                                SetCacheItem(CacheItem.Client, ClientController.GetClients());
                                break;
                            case CacheItem.Agent:
                                SetCacheItem(CacheItem.Agent, AgentController.BuildAgentDictionary());
                                break;
                            case CacheItem.HDSource:
                                SetCacheItem(CacheItem.HDSource, HDSourceController.GetSourcesFromDB());
                                break;
                            case CacheItem.Event:
                                SetCacheItem(CacheItem.Event, EventController.LoadAllEvents());
#if false // EventController.FillAvatarCache: nothing in the first commit holds or reads an avatar cache (no CacheItem, no reader)
                                EventController.FillAvatarCache();
#endif
                                break;
                            case CacheItem.Languages:
                                SetCacheItem(CacheItem.Languages, TranslationController.GetAllLanguages());
                                break;
                            case CacheItem.TemplateCategory:
                                lock (GetFromCache(CacheItem.TemplateCategories_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.TemplateCategory.ToString()] == null) {
                                        SetCacheItem(CacheItem.TemplateCategory, new Dictionary<int, TemplateCategory>());
                                    }
                                    try {
                                        SetCacheItem(CacheItem.TemplateCategory, TemplateCategoryController.DownloadTemplateCategories());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetTemplateCategories");
                                    }
                                }
                                break;
                            case CacheItem.Template:
                                lock (GetFromCache(CacheItem.Templates_lock)) {
                                    if (HttpRuntime.Cache[CacheItem.Template.ToString()] == null)
                                        SetCacheItem(CacheItem.Template, new Dictionary<int, Template>());
                                    try {
                                        SetCacheItem(CacheItem.Template, TemplateController.DownloadTemplates());
                                    } catch (Exception ex) {
                                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "GetTemplates");
                                    }
                                }
                                break;
                            case CacheItem.License:
                                try {
                                    SetCacheItem(CacheItem.License, new License());
                                } catch (Exception ex) {
                                    if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "License");
                                }
                                break;
                            case CacheItem.WebRoles:
                                SetCacheItem(CacheItem.WebRoles, WebroleController._GetDictAllWebRoles());
                                break;
                            case CacheItem.CredentialMappings:
                                SetCacheItem(CacheItem.CredentialMappings, CredentialMappingsController.GetCredentialMappings());
                                break;
                        }
                    } catch (Exception ex) {
                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                    }
                }
            } catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
            }
        }

        /// <summary>
        /// gets a certain cache object
        /// </summary>
        /// <param name="type">enum key for the required object</param>
        /// <returns>the required cache object</returns>
        public static object GetFromCache(CacheItem type) {
            object cacheitem = null;
            try {
                cacheitem = HttpRuntime.Cache[type.ToString()];
            } catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
            }
            return cacheitem;
        }

        /// <summary>
        /// gets an item from cache in a string format
        /// </summary>
        /// <param name="type">enum key for the required object</param>
        /// <param name="item">category of the required value</param>
        /// <param name="id">object identifier</param>
        /// <returns>the required itemvalue as string</returns>
        public static string GetItemFromCache(CacheItem type, TranslationAttribute item, string id, WebUser user = null) {
            int intid;
            Int32.TryParse(id, out intid);
            string value = "";

            WebUser userToTranslateTo;
            if (user != null) userToTranslateTo = user;
            else userToTranslateTo = User.Current();

            try {
                switch (type) {
                    case CacheItem.Agent:
                        Dictionary<int, Agent> agents = (Dictionary<int, Agent>)GetFromCache(type);
                        if (agents == null) {
                            List<CacheItem> cachitms1 = new List<CacheItem>();
                            cachitms1.Add(type);
                            FillCache(cachitms1);
                            agents = (Dictionary<int, Agent>)GetFromCache(type);
                        }
                        if (agents.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Name:
                                    value = agents[intid].Client.Name;
                                    break;
                                case TranslationAttribute.Email:
                                    value = agents[intid].Client.Email;
                                    break;
                                case TranslationAttribute.Image:
                                    value = agents[intid].Client.Image;
                                    break;
                                case TranslationAttribute.UserName:
                                    value = agents[intid].Client.Username;
                                    break;
                                case TranslationAttribute.UserDomain:
                                    value = agents[intid].Client.Userdomain;
                                    break;
                                case TranslationAttribute.UserID:
                                    value = agents[intid].Client.ClientID.ToString();
                                    break;
                                case TranslationAttribute.Active:
                                    value = agents[intid].Active.ToString();
                                    break;
                                default:
                                    value = "%%%";
                                    break;

                            }
                        } else {
                            value = "";
                        }
                        break;
                    case CacheItem.Client:
                        Dictionary<int, Client> clients = (Dictionary<int, Client>)GetFromCache(type);
                        if (clients == null) {
                            List<CacheItem> cachitms2 = new List<CacheItem>();
                            cachitms2.Add(type);
                            FillCache(cachitms2);
                            clients = (Dictionary<int, Client>)GetFromCache(type);
                        }
                        if (clients.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Name:
                                    value = clients[intid].Name;
                                    break;
                                case TranslationAttribute.Email:
                                    value = clients[intid].Email;
                                    break;
                                case TranslationAttribute.Image:
                                    value = clients[intid].Image;
                                    break;
                                case TranslationAttribute.UserName:
                                    value = clients[intid].Username;
                                    break;
                                case TranslationAttribute.UserDomain:
                                    value = clients[intid].Userdomain;
                                    break;
                                default:
                                    value = "%%%";
                                    break;
                            }
                        } else {
                            value = "";
                        }
                        break;
                    case CacheItem.Priority:
                        Dictionary<int, Priority> priorities = (Dictionary<int, Priority>)GetFromCache(type);
                        if (priorities == null) {
                            List<CacheItem> cachitms3 = new List<CacheItem>();
                            cachitms3.Add(type);
                            FillCache(cachitms3);
                            priorities = (Dictionary<int, Priority>)GetFromCache(type);
                        }
                        if (priorities.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Color:
                                    value = priorities[intid].Color;
                                    break;
                                case TranslationAttribute.Name:
                                    if (userToTranslateTo != null)
                                        value = priorities[intid].GetNameTranslation(userToTranslateTo.Lang);
                                    else
                                        value = priorities[intid].Name;
                                    break;
                                default:
                                    value = "%%%";
                                    break;
                            }
                        } else {
                            value = "";
                        }
                        break;
                    case CacheItem.TicketState:
                        Dictionary<int, State> states = (Dictionary<int, State>)GetFromCache(type);
                        if (states == null) {
                            List<CacheItem> cachitms4 = new List<CacheItem>();
                            cachitms4.Add(type);
                            FillCache(cachitms4);
                            states = (Dictionary<int, State>)GetFromCache(type);
                        }
                        if (states.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Color:
                                    //check if this is not an actor and the original state was replaced by another one
                                    if (!userToTranslateTo.IsAgent() && states[intid].ReplacementID != 0) {
                                        intid = states[intid].ReplacementID;
                                    }
                                    value = states[intid].Color;
                                    break;
                                case TranslationAttribute.ReplacementID:
                                    value = states[intid].ReplacementID.ToString();
                                    break;
                                case TranslationAttribute.Name:
                                    //check if this is not an actor and the original state was replaced by another one
                                    if (!userToTranslateTo.IsAgent() && states[intid].ReplacementID != 0) {
                                        intid = states[intid].ReplacementID;
                                    }
                                    if (userToTranslateTo != null)
                                        value = states[intid].GetNameTranslation(userToTranslateTo.Lang);
                                    else
                                        value = states[intid].Name;
                                    break;
                                default:
                                    value = "%%%";
                                    break;
                            }
                        } else {
                            value = "";
                        }
                        break;
                    case CacheItem.TicketType:
                        Dictionary<int, TicketType> tickettypes = (Dictionary<int, TicketType>)GetFromCache(type);
                        if (tickettypes == null) {
                            List<CacheItem> cachitms5 = new List<CacheItem>();
                            cachitms5.Add(type);
                            FillCache(cachitms5);
                            tickettypes = (Dictionary<int, TicketType>)GetFromCache(type);
                        }
                        if (tickettypes.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Color:
                                    //check if this is not an actor and the original ticket type was replaced by another one
                                    if (!userToTranslateTo.IsAgent() && tickettypes[intid].ReplacementID != 0) {
                                        intid = tickettypes[intid].ReplacementID;
                                    }
                                    value = tickettypes[intid].Color;
                                    break;
                                case TranslationAttribute.Icon:
                                    if (!userToTranslateTo.IsAgent() && tickettypes[intid].ReplacementID != 0) {
                                        intid = tickettypes[intid].ReplacementID;
                                    }
                                    value = tickettypes[intid].Icon;
                                    break;
                                case TranslationAttribute.ReplacementID:
                                    value = tickettypes[intid].ReplacementID.ToString();
                                    break;
                                case TranslationAttribute.Name:
                                    //check if this is not an actor and the original ticket type was replaced by another one
                                    if (!userToTranslateTo.IsAgent() && tickettypes[intid].ReplacementID != 0) {
                                        intid = tickettypes[intid].ReplacementID;
                                    }
                                    if (userToTranslateTo != null)
                                        value = tickettypes[intid].GetNameTranslation(userToTranslateTo.Lang);
                                    else
                                        value = tickettypes[intid].Name;
                                    break;
                                default:
                                    value = "%%%";
                                    break;
                            }
                        } else {
                            value = "";
                        }
                        break;
                    case CacheItem.Team:
                        Dictionary<int, Team> teams = (Dictionary<int, Team>)GetFromCache(type);
                        if (teams == null) {
                            List<CacheItem> cachitms6 = new List<CacheItem>();
                            cachitms6.Add(type);
                            FillCache(cachitms6);
                            teams = (Dictionary<int, Team>)GetFromCache(type);
                        }
                        if (teams.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Color:
                                    value = teams[intid].Color;
                                    break;
                                case TranslationAttribute.TicketTypes:
                                    value = String.Join(",", teams[intid].TicketTypes.Keys);
                                    break;
                                case TranslationAttribute.Name:
                                    if (userToTranslateTo != null)
                                        value = teams[intid].GetNameTranslation(userToTranslateTo.Lang);
                                    else
                                        value = teams[intid].Name;
                                    break;
                                case TranslationAttribute.Image:
                                    value = teams[intid].Image;
                                    break;
                                default:
                                    value = "%%%";
                                    break;
                            }
                        }
                        break;
                    case CacheItem.HDCustomField:
                        Dictionary<int, HDCustomField> customfields = (Dictionary<int, HDCustomField>)GetFromCache(type);
                        if (customfields == null) {
                            List<CacheItem> cachitms7 = new List<CacheItem>();
                            cachitms7.Add(type);
                            FillCache(cachitms7);
                            customfields = (Dictionary<int, HDCustomField>)GetFromCache(type);
                        }
                        if (customfields.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Name:
                                    if (userToTranslateTo != null)
                                        value = customfields[intid].GetNameTranslation(userToTranslateTo.Lang);
                                    else
                                        value = customfields[intid].Name;
                                    break;
                                case TranslationAttribute.LabelText:
                                    if (userToTranslateTo != null)
                                        value = customfields[intid].GetLabelTextTranslation(userToTranslateTo.Lang);
                                    else
                                        value = customfields[intid].LabelText;
                                    break;
                                default:
                                    value = "%%%";
                                    break;
                            }
                        } else {
                            value = "";
                        }
                        break;
                    case CacheItem.HDReport:
                        Dictionary<int, HDReport> reports = (Dictionary<int, HDReport>)GetFromCache(type);
                        if (reports == null) {
                            List<CacheItem> cachitms8 = new List<CacheItem>();
                            cachitms8.Add(type);
                            FillCache(cachitms8);
                            reports = (Dictionary<int, HDReport>)GetFromCache(type);
                        }
                        if (reports.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Title:
                                    if (userToTranslateTo != null)
                                        value = reports[intid].GetTitleTranslation(userToTranslateTo.Lang);
                                    else
                                        value = reports[intid].Title;
                                    break;
                                default:
                                    value = "%%%";
                                    break;
                            }
                        } else {
                            value = "";
                        }
                        break;
                    case CacheItem.KBCategory:
                        Dictionary<int, KBCategory> cats = (Dictionary<int, KBCategory>)GetFromCache(type);
                        if (cats == null) {
                            List<CacheItem> cachitms9 = new List<CacheItem>();
                            cachitms9.Add(type);
                            FillCache(cachitms9);
                            cats = (Dictionary<int, KBCategory>)GetFromCache(type);
                        }
                        if (cats.ContainsKey(intid)) {
                            switch (item) {
                                case TranslationAttribute.Name:
                                    if (userToTranslateTo != null)
                                        value = cats[intid].GetNameTranslation(userToTranslateTo.Lang);
                                    else
                                        value = cats[intid].Name;
                                    break;
                                default:
                                    value = "%%%";
                                    break;
                            }
                        } else {
                            value = "";
                        }
                        break;
                    default:
                        value = "%%%";
                        break;
                }
            } catch {
                value = "%%%";
            }
            return value;
        }

        /// <summary>
        /// removes a certain item from an object in cache
        /// </summary>
        /// <param name="cacheitem">enum key for the required cache item</param>
        /// <param name="id">identifier of the object to delete</param>
        public static void DeleteCacheItem(CacheItem cacheitem, int id) {
            try {
                switch (cacheitem) {
                    case CacheItem.TicketType:
                        lock (GetFromCache(CacheItem.TicketTypes_lock))
                            SetCacheItem(CacheItem.TicketType, TicketTypeController.DeleteTicketType(id));
                        break;
                    case CacheItem.TicketState:
                        lock (GetFromCache(CacheItem.TicketStates_lock))
                            SetCacheItem(CacheItem.TicketState, StateController.DeleteState(id));
                        break;
                    case CacheItem.Priority:
                        lock (GetFromCache(CacheItem.Priorities_lock))
                            SetCacheItem(CacheItem.Priority, PriorityController.DeletePriority(id));
                        break;
                    case CacheItem.Team:
                        lock (GetFromCache(CacheItem.Teams_lock))
                            SetCacheItem(CacheItem.Team, TeamController.DeleteTeam(id));
                        break;
                    case CacheItem.EventType:
                        lock (GetFromCache(CacheItem.Eventtypes_lock))
                            SetCacheItem(CacheItem.EventType, EventTypeController.DeleteEventType(id));
                        break;
                    case CacheItem.KBCategory:
                        lock (GetFromCache(CacheItem.KBCategories_lock))
                            SetCacheItem(CacheItem.KBCategory, KBCategoryController.DeleteKBCategory(id));
                        break;
                    case CacheItem.News:
                        lock (GetFromCache(CacheItem.News_lock))
                            SetCacheItem(CacheItem.News, NewsController.DeleteNews(id));
                        break;
                    case CacheItem.KBArticle:
                        lock (GetFromCache(CacheItem.KBArticles_lock))
                            SetCacheItem(CacheItem.KBArticle, KBArticleController.DeleteKBArticle(id));
                        break;
                    case CacheItem.HDReport:
                        lock (GetFromCache(CacheItem.HDReport_lock))
                            SetCacheItem(CacheItem.HDReport, HDReportController.DeleteHDReport(id));
                        break;
                    case CacheItem.HDShortcut:
                        lock (GetFromCache(CacheItem.HDShortcuts_lock))
                            SetCacheItem(CacheItem.HDShortcut, HDShortcutController.DeleteHDShortcut(id));
                        break;
                    case CacheItem.Client:
                        SetCacheItem(CacheItem.Client, ClientController.DeleteClient(id));
                        break;
                    case CacheItem.Agent:
                        SetCacheItem(CacheItem.Agent, AgentController.DeleteAgent(id));
                        break;
                    case CacheItem.HDSource:
                        SetCacheItem(CacheItem.HDSource, HDSourceController.DeleteHDSource(id));
                        break;
                    case CacheItem.Template:
                        SetCacheItem(CacheItem.Template, TemplateController.DeleteTemplate(id));
                        break;
                    case CacheItem.WebRoles:
                        SetCacheItem(CacheItem.WebRoles, WebroleController.DeleteWebrole(id));
                        break;
                    case CacheItem.HDCustomField:
                        SetCacheItem(CacheItem.HDCustomField, HDCustomFieldController.DeleteCustomField(id));
                        break;
                }
            } catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
            }
        }

        /// <summary>
        /// updates a certain cache object in cache
        /// </summary>
        /// <param name="type">enum key for the required cache object</param>
        /// <param name="value">new value for the object</param>
        public static void SetCacheItem(CacheItem type, object value) {
            try {
                HttpRuntime.Cache.Remove(type.ToString()); // Mono's Cache.Insert throws replacing a NotRemovable item (CacheItemLRU)
                HttpRuntime.Cache.Insert(type.ToString(), value, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.Zero,
                                            System.Web.Caching.CacheItemPriority.NotRemovable, null);
            } catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
            }
        }
    }
}
