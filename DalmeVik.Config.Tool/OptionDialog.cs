/*
 * Edits the default TagParameter of each DataType that both ProServerDataType and DefaultParameter
 * know. SetOptionItems builds one root node with one child per such type, and each child's Tag
 * holds a clone of the stored default. Selecting a node shows its parameter in grdParams. Before
 * the selection moves, and again on OK, UpdateSelectedParameter verifies the grid's parameter and
 * stores it back on the node. OK then copies every node's parameter into the matching
 * DefaultParameter entry and calls DefaultParameter.Save; edits reach DefaultParameter only at
 * that point.
 */
#region Using

using System;
using System.Drawing;
using System.Windows.Forms;

using DalmeVik.Config.Items;

#endregion

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// デフォルト設定値ダイアログ
	/// </summary>
	public class OptionDialog : Form
	{
		#region Field

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TreeView tvOptionItems;
		/// <summary>
		/// Shows and edits the TagParameter of the selected tree node; its TagParameter property is
		/// read back by UpdateSelectedParameter.
		/// </summary>
		private DetailsParamGrid grdParams;

		#endregion      // "Field"

		#region コンストラクタ

		/// <summary>
		/// OptionDialog クラス の新しいインスタンスを初期化します。
		/// </summary>
		public OptionDialog()
		{
			//
			InitializeComponent();
		}

		#endregion      // "コンストラクタ"

		#region Method

		//------------------------------------------------------------
		// オーバーライド
		//------------------------------------------------------------

		/// <summary>
		/// Loadイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// 初期化
			this.Initialize();

			//
			base.OnLoad(e);
		}

		#endregion      // "Method"

		#region Private Method

		//------------------------------------------------------------
		// 初期化
		//------------------------------------------------------------

		/// <summary>
		/// 初期化メソッド
		/// </summary>
		private void Initialize()
		{
			// Resources come first because SetOptionItems uses the DefaultItem string for the root
			// node's text.
			this.SetResources();
			this.SetOptionItems();
		}

		private void SetResources()
		{
			this.Text            = this.GetStringResource("Title");
			btnOK.Text           = this.GetStringResource("OK");
			btnCancel.Text       = this.GetStringResource("Cancel");
		}

		/// <summary>
		/// リソースの文字列を取得します。
		/// </summary>
		/// <param name="name">文字列リソースの名前</param>
		/// <returns>文字列リソース</returns>
		private string GetStringResource(string name)
		{
			return ConfigResourceManager.GetString(GetType(), name);
		}

		private void SetOptionItems()
		{
			// Clearing first means a second call rebuilds the tree instead of adding another root.
			tvOptionItems.Nodes.Clear();

			// ツリー生成
			TreeNode dataTypesNodes = new TreeNode(
				this.GetStringResource("DefaultItem")
			);
			// Children follow the declaration order of the DataType values.
			foreach(DataType type in Enum.GetValues(typeof(DataType))) {
				// A type is listed only when both registries contain it, which guarantees the
				// lookups on the next two lines succeed.
				if(ProServerDataType.Contains(type) && DefaultParameter.Contains(type)) {
					DataTypeInfo dataType    = ProServerDataType.GetDataType(type);
					// Working on a clone means changes made in the grid stay off the shared
					// default until btnOK_Click copies them.
					TagParameter typeParam = (TagParameter)DefaultParameter.GetDefaultParameter(type).Clone();
					TreeNode typeNode        = new TreeNode(dataType.ToString());
					typeNode.Tag = typeParam;
					dataTypesNodes.Nodes.Add(typeNode);
				}
			}

			// 要素リストを追加
			tvOptionItems.Nodes.Add(dataTypesNodes);

			// ノードをすべて展開
			dataTypesNodes.Expand();

			//子ノードを選択
			tvOptionItems.SelectedNode = (0<dataTypesNodes.Nodes.Count) ? dataTypesNodes.Nodes[0] : null;
		}

		/// <summary>
		/// オプションパラメータを更新
		/// </summary>
		private void UpdateSelectedParameter()
		{
			// Null when the grid shows nothing, for example when a root node was selected.
			TagParameter typeParam = grdParams.TagParameter;
			if(typeParam == null) {
				return;
			}
			
			// オプションパラメータ値チェック
			typeParam.Verify();

			// ツリーを更新
			TreeNode typeNode = tvOptionItems.SelectedNode;
			// Verify has already run, so an exception from it propagates to the caller before
			// anything is stored on the node.
			if(typeNode == null) {
				return;
			}
			// The root node never gets a Tag here because the grid holds no parameter while it is
			// selected.
			typeNode.Tag = typeParam;
		}

		#endregion      // "Private Method"

		#region Event Handler

		/// <summary>
		/// ノード選択のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvOptionItems_AfterSelect(object sender, TreeViewEventArgs e)
		{
			//
			try {
				// 選択されたノードのパラメータを取得
				TagParameter typeParam = null;
				// The root node has no TagParameter, so selecting it passes null to the grid.
				if(e.Node != null) typeParam = (e.Node.Tag as TagParameter);

				//
				grdParams.ShowDetailsParameter(typeParam);
			}
			catch(Exception ex) {
				// 例外をメッセージボックスに表示
				ExceptionMessage.Show(ex, this.Text);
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
				// 表示されているオプションの更新
				UpdateSelectedParameter();

				// すべてのノードに対し、オプション値をチェックする。
				// ・ノードの要素数でループ
				foreach(TreeNode typeNode in tvOptionItems.Nodes[0].Nodes) {
					// Only the children of the single root are visited; the root exists once the
					// form has loaded.
					TagParameter typeParam = typeNode.Tag as TagParameter;
					if(typeParam != null) {
						// オプション値の更新
						DataType type = typeParam.DataType;
						// Types that DefaultParameter no longer contains are skipped silently.
						if(DefaultParameter.Contains(type)) {
							TagParameter defaultParam = DefaultParameter.GetDefaultParameter(type);
							// Writes into the registry's own instance, which DefaultParameter.Save
							// then persists.
							typeParam.CopyTo(defaultParam);
						}
					}
				}

				// デフォルトパラメータを保存
				DefaultParameter.Save();
			}
			catch(Exception ex) {
				// 例外メッセージを表示
				ExceptionMessage.Show(ex, this.Text);
				// ダイアログのクローズを中断
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// ノードを選択する前のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvOptionItems_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			//
			try {
				// 表示されているオプションの更新
				UpdateSelectedParameter();
			}
			catch(Exception ex) {
				// 例外メッセージを表示
				ExceptionMessage.Show(ex, this.Text);
				// ノードの選択を中断
				e.Cancel = true;
			}
		}

		#endregion      // "Event Handler"

		#region Windows フォーム デザイナで生成されたコード

		private System.ComponentModel.IContainer components;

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
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.tvOptionItems = new System.Windows.Forms.TreeView();
			this.grdParams = new DetailsParamGrid();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(422, 246);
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
			this.btnOK.Location = new System.Drawing.Point(328, 246);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 21);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// tvOptionItems
			// 
			this.tvOptionItems.HideSelection = false;
			this.tvOptionItems.Location = new System.Drawing.Point(8, 8);
			this.tvOptionItems.Name = "tvOptionItems";
			this.tvOptionItems.Size = new System.Drawing.Size(191, 217);
			this.tvOptionItems.TabIndex = 0;
			this.tvOptionItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOptionItems_AfterSelect);
			this.tvOptionItems.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvOptionItems_BeforeSelect);
			// 
			// grdParams
			// 
			this.grdParams.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
			this.grdParams.Location = new System.Drawing.Point(224, 8);
			this.grdParams.Name = "grdParams";
			this.grdParams.Size = new System.Drawing.Size(288, 217);
			this.grdParams.TabIndex = 1;
			// 
			// OptionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(522, 279);
			this.Controls.Add(this.grdParams);
			this.Controls.Add(this.tvOptionItems);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Option";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
