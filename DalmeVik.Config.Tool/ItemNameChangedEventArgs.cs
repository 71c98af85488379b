/*
 * Event arguments that carry one ItemManager, given to the constructor; the setter is private, so
 * handlers can read the item but cannot replace it.
 */
using System;
using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool
{
    public class ItemNameChangedEventArgs : EventArgs
    {
        private ItemManager _ChangeItem;

        public ItemNameChangedEventArgs(ItemManager changeItem)
        {
            ChangeItem = changeItem;
        }

        public ItemManager ChangeItem
        {
            get
            {
                return _ChangeItem;
            }
            private set
            {
                _ChangeItem = value;
            }
        }
    }
}
