/*
 * Tree node that wraps an ItemManager stored in the node's Tag and keeps the node's label, key
 * name and icon in step with that item. Subclasses supply the child items, icon index, node type
 * and validity through virtual members. Path lookups split a location at
 * ItemManager.ITEM_SEPARATOR and go down one child level per segment. AddItem adds the item to the
 * model, then builds nodes for it and its children recursively. Update walks the subtree, removes
 * nodes for invalid or detached items, refreshes the rest, adds nodes for new items and re-sorts.
 * Setting Tag or Text writes through to the model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeVik.Config.Items;
using System.Collections;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// ツリービューに表示するノードクラスです
    /// </summary>
    public class ItemNode : TreeNode, IComparer
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="item">Itemをセットします。</param>
        protected internal ItemNode(ItemManager item)
        {
            // AssignItem calls the virtual ToString and GetImageIndex from this constructor, so
            // subclass overrides run before the subclass constructor body and may only depend on
            // the tag.
            AssignItem(item);
        }

        /// <summary>
        /// 指定した名前で検索を行い一致したノードを配列で返却します。
        /// </summary>
        /// <param name="name">検索する条件を大文字小文字を区別しないで指定します。</param>
        /// <returns>一致した ItemNode インスタンスの配列を返します。見つからない場合は 0 個の要素を含む配列を返します。</returns>
        protected virtual ItemNode[] GetNodes(string name)
        {
            // The key match ignores case and covers direct children only; every found child must
            // be an ItemNode, because ToArray with a type throws InvalidCastException for any
            // other element.
            TreeNode[] findNodes = Nodes.Find(name, false);
            if (findNodes == null || findNodes.Length == 0)
            {
                return new ItemNode[0];
            }

            ArrayList childItems = new ArrayList(findNodes);
            return (ItemNode[])childItems.ToArray(typeof(ItemNode));
        }

        /// <summary>
        /// 指定したアイテムと一致するノードを返却します。
        /// </summary>
        /// <param name="item">検索する条件を指定します。</param>
        /// <returns>ItemNode インスタンスを返します。見つからない場合は null を返します。</returns>
        protected virtual ItemNode GetNode(ItemManager item)
        {
            if (item == null)
            {
                return null;
            }

            // Names can repeat, so the candidates from the name lookup are narrowed to the one
            // whose tag is the given item.
            ItemNode[] nodes = GetNodes(item.Name);
            foreach (ItemNode node in nodes)
            {
                if (node == null)
                {
                    continue;
                }
                if (node.Tag != item)
                {
                    continue;
                }
                return node;
            }
            return null;
        }

        //----------------------------------------------------------//
        #region IComparer メンバ

        /// <summary>
        /// 指定した 2 つのオブジェクトを比較し、値が等しいかどうかを判断し、Compare(Object, Object) メソッドを実装します。
        /// </summary>
        /// <param name="x">比較する最初のオブジェクト。</param>
        /// <param name="y">比較する 2 番目のオブジェクト。</param>
        /// <returns>相対値を返します。</returns>
        public int Compare(object x, object y)
        {
            // Nulls and non-ItemNode values sort after real nodes. Ties on text put normal items
            // before items with verification errors; for example, two nodes labelled "A" order the
            // verified one first.
            ItemNode itemNode1 = x as ItemNode;
            ItemNode itemNode2 = y as ItemNode;

            if (itemNode1 == null && itemNode2 == null) return 0;
            if (itemNode1 == null) return 1;
            if (itemNode2 == null) return -1;

            // The order follows the displayed Text, compared culture-sensitively and
            // case-sensitively, not the key Name.
            int compare = string.Compare(itemNode1.Text, itemNode2.Text);
            if (compare != 0)
            {
                return compare;
            }

            if (itemNode1.IsNormal == itemNode2.IsNormal) return 0;
            if (itemNode1.IsNormal) return -1;
            return 1;
        }

        #endregion
        //----------------------------------------------------------//

        /// <summary>
        /// 引数で指定したアイテムパス名と一致するを返却します（再帰）。
        /// </summary>
        /// <param name="name">アイテムパス名を指定します。</param>
        /// <returns>一致したアイテムノードを含んだ配列のインスタンスを返却します。</returns>
        public ItemNode[] Find(string name)
        {
            // An empty path returns null rather than an empty array; the recursive call below
            // turns that into no match.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            // Only the first separator splits the path. The first segment is matched among direct
            // children and the rest is resolved recursively under each match, so a path with three
            // segments descends three levels.
            int index = name.IndexOf(ItemManager.ITEM_SEPARATOR);
            string firstName = null;
            string subName = null;

            if (index > 0)
            {
                firstName = name.Substring(0, index);
                subName = name.Substring(index + 1);
            }
            else if (index == 0)
            {
                // A leading separator makes the first segment empty, so only children whose key is
                // empty can match it.
                firstName = string.Empty;
                subName = name.Substring(index + 1);
            }
            else
            {
                // Without a separator the whole name is one segment, and its matches are the final
                // result.
                firstName = name;
            }

            ItemNode[] subItems = GetNodes(firstName);
            if (subItems == null)
            {
                return new ItemNode[0];
            }
            if (subName == null)
            {
                return subItems;
            }

            ArrayList findNodes = new ArrayList();
            // Results from every matching branch are concatenated, so duplicate names at one level
            // can yield several nodes.
            foreach (ItemNode subItem in subItems)
            {
                if (subItem == null)
                {
                    continue;
                }
                // An empty last segment (a path ending in a separator) makes the recursive call
                // return null, which finds nothing here.
                findNodes.AddRange(subItem.Find(subName) ?? new ItemNode[0]);
            }

            return (ItemNode[])findNodes.ToArray(typeof(ItemNode));
        }

        /// <summary>
        /// 指定したアイテムと一致するノードを返却します。
        /// </summary>
        /// <param name="item">検索する条件を指定します。</param>
        /// <returns>ItemNode インスタンスを返します。見つからない場合は null を返します。</returns>
        public ItemNode Find(ItemManager item)
        {
            if (item == null)
            {
                return null;
            }

            // The location is resolved starting at this node's direct children; among the nodes
            // found, only the one whose tag is this item is returned.
            ItemNode[] nodes = Find(item.GetLocationString());
            foreach (ItemNode node in nodes)
            {
                if (node == null)
                {
                    continue;
                }
                if (node.Tag != item)
                {
                    continue;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// ツリーノードのテキストを取得します。
        /// プロサーバーの表示独自処理に準拠して返却します。
        /// </summary>
        /// <returns>ツリーノードのテキストを返却します。</returns>
        public override string ToString()
        {
            ItemManager item = Tag;
            if (item == null)
            {
                return string.Empty;
            }
            return item.ToProServerString();
        }

        /// <summary>
        /// TreeNode にItemの情報をセットします。
        /// </summary>
        /// <param name="item">ItemManager を指定します。</param>
        private void AssignItem(ItemManager item)
        {
            // The tag is set first because ToString and GetImageIndex both read it; a null item
            // clears the label, both icons, the tag and the key.
            if (item != null)
            {
                base.Tag = item;
                base.Text = ToString();

                int imageIndex = GetImageIndex();
                ImageIndex = imageIndex;
                SelectedImageIndex = imageIndex;

                // Name is the key that Nodes.Find, and so GetNodes and Find, search on.
                Name = item.Name;
                return;
            }

            base.Text = null;
            ImageIndex = -1;
            SelectedImageIndex = -1;
            base.Tag = null;
            Name = null;
        }

        /// <summary>
        ///  新規のアイテムをツリーノードの末尾に追加し、ノードを展開します。
        /// </summary>
        /// <param name="newItem">新規に追加されたアイテム情報を示す ItemManager インスタンスのビューを取得又は設定します。</param>
        /// <returns>ItemNode インスタンスを返却します。</returns>
        public ItemNode AddItem(ItemManager newItem)
        {
            return AddItem(newItem, true);
        }

        /// <summary>
        ///  新規のアイテムをツリーノードの末尾に追加し、ノードを展開します。
        /// </summary>
        /// <param name="newItem">新規に追加されたアイテム情報を示す ItemManager インスタンスのビューを取得又は設定します。</param>
        /// <param name="sort">並替を行うかどうかを指定します。</param>
        /// <returns>ItemNode インスタンスを返却します。</returns>
        public ItemNode AddItem(ItemManager newItem, bool sort)
        {
            if (newItem == null)
            {
                return null;
            }
            // The model gets the new item before any node exists; the tree changes follow under
            // BeginUpdate.
            Tag.Add(newItem);

            TreeView treeView = TreeView;
            try
            {
                if (treeView != null)
                {
                    // BeginUpdate suspends repainting while nodes are added and sorted, and the
                    // finally block makes sure EndUpdate runs even when adding throws.
                    treeView.BeginUpdate();
                }
                ItemNode node = AddAsNewNode(newItem);

                if (sort)
                {
                    // Sort calls BeginUpdate and EndUpdate again; the tree counts nested calls, so
                    // repainting resumes only after the outer EndUpdate.
                    Sort();
                }

                Expand();
                return node;
            }
            finally
            {
                if (treeView != null)
                {
                    treeView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// イメージインデックスを取得します。
        /// </summary>
        /// <returns>イメージインデックスを返却します。</returns>
        protected virtual int GetImageIndex()
        {
            // -1 means no icon, so base nodes show none.
            return -1;
        }

        /// <summary>
        /// ノードのインスタンスを作成します。
        /// </summary>
        /// <param name="newItem">新規に追加されたアイテム情報を示す ItemManager インスタンスのビューを取得又は設定します。</param>
        /// <returns>ノードインスタンスを返却します。</returns>
        protected virtual ItemNode CreateInstance(ItemManager newItem)
        {
            // Overrides make the recursive additions in AddAsNewNode create nodes of the subclass
            // type.
            return new ItemNode(newItem);
        }

        /// <summary>
        /// ノードを追加したあとの処理を記述します。
        /// </summary>
        /// <param name="newNode">新規追加されたノードを指定します。</param>
        protected virtual void AfrerAddAsNewNode(ItemNode newNode)
        {
        }

        /// <summary>
        /// Update メソッドで更新されたあとの処理を実装します。
        /// </summary>
        protected virtual void AfterUpdate()
        {
        }

        /// <summary>
        /// 所有している ItemManager インスタンスに変更が行われたあとの処理を実装します。
        /// </summary>
        protected virtual void AfterChangeItem()
        {
        }

        /// <summary>
        /// 新規に追加されたアイテムをノードに追加します。
        /// </summary>
        /// <param name="newItem">新規に追加されたアイテム情報を示すビューを取得又は設定します。</param>
        /// <returns>追加された ItemNode インスタンスを返却します。</returns>
        public virtual ItemNode AddAsNewNode(ItemManager newItem)
        {
            if (newItem == null)
            {
                return null;
            }

            // The node is attached before its children are built, and itemNode.Items applies the
            // subclass's filtering for the new node's own item.
            ItemNode itemNode = CreateInstance(newItem);
            Nodes.Add(itemNode);

            foreach (ItemManager childItem in itemNode.Items)
            {
                // Recursion on the child node builds the whole subtree depth-first; the
                // AfrerAddAsNewNode hook then runs on this parent once the child's subtree is
                // complete.
                itemNode.AddAsNewNode(childItem);
            }

            AfrerAddAsNewNode(itemNode);
            return itemNode;
        }

        /// <summary>
        /// 現在のアイテムの状況に合わせて表示を更新します。
        /// </summary>
        public void Update()
        {
            TreeView treeView = TreeView;
            TreeNode treeNode = null;
            try
            {
                if (treeView != null)
                {
                    treeView.BeginUpdate();
                    // The selection is captured before the update, because children can be
                    // removed, re-added or reordered during it; it is restored and scrolled into
                    // view afterward.
                    treeNode = treeView.SelectedNode;
                }
                InternalUpdate();
            }
            finally
            {
                if (treeView != null)
                {
                    treeView.EndUpdate();
                    if (treeNode != null)
                    {
                        treeView.SelectedNode = treeNode;
                        treeNode.EnsureVisible();
                    }
                }
            }
        }

        /// <summary>
        /// 現在のアイテムの状況に合わせて表示を更新します。
        /// </summary>
        private void InternalUpdate()
        {
            if (!IsValidItem)
            {
                // This calls the virtual Remove, which in the base class also removes the item
                // from the model.
                Remove();
                return;
            }

            // Re-applying the current tag refreshes the label, icon and key from the item.
            AssignItem(this.Tag);

            bool sort = false;
            // The children are copied first because removals below change Nodes while it is being
            // walked.
            ItemNode[] nodes = new ItemNode[Nodes.Count];
            Nodes.CopyTo(nodes, 0);
            Hashtable updated = new Hashtable();
            // The ItemNode loop variable casts each child, so every child must be an ItemNode.
            foreach (ItemNode node in nodes)
            {
                if (node == null)
                {
                    continue;
                }

                ItemManager item = node.Tag;
                // A child with no item, or whose item has no parent, is treated as detached and
                // its node is removed.
                if (item == null || item.ParentItem == null)
                {
                    node.Remove();
                    continue;
                }

                // node.Name still holds the old key, because the recursive call below reassigns
                // it; a difference means the item was renamed and the order may have changed.
                if (node.Name != item.Name)
                {
                    sort = true;
                }
                node.InternalUpdate();
                // Hashtable.Add throws on a duplicate key, so each item may back at most one child
                // node.
                updated.Add(item, node);
            }

            // Any child item that has no node yet gets a new subtree, and a sort is then forced.
            foreach (ItemManager item in Items)
            {
                if (item == null || updated.ContainsKey(item))
                {
                    continue;
                }
                AddAsNewNode(item);
                sort = true;
            }

            if (sort)
            {
                InternalSort();
            }

            AfterUpdate();
        }

        /// <summary>
        /// 現在のアイテムの状況に合わせて子ノードのソートを行います。
        /// </summary>
        private void InternalSort()
        {
            // The children are copied, sorted with this node as comparer, then cleared and
            // re-added. ArrayList.Sort is not stable, so nodes that compare equal may change their
            // relative order.
            ArrayList nodes = new ArrayList();
            nodes.AddRange(Nodes);
            nodes.Sort(this);
            Nodes.Clear();

            Nodes.AddRange((TreeNode[])nodes.ToArray(typeof(TreeNode)));
        }

        /// <summary>
        /// 現在のアイテムの状況に合わせて子ノードのソートを行います。
        /// </summary>
        public void Sort()
        {
            TreeView treeView = TreeView;
            TreeNode treeNode = null;
            try
            {
                if (treeView != null)
                {
                    treeView.BeginUpdate();
                    treeNode = treeView.SelectedNode;
                }
                InternalSort();
            }
            finally
            {
                if (treeView != null)
                {
                    treeView.EndUpdate();
                    if (treeNode != null)
                    {
                        treeView.SelectedNode = treeNode;
                        treeNode.EnsureVisible();
                    }
                }
            }
        }

        /// <summary>
        /// ItemManager インスタンスの変更を行います。
        /// </summary>
        /// <param name="newItem">新しく割り当てられるアイテム情報を示す ItemManager インスタンスのビューを取得又は設定します。</param>
        private void ChangeItem(ItemManager newItem)
        {
            ItemManager parentItem = null;

            ItemManager item = Tag;
            if (item != null)
            {
                parentItem = item.ParentItem;
            }

            if (parentItem != null)
            {
                // Without an old item or its parent, only the node's tag changes and the model is
                // left untouched.
                parentItem.ChangeItem(item, newItem);
            }

            // The tag is stored before the parent updates, so the parent's InternalUpdate sees the
            // new item on this node and refreshes or removes it before AfterChangeItem runs.
            base.Tag = newItem;

            ItemNode parent = Parent;
            if (parent != null)
            {
                parent.Update();
            }

            AfterChangeItem();
        }

        /// <summary>
        /// 所有している ItemManager 名を新しい名前に変更します。
        /// </summary>
        /// <param name="newName">新しい名前を指定します。</param>
        private void Rename(string newName)
        {
            // Comparing with the displayed Text, not item.Name, stops early when the label already
            // shows the new name.
            if (base.Text == newName)
            {
                return;
            }

            ItemManager item = Tag;
            if (item == null)
            {
                return;
            }

            // The item name, the label and the key all change together so that GetNodes can still
            // find the node; the parent then re-sorts its children.
            item.Name = newName;
            base.Text = newName;
            Name = newName;

            ItemNode parent = Parent;
            if (parent != null)
            {
                parent.Sort();
            }
        }

        /// <summary>
        /// ツリーノードを削除します。
        /// </summary>
        public virtual void Remove()
        {
            ItemManager item = Tag;
            if (item != null)
            {
                // The item leaves the model first, then the node is detached from the tree.
                item.Remove();
            }
            base.Remove();
        }

        /// <summary>
        ///  ツリー ビューでの このノードのラベル編集を開始します。
        /// </summary>
        public new void BeginEdit()
        {
            TreeView tree = TreeView;
            if (tree != null)
            {
                // TreeNode.BeginEdit requires LabelEdit on the tree, so it is switched on for the
                // whole tree; with no tree nothing happens.
                tree.LabelEdit = true;
                base.BeginEdit();
            }
        }

        /// <summary>
        /// 指定したパターンに一致するタグを検索します。
        /// </summary>
        /// <param name="pattern">検索条件となる式を指定します。</param>
        /// <returns>指定したパターンに一致するタグを返却します。</returns>
        public ItemManager[] FindTag(string pattern)
        {
            ItemManager item = Tag;
            if (item == null)
            {
                return new ItemManager[0];
            }
            return item.FindTag(pattern);
        }

        /// <summary>
        /// ツールストリップのメニューの使用可否状態を取得します。
        /// </summary>
        /// <returns>メニューの使用可否状態を示す MenuEnabledDictionary を返却します。</returns>
        public MenuEnabledDictionary GetMenusEnabled()
        {
            // Worked example for a top-level symbol tag: Delete and Modify are on, Rename,
            // AddTagGroup, AddTag, Find and NPXSymbolImport are off, and Enable depends on its
            // verification result and its parent.
            MenuEnabledDictionary menus = new MenuEnabledDictionary();
            bool isRoot = IsRoot;
            bool isTagWithDevice = IsTagWithDevice;
            bool isTagWithSymbol = IsTagWithSymbol;
            bool isTagGroup = IsTagGroup;
            bool isTagGroupWithSymbol = IsTagGroupWithSymbol;
            bool isTopLevelTag = IsTopLevelTag;
            bool isMachine = IsMachine;
            bool isSymbolSheet = IsSymbolSheet;
            bool isNormal = IsNormal;

            // && binds tighter than ||, so symbol tags and symbol groups can be deleted only at
            // the top level, while device tags and tag groups always can.
            menus[MenuID.Delete] = isTagWithDevice ||
                                   isTagGroup ||
                                  (isTagWithSymbol || isTagGroupWithSymbol) && isTopLevelTag;
            menus[MenuID.Rename] = CanModifyName;
            menus[MenuID.Modify] = isTagWithDevice || isTagWithSymbol;
            // A tag group can take sub-groups only at the top level, and both add commands require
            // a normal item.
            menus[MenuID.AddTagGroup] = (isMachine || isTagGroup && isTopLevelTag) && isNormal;
            menus[MenuID.AddTag] = (isMachine || isSymbolSheet || isTagGroup) && isNormal;
            menus[MenuID.Find] = !(isTagWithDevice || isTagWithSymbol);
            // Import is offered only for items of none of the listed kinds, such as machines or
            // symbol sheets, and only when they are normal.
            menus[MenuID.NPXSymbolImport] =
                 !(isRoot || isTagWithDevice || isTagWithSymbol || isTagGroup || isTagGroupWithSymbol) &&
                 isNormal;
            menus[MenuID.Enable] = CanSetEnable();

            return menus;
        }

        /// <summary>
        /// Root and node-category items can never toggle enable, and nested symbol items cannot
        /// either; any other item needs a normal verification result and an enabled parent, or no
        /// parent at all.
        /// </summary>
        private bool CanSetEnable()
        {
            if (IsRoot)
            {
                return false;
            }
            
            if (IsNodeCategory)
            {
                return false;
            }
            if (IsTagWithSymbol || IsTagGroupWithSymbol)
            {
                if (!IsTopLevelTag)
                {
                    return false;
                }
            }
            if (!IsNormal)
            {
                return false;
            }

            ItemManager item = Tag;
            if (item == null)
            {
                return false;
            }

            ItemManager parentItem = item.ParentItem;
            if (parentItem == null)
            {
                return true;
            }

            return parentItem.Enable;
        }

        /// <summary>
        /// ノードの子アイテムを取得します。
        /// </summary>
        protected virtual ItemManager[] Items
        {
            // Base nodes have no child items, so AddAsNewNode builds no subtree unless a subclass
            // overrides this.
            get { return new ItemManager[0]; }
        }

        /// <summary>
        /// ツリーノードのタグ情報を取得又は設定します。
        /// </summary>
        public new ItemManager Tag
        {
            get 
            {
                return base.Tag as ItemManager; 
            }
            set 
            {
                // Assigning Tag is not a plain store: it swaps the item in the parent model and
                // updates the parent node.
                ChangeItem(value);
            }
        }

        /// <summary>
        /// このツリーノードの見出しのテキストを取得又は設定します。
        /// </summary>
        public new string Text
        {
            get 
            {
                return base.Text; 
            }
            set 
            {
                // Setting Text renames the item and re-sorts the siblings, not just the label.
                Rename(value);
            }
        }

        /// <summary>
        /// 親ノードを取得します。
        /// </summary>
        public new ItemNode Parent
        {
            // Returns null for a top-level node or when the parent is a plain TreeNode.
            get { return base.Parent as ItemNode; }
        }

        /// <summary>
        /// Rootアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsRoot
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.Root;
            }
        }

        /// <summary>
        /// NodeCategoryアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsNodeCategory
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.NodeCategory;
            }
        }
        /// <summary>
        /// デバイスTagアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsTagWithDevice
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.TagWithDevice;
            }
        }
        /// <summary>
        /// シンボルTagアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsTagWithSymbol
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.TagWithSymbol;
            }
        }
        /// <summary>
        /// TagGroupアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsTagGroup
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.TagGroup;
            }
        }
        /// <summary>
        /// TopLevelTagアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsTopLevelTag
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.TagLevel == TagLevel.Level1;
            }
        }
        /// <summary>
        /// TagGroupWithSymbolアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsTagGroupWithSymbol
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.TagGroupWithSymbol;
            }
        }
        /// <summary>
        /// Noneアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsNone
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    // Unlike the other type checks, a missing item counts as None.
                    return true;
                }
                return item.ItemType == ItemType.None;
            }
        }
        /// <summary>
        /// Nodeアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsNode
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.Node;
            }
        }
        /// <summary>
        /// Machineアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsMachine
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.Machine;
            }
        }
        /// <summary>
        /// SymbolSheetアイテムであるかどうかを取得します。
        /// </summary>
        public bool IsSymbolSheet
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.ItemType == ItemType.SymbolSheet;
            }
        }
        /// <summary>
        /// 現在のItemに検証結果がないかどうかを取得します。
        /// </summary>
        public bool IsNormal
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }
                return item.VerificationResult == ItemVerificationResult.Normal;
            }
        }
        /// <summary>
        /// 現在のItemの名前変更可能かどうかを取得します。
        /// </summary>
        private bool CanModifyName
        {
            get
            {
                ItemManager item = Tag;
                if (item == null)
                {
                    return false;
                }

                // Device tags and tag groups can be renamed when they are normal or when their
                // Error is a DuplicateNameError, so a name clash can be cleared by renaming.
                bool tagWithDevice = IsTagWithDevice &&
                                    ( IsNormal || 
                                      (item.Error is DuplicateNameError));

                bool tagGroup = IsTagGroup &&
                                ( IsNormal ||
                                  (item.Error is DuplicateNameError));

                return tagWithDevice || tagGroup;
            }
        }

        /// <summary>
        /// 格納しているItemが現在有効であるかどうか示す値を取得します。
        /// </summary>
        protected virtual bool IsValidItem
        {
            // A node whose tag is null is removed on the next Update; subclasses can make this
            // test stricter.
            get { return Tag != null; }
        }
    }
}
