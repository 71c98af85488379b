/*
 * Passes an ItemNode to tag parameter view handlers through a public field that any handler can
 * reassign.
 */
using DalmeVik.Config.Items;
using System;

namespace DalmeVik.Config.Tool
{
    public class TagParameterViewEventArgs : EventArgs
    {
        public ItemNode Node;
        public TagParameterViewEventArgs(ItemNode node)
        {
            this.Node = node;
        }
    }
}
