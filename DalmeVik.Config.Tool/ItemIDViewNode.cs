/*
 * Tree node for the item-ID view, which shows only enabled items and treats the root specially.
 * For the root, the child list is the enabled NormalItems of each enabled entry in the root's
 * NormalItems, so the root's direct children get no nodes of their own. For any other item it is
 * the item's enabled NormalItems, and only while that item is itself enabled. Name lookups return
 * at most one node with an exact, case-sensitive name and a normal verification result. Labels use
 * the item's OPC string, and Remove detaches only the tree node, leaving the underlying item in
 * the model, unlike the base class.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeVik.Config.Items;
using System.Collections;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// アイテムＩＤ表示情報ビューのツリーノードクラスです
    /// </summary>
    public class ItemIDViewNode : ItemNode
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="item">Itemをセットします。</param>
        public ItemIDViewNode(ItemManager item) : base(item)
        {
        }

        /// <summary>
        /// Item配列取得限です。
        /// </summary>
        protected override ItemManager[] Items
        {
            // AddAsNewNode and InternalUpdate read this list to decide which child nodes should
            // exist, so anything filtered out here never gets a node in this view.
            get
            {
                ItemManager tag = Tag;
                if (tag == null)
                {
                    return new ItemManager[0];
                }
                ArrayList targetItems = new ArrayList();
                // For the root the search starts one level down, so the view's top-level nodes are
                // the root's grandchildren.
                if (tag.ItemType == ItemType.Root)
                {
                    targetItems.AddRange(tag.NormalItems);
                }
                else
                {
                    targetItems.Add(tag);
                }

                ArrayList childItems = new ArrayList();
                foreach (ItemManager item in targetItems)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    // A disabled target contributes no children, even enabled ones.
                    if (!item.Enable)
                    {
                        continue;
                    }
                    foreach (ItemManager childItem in item.NormalItems)
                    {
                        if (childItem == null)
                        {
                            continue;
                        }
                        if (!childItem.Enable)
                        {
                            continue;
                        }
                        childItems.Add(childItem);
                    }
                }

                // ToArray with a type builds a typed ItemManager[]; an empty list gives an empty
                // array.
                return (ItemManager[])childItems.ToArray(typeof(ItemManager));
            }
        }

        /// <summary>
        /// 格納しているTagが現在有効であるかどうか示す値を取得します。
        /// </summary>
        protected override bool IsValidItem
        {
            get
            {
                ItemManager tag = Tag;
                // Returning false makes InternalUpdate remove this node, so an item that is
                // disabled disappears from this view on the next update.
                return tag != null && tag.Enable;
            }
        }

        /// <summary>
        /// ノードのインスタンスを作成します。
        /// </summary>
        /// <param name="newItem">新規に追加されたアイテム情報を示す ItemManager インスタンスのビューを取得又は設定します。</param>
        /// <returns>ノードインスタンスを返却します。</returns>
        protected override ItemNode CreateInstance(ItemManager newItem)
        {
            return new ItemIDViewNode(newItem);
        }

        /// <summary>
        /// イメージインデックスを取得します。
        /// </summary>
        /// <returns>イメージインデックスを返却します。</returns>
        protected override int GetImageIndex()
        {
            return ImageResource.GetItemIDViewImageIndex(Tag);
        }

        /// <summary>
        /// 指定した名前で検索を行い一致したノードを配列で返却します。
        /// </summary>
        /// <param name="name">検索する条件を大文字小文字を区別しないで指定します。</param>
        /// <returns>一致した ItemNode インスタンスの配列を返します。見つからない場合は 0 個の要素を含む配列を返します。</returns>
        protected override ItemNode[] GetNodes(string name)
        {
            // TreeNodeCollection.Find matches node keys (Name) ignoring case, and false limits the
            // search to direct children.
            TreeNode[] findNodes = Nodes.Find(name, false);
            if (findNodes == null || findNodes.Length == 0)
            {
                return new ItemNode[0];
            }

            foreach (TreeNode node in findNodes)
            {
                ItemIDViewNode itemIDViewNode = node as ItemIDViewNode;
                if (itemIDViewNode == null)
                {
                    continue;
                }
                ItemManager item = itemIDViewNode.Tag;
                // string.Compare without options is case-sensitive, which narrows the
                // case-insensitive key match to an exact name.
                if (string.Compare(name, item.Name) != 0)
                {
                    continue;
                }
                if (item.VerificationResult != ItemVerificationResult.Normal)
                {
                    continue;
                }
                // Only the first qualifying node is returned, so several children with the same
                // name give a single result.
                return new ItemNode[] { itemIDViewNode };
            }
            return new ItemNode[0];
        }

        /// <summary>
        /// ツリーノードのテキストを取得します。
        /// OPCの表示形式に準拠して返却します。
        /// </summary>
        /// <returns>ツリーノードのテキストを返却します。</returns>
        public override string ToString()
        {
            ItemManager tag = Tag;
            if (tag == null)
            {
                return string.Empty;
            }
            return tag.ToOpcString();
        }

        /// <summary>
        /// ツリーノードを削除します。
        /// </summary>
        public override void Remove()
        {
            ((TreeNode)this).Remove();
        }
    }

}
