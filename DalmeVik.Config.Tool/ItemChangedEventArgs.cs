/*
 * Carries a pair of ItemManager values, the old one and the new one, to handlers of an item
 * change. It also carries a writable Cancel flag for handlers to set.
 */
using DalmeVik.Config.Items;
using System;

namespace DalmeVik.Config.Tool
{
    public class ItemChangedEventArgs : EventArgs
    {
        private ItemManager _OldItem;
        private ItemManager _NewItem;
        private bool _Cancel;

        /// <summary>
        /// Both values are stored as given, and their setters are private, so they stay fixed after
        /// construction. Nothing here checks for null.
        /// </summary>
        public ItemChangedEventArgs(ItemManager oldItem, ItemManager newItem)
        {
            this.OldItem = oldItem;
            this.NewItem = newItem;
        }
        public ItemManager OldItem
        {
            get
            {
                return this._OldItem;
            }
            private set
            {
                this._OldItem = value;
            }
        }
        public ItemManager NewItem
        {
            get
            {
                return this._NewItem;
            }
            private set
            {
                this._NewItem = value;
            }
        }

        /// <summary>
        /// Cancel defaults to false. Only a handler setting it to true changes it.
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
