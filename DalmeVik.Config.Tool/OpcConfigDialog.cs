/*
 * Edits OpcConfig.CurrentConfig: the tag configuration file name, the simulation settings (enabled
 * flag, interval and file) and the output-log-disable flag. OnLoad runs Initialize before
 * base.OnLoad. Initialize sets the interval spinner's range and step from Simulation's constants,
 * applies resource text and copies the current settings into the controls. On OK,
 * SaveOpcConfiguration writes the controls back into the same config object and saves it. If that
 * throws, the dialog stays open. The CTT wait time has no control; it is kept in _CTTWaitTime from
 * load to save so that it is written back unchanged.
 */
#region Using

using System;
using System.Windows.Forms;
using DalmeVik.Config;
using DalmeVik.Config.IO;
using DalmeVik.Config.OpcConfiguration;

#endregion

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// OpcConfigDialog の概要の説明です。
	/// </summary>
	public class OpcConfigDialog : Form
	{
		#region Field
		//------------------------------------------------------------
		// フィールド
		//------------------------------------------------------------
		/// <summary>
		/// CTT 連続出力待ち時間
		/// </summary>
		private ushort _CTTWaitTime;
		#endregion      // "Field"

		#region コンストラクタ

		/// <summary>
		/// OpcConfigDialog クラス の新しいインスタンスを初期化します。
		/// </summary>
		public OpcConfigDialog()
		{
			//
			InitializeComponent();
		}

		#endregion      // "コンストラクタ"
		
		#region Propety

		/// <summary>
		/// シミュレーション機能の有効/無効を取得/設定します。
		/// </summary>
		private bool SimulationEnabled {
			// The checkbox is the single source of the enabled state.
			get { return chkSimulation.Checked; }
			set {
				// チェックボックスの設定
				if(chkSimulation.Checked != value) {
					// Assigning Checked raises CheckedChanged, whose handler calls this setter
					// again with the now-equal value; the comparison keeps that nested call from
					// assigning again.
					chkSimulation.Checked = value;
				}

				// コントロール類の変更
				foreach(Control ctrl in grpSimulation.Controls) {
						// Every control inside grpSimulation follows the flag. chkSimulation sits
						// directly on the form, outside the group, so it stays clickable.
						ctrl.Enabled = value;
				}
			}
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
			// 初期化
			this.Initialize();

			//
			base.OnLoad(e);
		}
		
		#endregion      // "Method"

		#region Private Method

		//------------------------------------------------------------
		// プライベートメソッド
		//------------------------------------------------------------
		/// <summary>
		/// 初期化を行います。
		/// </summary>
		private void Initialize()
		{
			// An exception in any step below skips the remaining steps, so the controls may show
			// only part of the settings.
			try {
				// 数値アップダウンの上下限値を設定
				this.udSimInterval.Minimum = (decimal)DalmeVik.Config.OpcConfiguration.Simulation.MinInterval;
				this.udSimInterval.Maximum = (decimal)DalmeVik.Config.OpcConfiguration.Simulation.MaxInterval;
				// Starting at Minimum keeps the spinner in range when config.Simulation is null
				// and no stored interval is loaded.
				this.udSimInterval.Value   = (decimal)DalmeVik.Config.OpcConfiguration.Simulation.MinInterval;
				// NumericUpDown_Leave also uses this step, to round typed values down to a
				// multiple of it.
				this.udSimInterval.Increment = (decimal)DalmeVik.Config.OpcConfiguration.Simulation.IncrementUnit;

				// テキストリソースをロード
				this.SetResources();

				// 設定情報を更新
				this.LoadOpcConfiguration();
			}
			catch(Exception e) {
				ExceptionMessage.Show(e, this.Text);
			}
		}

		/// <summary>
		/// テキストリソースを設定します。
		/// </summary>
		private void SetResources()
		{
			this.Text            = this.GetStringResource("Title");
			this.lblConfigFile.Text = this.GetStringResource("TagConfigFile");
			chkSimulation.Text   = this.GetStringResource("Simulation");
			this.lblSimInterval.Text   = this.GetStringResource("SimulationInterval");
			this.lblSimFile.Text       = this.GetStringResource("SimulationFile");
			btnOK.Text           = this.GetStringResource("OK");
			btnCancel.Text       = this.GetStringResource("Cancel");

			// ログ出力の無効化
			chkLogDisable.Text = GetStringResource("LogDisable");
		}

		/// <summary>
		/// OPC 設定情報をロードします。
		/// </summary>
		private void LoadOpcConfiguration()
		{
			// The dialog reads from and writes to this same shared instance, so the next
			// SaveOpcConfiguration call saves the edits in place.
			OpcConfig config = OpcConfig.CurrentConfig;

			// XMLファイル名
			TagConfiguration xmlConfig = config.TagConfiguration;
			// With no TagConfiguration, the text box keeps its empty designer text.
			if(xmlConfig != null) {
				txtConfigFile.Text = xmlConfig.FileName;
			}

			// シミュレーション情報
			Simulation simConfig = config.Simulation;
			// With no Simulation section, simulation is shown as disabled, and the group's
			// controls are greyed by the property setter.
			if(simConfig != null) {
				this.SimulationEnabled = simConfig.Enabled;
				// An Interval outside Minimum..Maximum is shown at the nearer limit, so the file
				// name, CTT wait time and log flag below are still loaded.
				this.udSimInterval.Value = Math.Max(this.udSimInterval.Minimum, Math.Min(this.udSimInterval.Maximum, (decimal)simConfig.Interval));
				txtSimFile.Text           = simConfig.FileName;
			}
			else {
				this.SimulationEnabled = false;
			}

			// CTT連続出力待ち時間を取得
			_CTTWaitTime = config.CTTWaitTime;

			// ログ出力の無効/有効
			chkLogDisable.Checked = config.OutputLogDisable;
		}

		/// <summary>
		/// OPC 設定情報を保存します。
		/// </summary>
		private void SaveOpcConfiguration()
		{
			// Expects TagConfiguration and Simulation to be non-null. A NullReferenceException
			// here reaches btnOK_Click, which keeps the dialog open.
			OpcConfig config = OpcConfig.CurrentConfig;
			config.TagConfiguration.FileName = txtConfigFile.Text;

			// シミュレーション情報
			Simulation simConfig = config.Simulation;
			simConfig.Enabled  = this.chkSimulation.Checked;
			// The decimal-to-int cast drops any fractional part.
			simConfig.Interval = (int)this.udSimInterval.Value;
			simConfig.FileName = txtSimFile.Text;

			// CTT連続出力待ち時間を設定
			config.CTTWaitTime = _CTTWaitTime;

			// ログ出力の無効/有効
			config.OutputLogDisable = chkLogDisable.Checked;

			// 設定情報を保存
			config.Save();
		}

		/// <summary>
		/// 文字列リソースを取得します。
		/// </summary>
		/// <param name="resourceName">リソースの名前</param>
		/// <returns>文字列リソース</returns>
		private string GetStringResource(string resourceName)
		{
			// base.GetType() returns the same runtime type as GetType(), so resource names are
			// looked up for this form's type.
			return ConfigResourceManager.GetString(base.GetType(), resourceName);
		}
		#endregion      // "Private Method"

		#region Event Handler

		//------------------------------------------------------------
		// イベントメソッド
		//------------------------------------------------------------

		/// <summary>
		/// OK ボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// On success, the button's DialogResult of OK closes the form; on failure the handler
			// resets it to None.
			try {
				// OPC 設定情報の保存
				this.SaveOpcConfiguration();
			}
			catch(Exception ex) {
				// 例外情報をメッセージに出力
				ExceptionMessage.Show(ex, this.Text);
				// ダイアログのクローズを中断
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// XML 参照ボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRefXml_Click(object sender, EventArgs e)
		{
			try {
				// ファイル選択ダイアログの生成
				OpenFileDialog fileDialog = new OpenFileDialog();

				// ファイル選択ダイアログのパラメータの設定
				fileDialog.DefaultExt = this.GetStringResource("ConfigDefaultExt");
				// The extension and filter strings come from resources, so changing the file type
				// means editing the resources.
				fileDialog.Filter     = this.GetStringResource("ConfigFilter");

				// 要素設定ファイル名の取得
				string tagFileName = this.txtConfigFile.Text;
				// The start folder is derived from the current text, so the dialog opens near the
				// file already named.
				fileDialog.InitialDirectory = ConfigDirectory.SelectTargetDirectory(tagFileName);
				fileDialog.FileName         = tagFileName;

				// ファイル選択ダイアログの表示
				if(fileDialog.ShowDialog(this) == DialogResult.Cancel) {
					// Cancelling keeps the text box unchanged.
					return;
				}

				// 要素設定ファイル名の更新
				this.txtConfigFile.Text = fileDialog.FileName;
			}
			catch(Exception ex) {
				// 例外情報をメッセージに出力
				ExceptionMessage.Show(ex, this.Text);
			}
		}

		/// <summary>
		/// CSV 参照ボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRefCsv_Click(object sender, EventArgs e)
		{
			try {
				// ファイル選択ダイアログの生成
				OpenFileDialog fileDialog = new OpenFileDialog();

				// ファイル選択ダイアログのパラメータの設定
				fileDialog.DefaultExt = this.GetStringResource("CsvDefaultExt");
				// Same flow as btnRefXml_Click, but with the CSV resource strings and the
				// simulation file box.
				fileDialog.Filter     = this.GetStringResource("CsvFilter");

				// シミュレーション用ファイル名の取得
				string simFileName = this.txtSimFile.Text;
				fileDialog.InitialDirectory = ConfigDirectory.SelectTargetDirectory(simFileName);
				fileDialog.FileName         = simFileName;

				// ファイル選択ダイアログの表示
				if(fileDialog.ShowDialog(this) == DialogResult.Cancel) {
					// Cancelling keeps the simulation file name unchanged.
					return;
				}

				// シミュレーション用ファイル名の更新
				this.txtSimFile.Text = fileDialog.FileName;
			}
			catch(Exception ex) {
				// 例外情報をメッセージに出力
				ExceptionMessage.Show(ex, this.Text);
			}
		}
	
		/// <summary>
		/// SIMULATION ボックスクリック時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkSimulation_CheckedChanged(object sender, EventArgs e)
		{
			// シミュレーション機能を有効/無効を設定
			this.SimulationEnabled = this.chkSimulation.Checked;
		}
		
		/// <summary>
		/// フォーマットが間違っていたら正常値にする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NumericUpDown_Leave(object sender, EventArgs e)
		{
			// Handlers attached to anything other than a NumericUpDown do nothing.
			NumericUpDown numeric = sender as NumericUpDown;
			if(numeric==null){
				return;
			}
			decimal increment = numeric.Increment;
			// Rounds down to a whole number of steps. With Increment 100 and Value 250, 250 / 100
			// = 2.5, the cast gives 2, and Value becomes 200.
			int work = (int)(numeric.Value / increment);
			numeric.Value = work * increment;
			// Rewrites the displayed text so that it shows the snapped value.
			numeric.Text = numeric.Value.ToString();
		}
		#endregion      // "Event Handler"

		#region Windows フォーム デザイナで生成されたコード

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblConfigFile;
		private System.Windows.Forms.TextBox txtConfigFile;
		private System.Windows.Forms.Button btnRefXml;
		private System.Windows.Forms.GroupBox grpSimulation;
		private System.Windows.Forms.Button btnRefCsv;
		private System.Windows.Forms.TextBox txtSimFile;
		private System.Windows.Forms.Label lblSimFile;
		/// <summary>
		/// Its range and step come from Simulation's constants at load time, not from the designer.
		/// </summary>
		private System.Windows.Forms.NumericUpDown udSimInterval;
		private System.Windows.Forms.Label lblSimInterval;
		private System.Windows.Forms.CheckBox chkSimulation;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Unit label shown beside the interval spinner; it is enabled and disabled together with
		/// the rest of grpSimulation.
		/// </summary>
		private System.Windows.Forms.Label lblms2;
		private System.Windows.Forms.CheckBox chkLogDisable;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose call, not from finalisation.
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
			this.lblConfigFile = new System.Windows.Forms.Label();
			this.txtConfigFile = new System.Windows.Forms.TextBox();
			this.btnRefXml = new System.Windows.Forms.Button();
			this.grpSimulation = new System.Windows.Forms.GroupBox();
			this.lblms2 = new System.Windows.Forms.Label();
			this.btnRefCsv = new System.Windows.Forms.Button();
			this.txtSimFile = new System.Windows.Forms.TextBox();
			this.lblSimFile = new System.Windows.Forms.Label();
			this.udSimInterval = new System.Windows.Forms.NumericUpDown();
			this.lblSimInterval = new System.Windows.Forms.Label();
			this.chkSimulation = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkLogDisable = new System.Windows.Forms.CheckBox();
			this.grpSimulation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udSimInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// lblConfigFile
			// 
			this.lblConfigFile.AutoSize = true;
			this.lblConfigFile.Location = new System.Drawing.Point(6, 6);
			this.lblConfigFile.Name = "lblConfigFile";
			this.lblConfigFile.Size = new System.Drawing.Size(105, 12);
			this.lblConfigFile.TabIndex = 0;
			this.lblConfigFile.Text = "TagConfigFileName";
			// 
			// txtConfigFile
			// 
			this.txtConfigFile.Location = new System.Drawing.Point(8, 21);
			this.txtConfigFile.Name = "txtConfigFile";
			this.txtConfigFile.Size = new System.Drawing.Size(263, 19);
			this.txtConfigFile.TabIndex = 1;
			// 
			// btnRefXml
			// 
			this.btnRefXml.Location = new System.Drawing.Point(277, 21);
			this.btnRefXml.Name = "btnRefXml";
			this.btnRefXml.Size = new System.Drawing.Size(24, 19);
			this.btnRefXml.TabIndex = 2;
			this.btnRefXml.Text = "...";
			this.btnRefXml.UseVisualStyleBackColor = true;
			this.btnRefXml.Click += new System.EventHandler(this.btnRefXml_Click);
			// 
			// grpSimulation
			// 
			this.grpSimulation.Controls.Add(this.lblms2);
			this.grpSimulation.Controls.Add(this.btnRefCsv);
			this.grpSimulation.Controls.Add(this.txtSimFile);
			this.grpSimulation.Controls.Add(this.lblSimFile);
			this.grpSimulation.Controls.Add(this.udSimInterval);
			this.grpSimulation.Controls.Add(this.lblSimInterval);
			this.grpSimulation.Location = new System.Drawing.Point(8, 89);
			this.grpSimulation.Name = "grpSimulation";
			this.grpSimulation.Size = new System.Drawing.Size(367, 89);
			this.grpSimulation.TabIndex = 5;
			this.grpSimulation.TabStop = false;
			// 
			// lblms2
			// 
			this.lblms2.AutoSize = true;
			this.lblms2.Location = new System.Drawing.Point(166, 31);
			this.lblms2.Name = "lblms2";
			this.lblms2.Size = new System.Drawing.Size(20, 12);
			this.lblms2.TabIndex = 8;
			this.lblms2.Text = "ms";
			// 
			// btnRefCsv
			// 
			this.btnRefCsv.Location = new System.Drawing.Point(328, 54);
			this.btnRefCsv.Name = "btnRefCsv";
			this.btnRefCsv.Size = new System.Drawing.Size(24, 19);
			this.btnRefCsv.TabIndex = 11;
			this.btnRefCsv.Text = "...";
			this.btnRefCsv.UseVisualStyleBackColor = true;
			this.btnRefCsv.Click += new System.EventHandler(this.btnRefCsv_Click);
			// 
			// txtSimFile
			// 
			this.txtSimFile.Location = new System.Drawing.Point(85, 54);
			this.txtSimFile.Name = "txtSimFile";
			this.txtSimFile.Size = new System.Drawing.Size(237, 19);
			this.txtSimFile.TabIndex = 10;
			// 
			// lblSimFile
			// 
			this.lblSimFile.AutoSize = true;
			this.lblSimFile.Location = new System.Drawing.Point(16, 59);
			this.lblSimFile.Name = "lblSimFile";
			this.lblSimFile.Size = new System.Drawing.Size(53, 12);
			this.lblSimFile.TabIndex = 9;
			this.lblSimFile.Text = "FileName";
			// 
			// udSimInterval
			// 
			this.udSimInterval.Location = new System.Drawing.Point(85, 29);
			this.udSimInterval.Name = "udSimInterval";
			this.udSimInterval.Size = new System.Drawing.Size(79, 19);
			this.udSimInterval.TabIndex = 7;
			this.udSimInterval.Leave += new System.EventHandler(this.NumericUpDown_Leave);
			// 
			// lblSimInterval
			// 
			this.lblSimInterval.AutoSize = true;
			this.lblSimInterval.Location = new System.Drawing.Point(16, 31);
			this.lblSimInterval.Name = "lblSimInterval";
			this.lblSimInterval.Size = new System.Drawing.Size(43, 12);
			this.lblSimInterval.TabIndex = 6;
			this.lblSimInterval.Text = "Interval";
			// 
			// chkSimulation
			// 
			this.chkSimulation.AutoSize = true;
			this.chkSimulation.Location = new System.Drawing.Point(19, 88);
			this.chkSimulation.Name = "chkSimulation";
			this.chkSimulation.Size = new System.Drawing.Size(80, 16);
			this.chkSimulation.TabIndex = 4;
			this.chkSimulation.Text = "checkBox1";
			this.chkSimulation.UseVisualStyleBackColor = true;
			this.chkSimulation.CheckedChanged += new System.EventHandler(this.chkSimulation_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(192, 192);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 21);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(286, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 21);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// chkLogDisable
			// 
			this.chkLogDisable.AutoSize = true;
			this.chkLogDisable.Location = new System.Drawing.Point(8, 56);
			this.chkLogDisable.Name = "chkLogDisable";
			this.chkLogDisable.Size = new System.Drawing.Size(122, 16);
			this.chkLogDisable.TabIndex = 3;
			this.chkLogDisable.Text = "Output Log Disable";
			this.chkLogDisable.UseVisualStyleBackColor = true;
			// 
			// OpcConfigDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(381, 220);
			this.Controls.Add(this.chkLogDisable);
			this.Controls.Add(this.chkSimulation);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpSimulation);
			this.Controls.Add(this.btnRefXml);
			this.Controls.Add(this.txtConfigFile);
			this.Controls.Add(this.lblConfigFile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpcConfigDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "OpcConfigDialog";
			this.grpSimulation.ResumeLayout(false);
			this.grpSimulation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udSimInterval)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
