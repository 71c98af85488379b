/*
 * Groups stations of one NodeType under a display name taken from string resources. Only Node
 * items of that type are accepted, and GetNPXItems lists the matching stations from the live
 * project.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace DalmeVik.Config.Items
{
    public class NodeCategory : ItemManager
    {
        #region Fields
        NodeType _CategoryType;
        #endregion

        #region Constructor
        /// <summary>
        /// The display name is looked up before CategoryType is set, since the base constructor
        /// takes it.
        /// </summary>
        public NodeCategory(NodeType categoryType)
            : base(GetCategoryName(categoryType))
        {
            CategoryType = categoryType;
        }
        #endregion

        #region Public Property
        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        /// <value>
        /// The type of the item.
        /// </value>
        public override ItemType ItemType
        {
            get { return ItemType.NodeCategory; }
        }

        /// <summary>
        /// カテゴリタイプ
        /// </summary>
        public NodeType CategoryType
        {
            get { return _CategoryType; }
            private set { _CategoryType = value; }
        }
        #endregion

        #region Utility
        /// <summary>
        /// カテゴリの表示名
        /// </summary>
        public static string GetCategoryName(NodeType nodeType)
        {
            // The enum member's name is the resource key, so the display name follows the NodeType
            // member name.
            return GetStringResource(Enum.GetName(typeof(NodeType), nodeType));
        }

        private static string GetStringResource(string resourceName)
        {
            return ConfigResourceManager.GetString(typeof(NodeCategory), resourceName);
        }
        #endregion

        #region protected Method
        internal override void InternalAdd(ItemManager newItem)
        {
            Node node = newItem as Node;
            // Items that are not Nodes, or Nodes of another type, are dropped silently.
            if (node == null) return;
            if (node.NodeType != CategoryType) return;

            base.InternalAdd(newItem);
        }
        #endregion

        #region public Method

        public override ItemManager[] GetNPXItems(bool readAllChildren)
        {
            // Building NPXInformation queries the project for its node count. Nodes are read
            // without children so that only the matching ones are loaded in depth.
            NPXInformation npxInfo = new NPXInformation();
            Node[] nodes = npxInfo.GetNodes(false);
            ArrayList list = new ArrayList();
            if (nodes != null)
            {
                foreach (Node node in nodes)
                {
                    if (node == null) continue;
                    if (node.NodeType != CategoryType) continue;

                    list.Add(node);
                }
            }
            if (readAllChildren)
            {
                foreach (Node node in list)
                {
                    ItemManager[] childItems = node.GetNPXItems(true);
                    node.AddRange(childItems);
                }
            }
            // The matching nodes are returned, not added to this category.
            return (ItemManager[])list.ToArray(typeof(ItemManager));
        }

        #endregion
    }
}
