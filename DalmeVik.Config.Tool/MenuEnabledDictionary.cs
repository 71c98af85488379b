/*
 * Maps every MenuID value to an enabled flag, and the constructor sets each one to false.
 */
using System;
using System.Collections.Generic;

namespace DalmeVik.Config.Tool
{
    public class MenuEnabledDictionary : Dictionary<MenuID, bool>
    {
        public MenuEnabledDictionary()
        {
            foreach (MenuID id in Enum.GetValues(typeof(MenuID)))
                this[id] = false;
        }

        /// <summary>
        /// Hides the base indexer so that reading an id with no entry returns false instead of
        /// throwing.
        /// </summary>
        new public bool this[MenuID id]
        {
            get
            {
                return ContainsKey(id) ? base[id] : false;
            }
            set
            {
                base[id] = value;
            }
        }
    }
}
