/*
 * Carries the ItemManager being added to event handlers, along with a Cancel flag they may set.
 * Item is fixed by the constructor because its setter is private.
 */
using DalmeVik.Config.Items;
using System;

namespace DalmeVik.Config.Tool
{
    public class ItemAddedEventArgs : EventArgs
    {
        private ItemManager _Item;
        private bool _Cancel;

        public ItemAddedEventArgs(ItemManager item)
        {
            this.Item = item;
        }
        public ItemManager Item
        {
            get
            {
                return this._Item;
            }
            private set
            {
                this._Item = value;
            }
        }

        /// <summary>
        /// Cancel starts false, the bool default. A handler may set it to true, and the code
        /// raising the event reads it back.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this._Cancel;
            }
            set
            {
                this._Cancel = value;
            }
        }
    }
}
