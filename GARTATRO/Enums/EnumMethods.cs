/*
 * Extension methods that turn enum members into display text, icon file names or a folder path.
 * Most read the DescriptionAttribute placed on the enum member through reflection, so the text
 * lives on the enum declaration and these methods only look it up. Each GetDescription falls back
 * to the member name when no attribute is present. GetIcon and GetPath build file names and paths
 * from the same attribute or from a fixed switch, and GetPath also depends on the current web
 * request.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Web;

namespace GARTATRO.Enums
{ 
    public static class CredentialMappingTypeMethods
    {
        /// <summary>
        /// Looks up the enum field named by value.ToString() and returns its DescriptionAttribute
        /// text, or the member name when there is none. The value must be a single named member:
        /// for an undefined number, ToString() gives digits, GetField finds no field, and the next
        /// call throws. The other GetDescription methods below follow the same steps.
        /// </summary>
        public static string GetDescription(this CredentialMappingType value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// Maps a mapping type to a fixed image name; any member not listed, including ones added
        /// later, gets "network.png".
        /// </summary>
        public static string GetIcon(this CredentialMappingType value)
        {
            switch (value)
            {
                case CredentialMappingType.IPRange:
                    return "network.gif";
                case CredentialMappingType.WindowsComputer:
                    return "evsuccess.png";
                case CredentialMappingType.WorkgroupOrDomain:
                    return "domain.gif";
                default:
                    return "network.png";
            }
        }
    }

    public static class CredentialTypeMethods
    {
        public static string GetDescription(this CredentialType value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// Both SNMP members share one icon. Every other member takes its icon name from its
        /// description, so a member described as "Foo" yields "Foo16.png", and a member with no
        /// description yields "error.png".
        /// </summary>
        public static string GetIcon(this CredentialType value)
        {
            switch (value)
            {
                case CredentialType.SNMP:
                case CredentialType.SNMPv3:
                    return "SNMP16.png";
                default:
                    // Same reflection lookup as GetDescription, but here a missing attribute means
                    // no icon rather than a fallback to the member name.
                    FieldInfo field = value.GetType().GetField(value.ToString());
                    DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attributes.Length > 0)
                    {
                        return attributes[0].Description + "16.png";
                    }
                    else
                    {
                        return "error.png";
                    }
            }
        }
    }

    public static class CustomFieldTypeMethods
    {
        public static string GetDescription(this CustomFieldType value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }
    }

    public static class DefaultStateMethods
    {
        public static string GetDescription(this DefaultState value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }
    }

    public static class EventInfoTypeMethods
    {
        public static string GetDescription(this EventInfoType value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }
    }

    public static class FilterTypeMethods
    {
        public static string GetDescription(this FilterType value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }
    }

    public static class FolderMethods
    {
        /// <summary>
        /// Turns a folder member into an absolute physical path, reading the description as a path
        /// relative to the web application root.
        /// </summary>
        public static string GetPath(this LSFolder value)
        {
            // HttpContext.Current is only set while a request is being handled, so this must be
            // called during one.
            HttpContext context = HttpContext.Current;
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                // Server.MapPath("~") gives the application root. If the root ends with a
                // backslash and the description starts with one, the join yields two, and the
                // first Replace collapses them: root "C:\app\" plus "\data" gives "C:\app\data".
                // The second Replace swaps backslashes for the platform's separator.
                return (context.Server.MapPath("~") + attributes[0].Description).Replace("\\\\", "\\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
            }
            else
            {
                // With no description there is no path to build, so an empty string is returned
                // rather than the root.
                return "";
            }
        }
    }

    public static class PermissionMethods
    {
        public static string GetDescription(this Permission value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }
    }

    public static class ReplyTypeMethods
    {
        public static string GetDescription(this ReplyType value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }
    }
}
