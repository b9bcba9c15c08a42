/*
 * A tree node with display name, domain, path and total strings, a SortedList of children, and a
 * Level starting at 1, ordered by its Displayname.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GARTATRO
{
    public class OU : IComparable
    {
        public string Displayname = null;
        public string Domain = null;
        public string Fullpath = null;
        public string Total = null;
        public SortedList Children = new SortedList();
        public int Level = 1;

        public int CompareTo(object obj)
        {
            if (obj == null) return 1;

            // Only an exact OU takes this branch; other objects, including subclasses, compare by
            // ToString. Case is ignored, so "Sales" equals "sales", and null sorts first.
            if (obj.GetType() == typeof(OU))
                return string.Compare(this.Displayname, (obj as OU).Displayname, StringComparison.InvariantCultureIgnoreCase);
            else
                return string.Compare(this.Displayname, obj.ToString(), StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
