/*
 * Shows a tag configuration as a tree and turns the tree's right-click menu and Delete key into
 * public events that a host form handles. ShowTagConfiguration clears the tree and builds one
 * StationExplorerNode root with one child per node category. A right-click on a node selects it,
 * sets each menu item's Enabled from that node's GetMenusEnabled dictionary, and then attaches the
 * popup menu. Most menu actions only raise events. The control itself does the rename, through
 * label editing, and the enable toggle, and then raises ItemNameChanged or ItemEnableChanged.
 * Rename turns on LabelEdit, and AfterLabelEdit turns it off again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool {

	/// <summary>
	/// ステーションエクスプローラ
	/// </summary>
	public class StationExplorer : UserControl, IMenu, IRemove {

		/// <summary>
		/// The only child control. The code expects its nodes to be ItemNode or
		/// StationExplorerNode; the casts elsewhere return null for any other node type.
		/// </summary>
		private System.Windows.Forms.TreeView tvStationExplorer;
		/// <summary>
		/// This is only set as the tree's ContextMenuStrip in the MouseDown handler, so no popup
		/// appears until a node has been right-clicked.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip popupMenu;
		private System.Windows.Forms.ToolStripMenuItem miDelete;
		private System.Windows.Forms.ToolStripMenuItem miRename;
		private System.Windows.Forms.ToolStripMenuItem miModify;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem miAddTagGroup;
		private System.Windows.Forms.ToolStripMenuItem miAddTag;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem miFind;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem miNPXSymbolImport;
		/// <summary>
		/// CheckOnClick is true, so Checked has already flipped by the time the Click handler runs.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem miEnable;
		/// <summary>
		/// This separator is hidden or shown together with miEnable.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator miSeparator1;
		/// <summary>
		/// Owns popupMenu and is disposed in Dispose.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// ステーションエクスプローラが選択された時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void AfterSelectEventHandler(object sender, TreeViewEventArgs e);

		/// <summary>
		/// 削除メニューをクリックした時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void DeleteMenuClickEventHandler(object sender, EventArgs e);

		/// <summary>
		/// 変更メニューをクリックした時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void ModifyMenuClickEventHandler(object sender, EventArgs e);

		/// <summary>
		/// タグ追加メニューをクリックした時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void AddTagMenuClickEventHandler(object sender, EventArgs e);

		/// <summary>
		/// 検索メニューをクリックした時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void FinTagMenuClickEventHandler(object sender, EventArgs e);

		/// <summary>
		/// NPX Symbol の取り込みメニューをクリックした時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void NpxSymbolImportClickEventHandler(object sender, EventArgs e);

		/// <summary>
		/// アイテムの名前が変わった時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void ItemNameChangedEventHandler(object sender, ItemNameChangedEventArgs e);

		/// <summary>
		/// アイテム有効化が変更された時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void ItemEnableChangedEventHandler(object sender, TreeViewEventArgs e);


		/// <summary>
		/// タググループ追加メニューをクリックした時のデリゲートです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void AddTagGroupMenuClickEventHandler(object sender, EventArgs e);


		/// <summary>
		/// ステーションエクスプローラが選択された時に起きるイベントです。
		/// </summary>
		public event AfterSelectEventHandler AfterSelect;

		/// <summary>
		/// 削除メニューをクリックした時に起きるイベントです。
		/// </summary>
		public event DeleteMenuClickEventHandler DeleteMenuClick;

		/// <summary>
		/// 変更メニューをクリックした時に起きるイベントです。
		/// </summary>
		public event ModifyMenuClickEventHandler ModifyMenuClick;

		/// <summary>
		/// タグ追加メニューをクリックした時に起きるイベントです。
		/// </summary>
		public event AddTagMenuClickEventHandler AddTagMenuClick;

		/// <summary>
		/// 検索メニューをクリックした時に起きるイベントです。
		/// </summary>
		public event FinTagMenuClickEventHandler FindTagMenuClick;

		/// <summary>
		/// NPX Symbol の取り込みメニューをクリックした時に起きるイベントです。
		/// </summary>
		public event NpxSymbolImportClickEventHandler NpxSymbolImportClick;

		/// <summary>
		/// アイテムの名前が変わった時に起きるイベントです。
		/// </summary>
		public event ItemNameChangedEventHandler ItemNameChanged;

		/// <summary>
		/// アイテム有効化が変更された時に起きるイベントです。
		/// </summary>
		public event ItemEnableChangedEventHandler ItemEnableChanged;


		/// <summary>
		/// タググループ追加メニューをクリックした時に起こるイベント
		/// </summary>
		public event AddTagGroupMenuClickEventHandler AddTagGroupMenuClick;


		/// <summary>
		/// 初期化処理
		/// </summary>
		public StationExplorer() {
			//
			// Control コンストラクタ
			//
			InitializeComponent();
		}

		/// <summary>
		/// 内包する TreeView を取得します。
		/// </summary>
		public TreeView View {
			// Hands out the inner tree itself, so callers can change its nodes without going
			// through this control.
			get {
				return this.tvStationExplorer;
			}
		}

		/// <summary>
		/// SelectedNode
		/// </summary>
		public ItemNode SelectedNode {
			get {
				// Returns null when nothing is selected or when the selected node is not an
				// ItemNode.
				return this.tvStationExplorer.SelectedNode as ItemNode;
			}
			set {
				// Selecting a different node fires the tree's AfterSelect handler, and so this
				// control's AfterSelect event as well.
				this.tvStationExplorer.SelectedNode = value;
			}
		}

		/// <summary>
		/// RootNode
		/// </summary>
		public StationExplorerNode RootNode {
			get {
				// The root is taken to be the first top-level node. The result is null when the
				// tree is empty or when that node is not a StationExplorerNode.
				if (this.tvStationExplorer.Nodes.Count > 0) {
					return this.tvStationExplorer.Nodes[0] as StationExplorerNode;
				}
				return null;
			}
			private set {
				if (this.tvStationExplorer.Nodes.Count > 0) {
					// Replacing index 0 keeps a single root instead of appending a second one.
					this.tvStationExplorer.Nodes[0] = value;
				} else {
					this.tvStationExplorer.Nodes.Add(value);
				}
			}
		}


		/// <summary>
		/// 引数で指定した config を TreeView に表示します。
		/// </summary>
		/// <param name="config"></param>
		public void ShowTagConfiguration(TagConfig config) {

			// Clears before building, so if building fails the tree is left empty and not
			// half-filled.
			this.Clear();

			try {
				// Painting is suspended while nodes are built, and the finally block always
				// resumes it, even when building throws; otherwise the tree would stay frozen.
				this.tvStationExplorer.BeginUpdate();

				// A null config throws here, after the tree has already been cleared.
				StationExplorerNode node = new StationExplorerNode(config.RootItem);
				// Adds one child per category, in the order GetNodeCategoriesOrder returns.
				foreach (NodeCategory nodeCategory in config.GetNodeCategoriesOrder()) {
					node.AddAsNewNode(nodeCategory);
				}
				// The subtree is built and expanded while still detached, so the tree receives it
				// complete in one step.
				node.ExpandAll();
				this.RootNode = node;

			} finally {
				this.tvStationExplorer.EndUpdate();
			}
		}

		/// <summary>
		/// このコントロールのリソースを設定する
		/// </summary>
		private void SetResources() {
			// These texts replace the ones the designer resources applied in InitializeComponent.
			// Only Delete, AddTagGroup, AddTag and Find get images below.
			this.miDelete.Text = ConfigResourceManager.GetMenuString("Edit.Delete");
			this.miRename.Text = ConfigResourceManager.GetMenuString("Edit.Rename");
			this.miModify.Text = ConfigResourceManager.GetMenuString("Edit.Modify");
			this.miAddTagGroup.Text = ConfigResourceManager.GetMenuString("Edit.AddTagGroup");
			this.miAddTag.Text = ConfigResourceManager.GetMenuString("Edit.AddTag");
			this.miFind.Text = ConfigResourceManager.GetMenuString("Edit.TagFind");
			this.miNPXSymbolImport.Text = ConfigResourceManager.GetMenuString("Edit.NPXSymbolImport");
			this.miEnable.Text = ConfigResourceManager.GetMenuString("Edit.Enable");

			// 削除
			this.miDelete.Image = ImageResource.GetImage(ImageIndex.Delete);

			// タググループ
			this.miAddTagGroup.Image = ImageResource.GetImage(ImageIndex.NewGroup);

			// タグ追加
			this.miAddTag.Image = ImageResource.GetImage(ImageIndex.NewTag);

			// タグ検索
			this.miFind.Image = ImageResource.GetImage(ImageIndex.TagFind);
		}

		/// <summary>
		/// このコントロールで使用するリソースから、引数で指定したリソースを取得する
		/// </summary>
		/// <param name="resourceName"></param>
		/// <returns></returns>
		private string GetStringResource(string resourceName) {
			// Looks up the string by this control's runtime type. It is used for the rename error
			// message.
			return ConfigResourceManager.GetString(this.GetType(), resourceName);
		}

		/// <summary>
		/// TreeView を初期化します。
		/// </summary>
		private void Clear() {
			// Mono keeps SelectedNode on a removed node after Nodes.Clear, so it is dropped first.
			this.tvStationExplorer.SelectedNode = null;
			// After this, RootNode returns null and Find returns null until a configuration is
			// shown again.
			this.tvStationExplorer.Nodes.Clear();
		}

		/// <summary>
		/// Load イベントハンドラです。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e) {
			// Runs before base.OnLoad, so Load subscribers already see the image list and the
			// localized menu.
			this.tvStationExplorer.ImageList = ImageResource.ImageList;
			this.SetResources();
			base.OnLoad(e);
		}

		/// <summary>
		/// OnAfterSelect イベントを発生させます。
		/// </summary>
		/// <param name="e"></param>
		private void OnAfterSelect(TreeViewEventArgs e) {
			//
			// OnAfterSelectイベントをデリゲーターに送信する
			//
			if (this.AfterSelect != null) {
				// Every On* raiser checks for null first, so an event with no subscriber is
				// dropped silently.
				this.AfterSelect(this, e);
			}

		}

		/// <summary>
		/// 削除メニューをクリックした時に OnDeleteMenuClick イベントを発生させます。
		/// </summary>
		private void OnDeleteMenuClick() {

			if (this.DeleteMenuClick != null) {
				// The event carries no node. The only selection information this control exposes
				// is SelectedNode.
				this.DeleteMenuClick(this, new EventArgs());
			}
		}

		/// <summary>
		/// 変更メニューをクリックした時に OnModifyMenuClick イベントを発生させます。
		/// </summary>
		private void OnModifyMenuClick() {

			if (this.ModifyMenuClick != null) {
				this.ModifyMenuClick(this, new EventArgs());
			}
		}

		/// <summary>
		/// タグ追加メニューをクリックした時に OnAddTagMenuClick イベントを発生させます。
		/// </summary>
		private void OnAddTagMenuClick() {

			if (this.AddTagMenuClick != null) {
				this.AddTagMenuClick(this, new EventArgs());
			}
		}

		/// <summary>
		/// 検索メニューをクリックした時に OnFindTagMenuClick イベントを発生させます。
		/// </summary>
		private void OnFindTagMenuClick() {

			if (this.FindTagMenuClick != null) {
				this.FindTagMenuClick(this, new EventArgs());
			}
		}

		/// <summary>
		/// NPX Symbol の取り込みメニューをクリックした時に OnNPXSymbolImportClick イベントを発生させます。
		/// </summary>
		private void OnNPXSymbolImportClick() {

			if (this.NpxSymbolImportClick != null) {
				this.NpxSymbolImportClick(this, new EventArgs());
			}
		}

		/// <summary>
		/// アイテムの名前が変わった時に OnItemNameChangedイベントを発生させます。
		/// </summary>
		/// <param name="newItem"></param>
		private void OnItemNameChanged(ItemManager newItem) {

			if (this.ItemNameChanged != null) {
				// The renamed node's Tag is passed as the ItemManager in the event args.
				this.ItemNameChanged(this, new ItemNameChangedEventArgs(newItem));
			}
		}

		/// <summary>
		/// アイテムの有効化が変更された時に OnItemEnabledChanged イベントを発生させます。
		/// </summary>
		/// <param name="node"></param>
		private void OnItemEnableChanged(StationExplorerNode node) {

			if (this.ItemEnableChanged != null) {
				// This constructor leaves Action as TreeViewAction.Unknown. Only e.Node is
				// meaningful.
				this.ItemEnableChanged(this, new TreeViewEventArgs(node));
			}
		}

		/// <summary>
		/// タググループ追加メニューをクリックした時に OnAddTagGroupMenuClick イベントを発生させます
		/// </summary>
		private void OnAddTagGroupMenuClick() {
			if (this.AddTagGroupMenuClick != null) {
				this.AddTagGroupMenuClick(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 引数で渡した ItemNode に対応したメニューの有効、無効を設定し、メニューの有効、無効の情報がある
		/// MenuEnabledDictionary を返します。
		/// </summary>
		/// <param name="selectedItem"></param>
		/// <returns>メニューの有効、無効の情報がある MenuEnabledDictionary</returns>
		private MenuEnabledDictionary SetMenusEnabled(ItemNode selectedItem) {
			// メニューをすべて無効にしておく
			this.miDelete.Enabled = false;
			// Everything is disabled first, so a null selection leaves every item disabled.
			this.miRename.Enabled = false;
			this.miModify.Enabled = false;
			this.miAddTagGroup.Enabled = false;
			this.miAddTag.Enabled = false;
			this.miFind.Enabled = false;
			this.miNPXSymbolImport.Enabled = false;
			this.miEnable.Enabled = false;

			if (selectedItem == null) {
				// Callers of GetMenusEnabled receive null when nothing is selected.
				return null;
			}

			// 各アイテムのGetMenusEnabledによってメニューの有効無効の情報を受け取る
			MenuEnabledDictionary allowedMenus = this.SelectedNode.GetMenusEnabled();

			// 削除メニューの有効無効を設定
			this.miDelete.Enabled = allowedMenus[MenuID.Delete];

			// 名前変更メニューの有効無効を設定
			this.miRename.Enabled = allowedMenus[MenuID.Rename];

			// 変更メニューの有効無効を設定
			this.miModify.Enabled = allowedMenus[MenuID.Modify];

			// タググループ追加メニューの有効無効を設定
			this.miAddTagGroup.Enabled = allowedMenus[MenuID.AddTagGroup];

			// AddTagメニューの有効無効を設定
			this.miAddTag.Enabled = allowedMenus[MenuID.AddTag];

			// 検索メニューの有効無効を設定
			this.miFind.Enabled = allowedMenus[MenuID.Find];

			// NPX Symbol取り込みメニューの有効無効を設定
			this.miNPXSymbolImport.Enabled = allowedMenus[MenuID.NPXSymbolImport];

			// 有効化メニューの有効無効を設定
			this.miEnable.Enabled = allowedMenus[MenuID.Enable];

			// The dictionary is returned so that a caller can apply the same enabled states
			// elsewhere.
			return allowedMenus;
		}

		/// <summary>
		/// 選択している Node の名前の変更を開始します。
		/// </summary>
		public void Rename() {
			// Only StationExplorerNode instances can be renamed; for any other selection this does
			// nothing.
			StationExplorerNode selectedNode = this.tvStationExplorer.SelectedNode as StationExplorerNode;
			if (selectedNode == null) {
				return;
			}

			// BeginEdit needs LabelEdit to be true. It is otherwise kept false so that clicking a
			// label does not start an edit, and AfterLabelEdit resets it.
			this.tvStationExplorer.LabelEdit = true;
			selectedNode.BeginEdit();
		}

		/// <summary>
		/// 引数で指定した item を含む ItemNode を返します。
		/// </summary>
		/// <param name="item"> 検索対象になる Item</param>
		/// <returns>引数で指定した item を含む ItemNode</returns>
		public ItemNode Find(ItemManager item) {
			// A null item or an empty tree yields null without searching.
			if (item == null) {
				return null;
			}

			StationExplorerNode root = this.RootNode;
			if (root == null) {
				return null;
			}

			// The search is delegated to the root node's own Find over its subtree.
			return root.Find(item);
		}


		/// <summary>
		/// SetMenusEnabled メソッドを呼び出し、MenuEnabledDictionaryを返します。
		/// </summary>
		/// <returns></returns>
		public MenuEnabledDictionary GetMenusEnabled() {
			// As a side effect, this also updates the Enabled state of every context menu item.
			return this.SetMenusEnabled(this.SelectedNode);
		}

		/// <summary>
		/// 選択している Node を削除します。
		/// </summary>
		/// <returns>削除した StationExplorerNode を格納した配列</returns>
		public ItemNode[] Remove() {
			// With no selection this returns an empty array, not null, so callers can always
			// iterate the result.
			StationExplorerNode selectedNode = this.tvStationExplorer.SelectedNode as StationExplorerNode;
			if (selectedNode == null) {
				return (new ItemNode[0]);
			}
			// Detaches the node, with its children, from the tree. The node object is returned so
			// the caller can still act on it.
			selectedNode.Remove();

			return (new ItemNode[] { selectedNode });
		}


		/// <summary>
		/// 選択ノード変更イベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvStationExplorer_AfterSelect(object sender, TreeViewEventArgs e) {
			// The tree's args are forwarded unchanged, so the sender is this control while e.Node
			// is the tree's node.
			this.OnAfterSelect(e);
		}

		/// <summary>
		/// 削除メニューをクリックした時のイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miDelete_Click(object sender, EventArgs e) {
			this.OnDeleteMenuClick();
		}

		/// <summary>
		/// 変更メニューをクリックした時のイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miModify_Click(object sender, EventArgs e) {
			this.OnModifyMenuClick();
		}

		/// <summary>
		/// タグ追加メニューをクリックした時のイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miAddTag_Click(object sender, EventArgs e) {
			this.OnAddTagMenuClick();
		}

		/// <summary>
		/// NPX Symbol メニューをクリックした時のイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miNPXSymbolImport_Click(object sender, EventArgs e) {
			this.OnNPXSymbolImportClick();
		}

		/// <summary>
		/// ツリーのノードでマウスのボタンが押された時のイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvStationExplorer_MouseDown(object sender, MouseEventArgs e) {

			// Only right clicks are handled here; left-click selection is left to the tree.
			if (e.Button != MouseButtons.Right)
				return;

			// Coordinates are in client space. Clicking empty space returns null, which leaves
			// both the previous menu state and the ContextMenuStrip as they were.
			StationExplorerNode selectedNode = this.tvStationExplorer.GetNodeAt(e.X, e.Y) as StationExplorerNode;
			if (selectedNode == null) {
				return;
			}

			// マウスカーソルの位置にあるノードを選択状態にする
			this.tvStationExplorer.SelectedNode = selectedNode;

			// Menu states are computed for the clicked node before the popup is shown.
			this.SetMenusEnabled(selectedNode);

			//ルートと、NodeCategoryは非表示
			bool visible = (selectedNode.IsRoot == false) && (selectedNode.IsNodeCategory == false);
			// For example, a category node has IsNodeCategory true, so visible is false and both
			// Enable and its separator disappear.
			this.miEnable.Visible = visible;
			this.miSeparator1.Visible = visible;

			// Mirrors the node's current state, so the CheckOnClick toggle produces the opposite
			// value.
			this.miEnable.Checked = selectedNode.Enable;

			// Assigned before the tree opens its context menu for this right-click.
			this.tvStationExplorer.ContextMenuStrip = this.popupMenu;
		}


		/// <summary>
		/// Tree のキーが押された時のイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvStationExplorer_KeyDown(object sender, KeyEventArgs e) {

			// Only the Delete key is handled.
			if (e.KeyCode != Keys.Delete) {
				return;
			}

			// This depends on the Enabled state left by the most recent SetMenusEnabled call, from
			// the last right-click or GetMenusEnabled.
			if (this.miDelete.Enabled == false) {
				return;
			}

			this.OnDeleteMenuClick();
		}

		/// <summary>
		/// Node の名前が編集された時のイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvStationExplorer_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {

			try {
				// Cancelling stops the tree from applying e.Label itself. Text is set explicitly
				// only on a real change: an Esc, which gives a null label, or an unchanged "Tag1"
				// raises no event.
				e.CancelEdit = true;
				StationExplorerNode editedNode = e.Node as StationExplorerNode;
				if (editedNode != null) {
					if (e.Label != null && e.Label != editedNode.Text) {
						editedNode.Text = e.Label;
						// An exception from a subscriber reaches the catch below, and by then Text
						// has already been changed.
						this.OnItemNameChanged(editedNode.Tag);
					}

					//選択状態にする
					this.tvStationExplorer.SelectedNode = editedNode;

					// Ends editing mode, so a later rename has to call BeginEdit again.
					editedNode.EndEdit(false);
				}

				// LabelEdit goes back off so that clicks cannot start an edit.
				this.tvStationExplorer.LabelEdit = false;

			} catch (Exception ex) {
				// If the failure happened before LabelEdit was reset, it is still true, so the
				// BeginEdit that follows reopens editing on the same node.
				ExceptionMessage.Show(ex, this.GetStringResource("RenameError"));
				e.Node.BeginEdit();
			}

		}

		/// <summary>
		/// タググループ追加メニューをクリックした時に処理を投げる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miAddTagGroup_Click(object sender, EventArgs e) {
			this.OnAddTagGroupMenuClick();
		}


		/// <summary>
		/// "名前の変更"メニューがクリックされた場合 ItemName の編集を開始します。
		/// </summary>
		/// <param name="sender">
		/// イベントのソース。</param>
		/// <param name="e">
		/// イベント データを格納している EventArgs。</param>
		private void miRename_Click(object sender, EventArgs e) {
			// The menu item and the public Rename method follow the same path.
			this.Rename();
		}


		/// <summary>
		/// 検索メニューをクリックした時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miFind_Click(object sender, EventArgs e) {
			this.OnFindTagMenuClick();
		}


		/// <summary>
		/// "有効化"メニューがクリックされた場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miEnable_Click(object sender, EventArgs e) {

			//クリックされた時点では ToolStripMenuItem.Checked プロパティが Toggle されているから、
			//現在の Node の Enable プロパティにセットすれば今の miEnable.Checked の状態を反映する。
			StationExplorerNode selectedNode = this.SelectedNode as StationExplorerNode;
			// Null when nothing is selected or when the selection is not a StationExplorerNode.
			if (selectedNode == null) {
				return;
			}

			// For example, an enabled node sets Checked to true at MouseDown; the click toggles it
			// to false, so the node becomes disabled.
			selectedNode.Enable = this.miEnable.Checked;
			// Raised after the node has been updated, so subscribers read the new Enable value.
			this.OnItemEnableChanged(selectedNode);
		}


		protected override void Dispose(bool disposing) {
			// This disposes the container that owns popupMenu; the tree is disposed by the base
			// class as a child control.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// フォームのデザインに必要なメソッドです
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StationExplorer));
			this.tvStationExplorer = new System.Windows.Forms.TreeView();
			this.popupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miEnable = new System.Windows.Forms.ToolStripMenuItem();
			this.miSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.miRename = new System.Windows.Forms.ToolStripMenuItem();
			this.miModify = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.miAddTagGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.miAddTag = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.miFind = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.miNPXSymbolImport = new System.Windows.Forms.ToolStripMenuItem();
			this.popupMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvStationExplorer
			// 
			this.tvStationExplorer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.tvStationExplorer, "tvStationExplorer");
			this.tvStationExplorer.HideSelection = false;
			this.tvStationExplorer.ItemHeight = 17;
			this.tvStationExplorer.Name = "tvStationExplorer";
			this.tvStationExplorer.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvStationExplorer_AfterLabelEdit);
			this.tvStationExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvStationExplorer_AfterSelect);
			this.tvStationExplorer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvStationExplorer_KeyDown);
			this.tvStationExplorer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvStationExplorer_MouseDown);
			// 
			// popupMenu
			// 
			this.popupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEnable,
            this.miSeparator1,
            this.miDelete,
            this.miRename,
            this.miModify,
            this.toolStripSeparator5,
            this.miAddTagGroup,
            this.miAddTag,
            this.toolStripSeparator6,
            this.miFind,
            this.toolStripSeparator7,
            this.miNPXSymbolImport});
			this.popupMenu.Name = "popupMenu";
			resources.ApplyResources(this.popupMenu, "popupMenu");
			// 
			// miEnable
			// 
			this.miEnable.CheckOnClick = true;
			this.miEnable.Name = "miEnable";
			resources.ApplyResources(this.miEnable, "miEnable");
			this.miEnable.Click += new System.EventHandler(this.miEnable_Click);
			// 
			// miSeparator1
			// 
			this.miSeparator1.Name = "miSeparator1";
			resources.ApplyResources(this.miSeparator1, "miSeparator1");
			// 
			// miDelete
			// 
			this.miDelete.Name = "miDelete";
			resources.ApplyResources(this.miDelete, "miDelete");
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// miRename
			// 
			this.miRename.Name = "miRename";
			resources.ApplyResources(this.miRename, "miRename");
			this.miRename.Click += new System.EventHandler(this.miRename_Click);
			// 
			// miModify
			// 
			this.miModify.Name = "miModify";
			resources.ApplyResources(this.miModify, "miModify");
			this.miModify.Click += new System.EventHandler(this.miModify_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// miAddTagGroup
			// 
			this.miAddTagGroup.Name = "miAddTagGroup";
			resources.ApplyResources(this.miAddTagGroup, "miAddTagGroup");
			this.miAddTagGroup.Click += new System.EventHandler(this.miAddTagGroup_Click);
			// 
			// miAddTag
			// 
			this.miAddTag.Name = "miAddTag";
			resources.ApplyResources(this.miAddTag, "miAddTag");
			this.miAddTag.Click += new System.EventHandler(this.miAddTag_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// miFind
			// 
			this.miFind.Name = "miFind";
			resources.ApplyResources(this.miFind, "miFind");
			this.miFind.Click += new System.EventHandler(this.miFind_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// miNPXSymbolImport
			// 
			this.miNPXSymbolImport.Name = "miNPXSymbolImport";
			resources.ApplyResources(this.miNPXSymbolImport, "miNPXSymbolImport");
			this.miNPXSymbolImport.Click += new System.EventHandler(this.miNPXSymbolImport_Click);
			// 
			// StationExplorer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tvStationExplorer);
			this.Name = "StationExplorer";
			this.popupMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
