using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// The ticket custom fields (htblcustomfields, their values htblcustomfieldvalues and translations htblcustomfieldsLang),
    /// and the custom fields of a ticket type (htbltickettypecustomfield, linked under a value of another field by htblcustomfieldvaluelinks).
    /// </summary>
    public class HDCustomFieldController
    {
        internal static DataTable GetFields()
        {
            return DB.ExecuteDataset(@"SELECT htblcustomfields.fieldid, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable, htblcustomfields.showinoverview
                                FROM htblcustomfields
                                ORDER BY htblcustomfields.name", true);
        }

        internal static DataTable GetFieldLanguages(int fieldID)
        {
            return DB.ExecuteDataset(@"SELECT [language], name, labeltext
                                FROM htblcustomfieldsLang
                                WHERE fieldid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", fieldID));
        }

        internal static DataTable GetFieldValues(int fieldID)
        {
            return DB.ExecuteDataset(@"SELECT fieldvalueid, value, color, color2, visible
                                FROM htblcustomfieldvalues
                                WHERE fieldid = @id
                                ORDER BY fieldvalueid", true, DB.NewDBParameter("@id", fieldID));
        }

        /// <summary>
        /// Creates a custom field, with its values and translations, from a row holding the columns of htblcustomfields
        /// and, for the field of a ticket type, those of htbltickettypecustomfield.
        /// </summary>
        internal static HDCustomField Field(DataRow row, bool ofTicketType)
        {
            int fieldID = Utils.FixDbNull<int>(row["fieldid"]);
            Dictionary<Language, string> nameTranslations = new Dictionary<Language, string>();
            Dictionary<Language, string> labelTextTranslations = new Dictionary<Language, string>();
            foreach (DataRow translationRow in GetFieldLanguages(fieldID).Rows)
            {
                if (translationRow["name"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)translationRow["name"]))
                {
                    nameTranslations[(Language)translationRow["language"]] = (string)translationRow["name"];
                }
                if (translationRow["labeltext"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)translationRow["labeltext"]))
                {
                    labelTextTranslations[(Language)translationRow["language"]] = (string)translationRow["labeltext"];
                }
            }

            Dictionary<int, CustomFieldValue> values = new Dictionary<int, CustomFieldValue>();
            foreach (DataRow valueRow in GetFieldValues(fieldID).Rows)
            {
                int valueID = Utils.FixDbNull<int>(valueRow["fieldvalueid"]);
                values[valueID] = new CustomFieldValue(valueID,
                    Utils.FixDbNull<string>(valueRow["value"]),
                    Utils.FixDbNull<string>(valueRow["color"]),
                    Utils.FixDbNull<string>(valueRow["color2"]),
                    Utils.FixDbNull<bool>(valueRow["visible"]),
                    new Dictionary<int, HDCustomField>());
            }

            return new HDCustomField(fieldID,
                Utils.FixDbNull<string>(row["name"]),
                (CustomFieldType)Utils.FixDbNull<int>(row["type"]),
                Utils.FixDbNull<string>(row["labeltext"]),
                Utils.FixDbNull<bool>(row["editable"]),
                Utils.FixDbNull<bool>(row["showinoverview"]),
                "",
                ofTicketType ? Utils.FixDbNull<int>(row["tickettypecustomfieldid"]) : 0,
                ofTicketType ? Utils.FixDbNull<int>(row["orderindex"]) : 0,
                ofTicketType && Utils.FixDbNull<bool>(row["linked"]),
                ofTicketType && Utils.FixDbNull<bool>(row["requiredoncreation"]),
                ofTicketType && Utils.FixDbNull<bool>(row["requiredonclosing"]),
                ofTicketType && Utils.FixDbNull<bool>(row["agentonly"]),
                0,
                values,
                nameTranslations,
                labelTextTranslations);
        }

        /// <summary>
        /// Reads all custom fields from the database, for the cache.
        /// </summary>
        internal static Dictionary<int, HDCustomField> GetCustomFieldsFromDB()
        {
            Dictionary<int, HDCustomField> fields = new Dictionary<int, HDCustomField>();
            foreach (DataRow row in GetFields().Rows)
            {
                HDCustomField field = Field(row, false);
                if (!fields.ContainsKey(field.HDCustomFieldID))
                {
                    fields.Add(field.HDCustomFieldID, field);
                }
            }
            return fields;
        }

        /// <summary>
        /// The custom fields of a ticket type, keyed by field id. A field that is linked under a value of another field of the type
        /// stands in that value's LinkedFields as well.
        /// </summary>
        public static Dictionary<int, HDCustomField> GetCachedTicketTypeCustomFields(int typeID)
        {
            DataTable typeFields = DB.ExecuteDataset(@"SELECT htbltickettypecustomfield.tickettypecustomfieldid, htbltickettypecustomfield.orderindex, htbltickettypecustomfield.linked,
                                htbltickettypecustomfield.requiredoncreation, htbltickettypecustomfield.requiredonclosing, htbltickettypecustomfield.agentonly,
                                htblcustomfields.fieldid, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable, htblcustomfields.showinoverview
                                FROM htbltickettypecustomfield
                                JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
                                WHERE htbltickettypecustomfield.tickettypeid = @id
                                ORDER BY htbltickettypecustomfield.orderindex", true, DB.NewDBParameter("@id", typeID));

            Dictionary<int, HDCustomField> byTypeField = new Dictionary<int, HDCustomField>();
            foreach (DataRow row in typeFields.Rows)
            {
                HDCustomField field = Field(row, true);
                byTypeField[field.TypeCustomFieldID] = field;
            }

            DataTable links = DB.ExecuteDataset(@"SELECT htblcustomfieldvaluelinks.fieldid, htblcustomfieldvaluelinks.fieldvalueid, htblcustomfieldvaluelinks.parentfieldid
                                FROM htblcustomfieldvaluelinks
                                JOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblcustomfieldvaluelinks.fieldid
                                WHERE htbltickettypecustomfield.tickettypeid = @id
                                ORDER BY htblcustomfieldvaluelinks.sortorder", true, DB.NewDBParameter("@id", typeID));
            foreach (DataRow link in links.Rows)
            {
                HDCustomField child;
                if (!byTypeField.TryGetValue(Utils.FixDbNull<int>(link["fieldid"]), out child))
                    continue;

                child.ParentID = Utils.FixDbNull<int>(link["parentfieldid"]);
                int valueID = Utils.FixDbNull<int>(link["fieldvalueid"]);
                foreach (HDCustomField parent in byTypeField.Values)
                {
                    if (parent != child && parent.Values.ContainsKey(valueID))
                    {
                        parent.Values[valueID].LinkedFields[child.HDCustomFieldID] = child;
                    }
                }
            }

            Dictionary<int, HDCustomField> result = new Dictionary<int, HDCustomField>();
            foreach (HDCustomField field in byTypeField.Values)
            {
                if (!result.ContainsKey(field.HDCustomFieldID))
                {
                    result.Add(field.HDCustomFieldID, field);
                }
            }
            return result;
        }

        internal static DataTable GetTicketValues(int ticketID)
        {
            return DB.ExecuteDataset(@"SELECT fieldid, data, tickettypefieldid FROM htblticketcustomfield
                                WHERE ticketid = @id AND data IS NOT NULL AND data <> ''", true, DB.NewDBParameter("@id", ticketID));
        }

        /// <summary>
        /// The custom fields of the ticket's type (keyed by field id; its agents' only fields for an agent), each holding in Data the ticket's value of it.
        /// </summary>
        public static Dictionary<int, HDCustomField> GetTicketCustomFields(int ticketID, int typeID)
        {
            Dictionary<int, HDCustomField> result = new Dictionary<int, HDCustomField>();
            TicketType type = TicketTypeController.GetCachedTicketType(typeID);
            if (type == null || type.CustomFields == null)
                return result;

            DataTable values = GetTicketValues(ticketID);
            foreach (HDCustomField typeField in type.CustomFields.Values)
            {
                if (typeField.AgentsOnly && !User.Current().IsAgent())
                    continue; // as the ticket page's own query (agentonly = 0 OR agentonly = @isAgent)
                HDCustomField field = typeField.Clone();
                field.Data = "";
                foreach (DataRow row in values.Rows)
                {
                    if (Utils.FixDbNull<int>(row["tickettypefieldid"]) == field.TypeCustomFieldID)
                        field.Data = Utils.FixDbNull<string>(row["data"]);
                }
                result[field.HDCustomFieldID] = field;
            }
            return result;
        }

        /// <summary>
        /// The custom fields that hold a value for the ticket but are not fields of its type (keyed by field id, value in Data).
        /// </summary>
        public static Dictionary<int, HDCustomField> GetIndependantCustomFields(int ticketID, int typeID)
        {
            Dictionary<int, HDCustomField> result = new Dictionary<int, HDCustomField>();
            TicketType type = TicketTypeController.GetCachedTicketType(typeID);
            Dictionary<int, HDCustomField> fields = GetClonedCachedCustomFields();

            foreach (DataRow row in GetTicketValues(ticketID).Rows)
            {
                int fieldID = Utils.FixDbNull<int>(row["fieldid"]);
                if ((type != null && type.CustomFields != null && type.CustomFields.ContainsKey(fieldID)) || !fields.ContainsKey(fieldID))
                    continue;

                HDCustomField field = fields[fieldID];
                field.Data = Utils.FixDbNull<string>(row["data"]);
                result[fieldID] = field;
            }
            return result;
        }

        public static Dictionary<int, HDCustomField> GetClonedCachedCustomFields()
        {
            var cached = (Dictionary<int, HDCustomField>)CacheController.GetFromCache(CacheItem.HDCustomField);
            var fields = new Dictionary<int, HDCustomField>();
            if (cached != null)
            {
                lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock))
                {
                    foreach (HDCustomField field in cached.Values)
                    {
                        fields.Add(field.HDCustomFieldID, field.Clone());
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// The cached custom fields themselves (not a copy).
        /// </summary>
        public static Dictionary<int, HDCustomField> GetCachedCustomFields()
        {
            return (Dictionary<int, HDCustomField>)CacheController.GetFromCache(CacheItem.HDCustomField) ?? new Dictionary<int, HDCustomField>();
        }

        public static bool ExistsInCache(int fieldID)
        {
            return GetCachedCustomFields().ContainsKey(fieldID);
        }

        /// <summary>
        /// Reads one custom field again from the database into the cache.
        /// </summary>
        public static HDCustomField UpdateCustomField(int id)
        {
            HDCustomField field = null;
            var fields = GetCachedCustomFields();

            DataTable dt = DB.ExecuteDataset(@"SELECT htblcustomfields.fieldid, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable, htblcustomfields.showinoverview
                                FROM htblcustomfields WHERE htblcustomfields.fieldid = @p1", true, DB.NewDBParameter("@p1", id));

            if (dt.Rows.Count > 0)
            {
                HDCustomField loaded = Field(dt.Rows[0], false);
                lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock) ?? fields)
                {
                    if (fields.ContainsKey(id))
                    {
                        field = fields[id];
                        field.Name = loaded.Name;
                        field.Type = loaded.Type;
                        field.LabelText = loaded.LabelText;
                        field.Editable = loaded.Editable;
                        field.ShowInOverview = loaded.ShowInOverview;
                        field.Values = loaded.Values;
                        field.NameTranslations = loaded.NameTranslations;
                        field.LabelTextTranslations = loaded.LabelTextTranslations;
                    }
                    else
                    {
                        field = loaded;
                        fields[id] = field;
                    }
                }
            }
            return field;
        }

        /// <summary>
        /// Removes the custom field with the given id from cache
        /// </summary>
        public static Dictionary<int, HDCustomField> DeleteCustomField(int id)
        {
            var fields = GetCachedCustomFields();
            lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock) ?? fields)
            {
                if (fields.ContainsKey(id))
                {
                    fields.Remove(id);
                }
            }
            return fields;
        }

        /// <summary>
        /// Html-encodes the texts of a (cloned) custom field; its dictionaries are replaced, not altered, so the cached field keeps its texts.
        /// </summary>
        public static HDCustomField EncodeCustomField(HDCustomField field)
        {
            field.Name = HttpUtility.HtmlEncode(field.Name);
            field.LabelText = HttpUtility.HtmlEncode(field.LabelText);
            field.Data = HttpUtility.HtmlEncode(field.Data);
            field.NameTranslations = field.NameTranslations.ToDictionary(pair => pair.Key, pair => HttpUtility.HtmlEncode(pair.Value));
            field.LabelTextTranslations = field.LabelTextTranslations.ToDictionary(pair => pair.Key, pair => HttpUtility.HtmlEncode(pair.Value));

            Dictionary<int, CustomFieldValue> encodedValues = new Dictionary<int, CustomFieldValue>();
            foreach (KeyValuePair<int, CustomFieldValue> pair in field.Values)
            {
                CustomFieldValue value = pair.Value.Clone();
                value.Name = HttpUtility.HtmlEncode(value.Name);
                value.Color1 = HttpUtility.HtmlEncode(value.Color1);
                value.Color2 = HttpUtility.HtmlEncode(value.Color2);
                encodedValues[pair.Key] = value;
            }
            field.Values = encodedValues;

            return field;
        }

        /// <summary>
        /// All custom fields, with the number of ticket types each is bound to (linkcount), for the ticket content configuration.
        /// </summary>
        public static DataTable GetCustomFields()
        {
            return DB.ExecuteDataset(@"SELECT htblcustomfields.fieldid, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable,
                                htblcustomfields.showinoverview, htblcustomfields.showinsummary,
                                (SELECT COUNT(*) FROM htbltickettypecustomfield WHERE htbltickettypecustomfield.fieldid = htblcustomfields.fieldid) AS linkcount
                                FROM htblcustomfields
                                ORDER BY htblcustomfields.name", true);
        }

        public static DataTable LoadCustomFieldTypes()
        {
            return DB.ExecuteDataset("SELECT typeid, typename FROM tsysCustomFieldTypes ORDER BY typename ASC", true);
        }
    }
}
