namespace DalmeVik.Config.Tool
{
    partial class NPXImportErrorDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NPXImportErrorDialog));
            this.lblListTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.grdImportError = new DalmeVik.Config.Tool.FlexGridEX();
            ((System.ComponentModel.ISupportInitialize)(this.grdImportError)).BeginInit();
            this.SuspendLayout();
            // 
            // lblListTitle
            // 
            this.lblListTitle.AutoSize = true;
            this.lblListTitle.Location = new System.Drawing.Point(14, 14);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Size = new System.Drawing.Size(0, 12);
            this.lblListTitle.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(592, 238);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 21);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // grdImportError
            // 
            this.grdImportError.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdImportError.AllowEditing = false;
            this.grdImportError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdImportError.ColumnInfo = "3,0,0,0,0,80,Columns:0{Width:175;}\t1{Width:149;}\t";
            this.grdImportError.ExtendLastCol = true;
            this.grdImportError.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdImportError.Location = new System.Drawing.Point(10, 29);
            this.grdImportError.Name = "grdImportError";
            this.grdImportError.Rows.Count = 1;
            this.grdImportError.Rows.DefaultSize = 16;
            this.grdImportError.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdImportError.Size = new System.Drawing.Size(670, 194);
            this.grdImportError.StyleInfo = resources.GetString("grdImportError.StyleInfo");
            this.grdImportError.TabIndex = 2;
            // 
            // NPXImportErrorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 269);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblListTitle);
            this.Controls.Add(this.grdImportError);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NPXImportErrorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NPXImportErrorDialog";
            ((System.ComponentModel.ISupportInitialize)(this.grdImportError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FlexGridEX grdImportError;
        private System.Windows.Forms.Label lblListTitle;
        private System.Windows.Forms.Button btnClose;
    }
}
