/*
 * Lists the child items that TargetItem.GetNPXItems(false) returns and hands back the ones the
 * user picks in SelectedItems. The caller must set TargetItem before the form loads, because
 * OnLoad runs Initialize and then SetSourceItems, which read it only once. A SymbolTagGroup whose
 * ContainsGroupArrayNPX() is true is still listed but greyed out. The grey ForeColor is the only
 * record of that state, and both the selection handler and the OK handler compare against it. OK
 * enables only when the selection holds at least one non-grey item, and OK copies just those items
 * into SelectedItems.
 */
#region Using

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DalmeVik.Config.Items;

#endregion

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// NPXImportDialog の概要の説明です。
	/// </summary>
	public class NPXImportDialog : Form
	{
		#region Constant

		/// <summary>
		/// Greyed rows are recognised by an exact ForeColor equality with this value, so any other
		/// use of this colour on a row would also exclude that row from import.
		/// </summary>
		private static readonly Color DISABLE_COLOR = SystemColors.ControlDark;

		#endregion      // "Constant"

		#region Field

		/// <summary>
		/// Read once, when the form loads; assigning it afterwards does not rebuild the list.
		/// </summary>
		private ItemManager   _TargetItem;
		/// <summary>
		/// Stays null until btnOK_Click collects at least one item, which covers Cancel and a
		/// failed OK.
		/// </summary>
		private ItemManager[] _SelectedItems;

		#endregion      // "Field"

		#region コンストラクタ

		/// <summary>
		/// NPXImportDialog クラス の新しいインスタンスを初期化します。
		/// </summary>
		public NPXImportDialog()
		{
			//
			InitializeComponent();
		}

		#endregion      // "コンストラクタ"

		#region Property

		/// <summary>
		/// 子要素をインポートする親アイテムを取得/設定します。
		/// </summary>
		public ItemManager TargetItem {
			get { return _TargetItem; }
			set { _TargetItem = value; }
		}

		/// <summary>
		/// インポートするアイテムの配列を取得します。
		/// </summary>
		public ItemManager[] SelectedItems {
			// Callers get an empty array rather than null when nothing was chosen, so a foreach
			// over the result needs no null check.
			get { return (_SelectedItems == null) ? (new ItemManager[0]) : _SelectedItems; }
			private set { _SelectedItems = value; }
		}

		#endregion      // "Property"

		#region Method

		//------------------------------------------------------------
		// オーバーライド
		//------------------------------------------------------------

		/// <summary>
		/// Load イベントを発生させます。
		/// </summary>
		/// <param name="e">イベント データを格納している System.EventArgs</param>
		protected override void OnLoad(EventArgs e)
		{
			//
			base.OnLoad(e);

			//
			try {
				// 初期化
				Initialize();
			}
			catch(Exception ex) {
				// A failure during loading shows the message but leaves the dialog open with
				// whatever rows were added before the exception.
				ExceptionMessage.Show(ex, this.Text);
			}
		}

		#endregion      // "Method"

		#region Private Method

		//------------------------------------------------------------
		// 初期化
		//------------------------------------------------------------

		/// <summary>
		/// 初期化を行います。
		/// </summary>
		private void Initialize()
		{
			// イメージリストの設定
			lvSourceItems.SmallImageList = ImageResource.ImageList;
			// ダイアログのテキストを設定
			SetResources();
			// ソースアイテムリストを生成
			SetSourceItems();
		}

		/// <summary>
		/// ダイアログのテキストを設定します。
		/// </summary>
		private void SetResources()
		{
			this.Text          = GetStringResource("Title");
			lblSourceItems.Text  = GetStringResource("SourceItems");
			headName.Text      = GetStringResource("Name");
			headDescription.Text = GetStringResource("Description");
			btnOK.Text         = GetStringResource("OK");
			btnCancel.Text     = GetStringResource("Cancel");
		}

		/// <summary>
		/// リソースのテキストを取得します。
		/// </summary>
		/// <param name="name">リソース名</param>
		/// <returns>リソースのテキスト</returns>
		private string GetStringResource(string name)
		{
			// The lookup is keyed by the runtime type of this form together with the given name.
			return ConfigResourceManager.GetString(GetType(), name);
		}

		//------------------------------------------------------------
		// ソース要素
		//------------------------------------------------------------

		/// <summary>
		/// ソースアイテムリストを生成します。
		/// </summary>
		private void SetSourceItems()
		{
			// リストをクリア
			lvSourceItems.Items.Clear();

			// 親要素がある場合
			ItemManager target = TargetItem;
			// A null target leaves the list empty, and so does a target whose IsTag is true; OK
			// then stays disabled because nothing can be selected.
			if(target != null) {
				// タグは無視
				if(!target.IsTag) {
					// NPXがない要素を取得
					foreach(ItemManager item in target.GetNPXItems(false)) {
						// Null entries from GetNPXItems are skipped and produce no row.
						if(item != null) {
							// インポートが必要な要素かどうかを判定する
							SymbolTagGroup grpItem = item as SymbolTagGroup;
							// Items that are not SymbolTagGroup are always treated as importable.
							bool isImportable      = true;
							if(grpItem != null) {
								// A group is greyed when ContainsGroupArrayNPX() returns true.
								isImportable = !grpItem.ContainsGroupArrayNPX();
							}

							// 表示項目を生成
							ListViewItem viewItem = new ListViewItem(
								new String[] { item.Name, item.Description },
								ImageResource.GetStationExplorerImageIndex(item)
							);

							// インポートが不要な場合は色を反転する
							if(!isImportable) {
								// Greyed rows can still be selected; btnOK_Click filters them out
								// again.
								viewItem.ForeColor = DISABLE_COLOR;
							}

							// 表示項目に要素を設定
							viewItem.Tag = item;

							// アイテムリストに追加
							lvSourceItems.Items.Add(viewItem);
						}
					}
				}
			}
		}

		/// <summary>
		/// アイテム選択のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lvSourceItems_ItemSelectionChanged(
			object sender, ListViewItemSelectionChangedEventArgs e
		)
		{
			// 要素をすべて選択不可にできるかどうかを判定する
			bool disableAll = true;
			// Recomputed over the whole current selection on every change. An empty selection
			// leaves disableAll true, so OK is disabled. For example, one grey row and one normal
			// row give true && false = false, so OK is enabled.
			foreach(ListViewItem item in lvSourceItems.SelectedItems) {
				if(item != null) {
					disableAll &= item.ForeColor == DISABLE_COLOR;
				}
			}

			// 要素が１つ以上選択可能の場合は OK ボタンを押せる
			btnOK.Enabled = !disableAll;
		}

		/// <summary>
		/// キー押下のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lvSourceItems_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl + A キー押下
			if(
				(e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A)
			) {
				// 要素をすべて選択
				foreach(ListViewItem item in lvSourceItems.Items) {
					// Ctrl+A also selects greyed rows. Each Selected change raises
					// ItemSelectionChanged, so the OK button state follows.
					if(item != null) {
						item.Selected = true;
					}
				}
			}
		}
	
		/// <summary>
		/// OK ボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			//
			try {
				// インポートする要素をリストアップ
				ArrayList items = new ArrayList();
				// Only rows that are selected, not grey and tagged with an ItemManager are
				// collected.
				foreach(ListViewItem item in lvSourceItems.SelectedItems) {
					if(item != null) {
						if(item.ForeColor != DISABLE_COLOR) {
							ItemManager selectedItem = item.Tag as ItemManager;
							if(selectedItem != null) {
								items.Add(selectedItem);
							}
						}
					}
				}
				// 要素が選択されていない場合
				if(items.Count <= 0) {
					// メッセージボックスを表示
					MessageBox.Show(
						GetStringResource("NotSelectItems"),
						this.Text,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
					// ダイアログのクローズを中断
					this.DialogResult = DialogResult.None;
					// The button's DialogResult is OK, so without the reset to None above the form
					// would close with nothing selected.
					return;
				}

				// インポートする要素リストを設定
				this.SelectedItems = (ItemManager[])(items.ToArray(typeof(ItemManager)));
			}
			catch(Exception ex) {
				// 例外をメッセージボックスに表示
				ExceptionMessage.Show(ex, this.Text);
				// ダイアログのクローズを中断
				this.DialogResult = DialogResult.None;
			}
		}

		#endregion      // "Private Method"

		#region Windows フォーム デザイナで生成されたコード

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblSourceItems;
		/// <summary>
		/// Sorting is Ascending, so rows are shown in name order, not in the order GetNPXItems
		/// returns them.
		/// </summary>
		private System.Windows.Forms.ListView lvSourceItems;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ColumnHeader headName;
		private System.Windows.Forms.ColumnHeader headDescription;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose(bool disposing)
		{
			// The components container is released only when disposing is true and the container
			// exists.
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSourceItems = new System.Windows.Forms.Label();
			this.lvSourceItems = new System.Windows.Forms.ListView();
			this.headName = new System.Windows.Forms.ColumnHeader();
			this.headDescription = new System.Windows.Forms.ColumnHeader();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSourceItems
			// 
			this.lblSourceItems.AutoSize = true;
			this.lblSourceItems.Location = new System.Drawing.Point(10, 9);
			this.lblSourceItems.Name = "lblSourceItems";
			this.lblSourceItems.Size = new System.Drawing.Size(35, 12);
			this.lblSourceItems.TabIndex = 0;
			this.lblSourceItems.Text = "label1";
			// 
			// lvSourceItems
			// 
			this.lvSourceItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lvSourceItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.headName,
				this.headDescription});
			this.lvSourceItems.FullRowSelect = true;
			this.lvSourceItems.HideSelection = false;
			this.lvSourceItems.Location = new System.Drawing.Point(8, 25);
			this.lvSourceItems.Name = "lvSourceItems";
			this.lvSourceItems.Size = new System.Drawing.Size(646, 232);
			this.lvSourceItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSourceItems.TabIndex = 1;
			this.lvSourceItems.UseCompatibleStateImageBehavior = false;
			this.lvSourceItems.View = System.Windows.Forms.View.Details;
			this.lvSourceItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvSourceItems_KeyDown);
			this.lvSourceItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSourceItems_ItemSelectionChanged);
			// 
			// headName
			// 
			this.headName.Text = "Name";
			this.headName.Width = 222;
			// 
			// headDescription
			// 
			this.headDescription.Text = "Description";
			this.headDescription.Width = 401;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(566, 279);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 21);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(472, 279);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 21);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// NPXImportDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(666, 312);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lvSourceItems);
			this.Controls.Add(this.lblSourceItems);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NPXImportDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "NPXImportDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
