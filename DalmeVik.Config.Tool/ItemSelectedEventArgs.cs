using DalmeVik.Config.Items;
using System;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// Event data for an item selected in a list.
    /// </summary>
    public class ItemSelectedEventArgs : EventArgs
    {
        private ItemManager _Item;

        public ItemSelectedEventArgs(ItemManager item)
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
    }
}
