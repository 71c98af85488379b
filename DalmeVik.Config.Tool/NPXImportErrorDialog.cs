/*
 * Shows a modal dialog that lists import errors in a grid, with one row per error giving the node
 * or machine, the symbol and the message. The caller passes the errors to ShowDialog(owner,
 * errorInfos), which fills the grid before the form is shown. On load, the title, label, column
 * headers and button text are read from string resources. Once the dialog is visible, a warning
 * message box appears over it.
 */
using DalmeVik.Config.Items;
using System;
using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
    public partial class NPXImportErrorDialog : Form
    {
        #region Member variable(s)...

        /// <summary>
        /// Values double as grid column indexes, and the member names in declaration order are the
        /// resource keys for the header cells, so reordering or renaming members changes both.
        /// </summary>
        private enum ColIndex
        {
            NodeMachine = 0,
            Symbol = 1,         // Symbol
            ErrorMessage = 2,   // Error
        }


        #endregion Member variable(s)...

        #region Constructor(s)...

        public NPXImportErrorDialog()
        {
            this.InitializeComponent();
        }

        #endregion Constructor(s)...

        #region Overridden methods...

        protected override void OnLoad(System.EventArgs e)
        {
            this.Initialize();
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Called after base.OnShown so the warning opens once the dialog is visible, with the
            // dialog as its owner.
            MessageBox.Show(this.GetStringResource("Message"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }


        #endregion Overridden methods...

        #region Method(s)...

        private void Initialize()
        {
            this.SetResources();
        }

        private void SetResources()
        {
            // リソース
            this.Text = this.GetStringResource("Title");
            this.lblListTitle.Text = this.GetStringResource("ListTitle");
            string[] names = Enum.GetNames(typeof(ColIndex));
            for (int i = 0; i < names.Length; i++)
            {
                // Row 0 holds the headers, and column i gets the resource named like member i; for
                // example, column 1 gets "Symbol".
                this.grdImportError[0, i] = this.GetStringResource(names[i]);
            }
            this.btnClose.Text = this.GetStringResource("Close");
        }
        private string GetStringResource(string name)
        {
            return ConfigResourceManager.GetString(this.GetType(), name);
        }

        private void ShowErrorInfos(ImportErrorInfo[] errorInfos)
        {
            // 初期化
            this.grdImportError.Clear();

            // エラー情報チェック
            if (errorInfos == null)
            {
                return;
            }

            try
            {
                this.grdImportError.Redraw = false;

                // エラー情報設定
                int rowIndex = 0;
                // Rows are sized for every entry up front, and entries skipped for a null info or
                // null item leave trailing rows that are trimmed below; for example, 1 fixed row
                // and 5 errors with 2 skipped gives 6 rows, cut to 4.
                this.grdImportError.Rows.Count = this.grdImportError.Rows.Fixed + errorInfos.Length;
                foreach (ImportErrorInfo errorInfo in errorInfos)
                {
                    if (errorInfo == null)
                    {
                        continue;
                    }

                    ItemManager errorItem = errorInfo.ErrorItem;
                    if (errorItem == null)
                    {                        
                        continue;
                    }

                    C1.Win.C1FlexGrid.Row row = this.grdImportError.Rows[this.grdImportError.Rows.Fixed + rowIndex];                    
                    Node node = errorItem.GetNode();
                    Machine machine = errorItem.GetMachine();
                    // A machine's full name wins over the node name, and if both are null the cell
                    // stays empty.
                    if (machine != null)
                    {
                        row[(int)ColIndex.NodeMachine] = machine.GetFullName();
                    }
                    else if (node != null)
                    {
                        row[(int)ColIndex.NodeMachine] = node.Name;
                    }                    
                    ISymbol symbol = errorItem as ISymbol;
                    // Items that are symbols show their full symbol name, and other items show
                    // their plain name.
                    row[(int)ColIndex.Symbol] = symbol != null ? symbol.FullSymbolName : errorItem.Name;
                    row[(int)ColIndex.ErrorMessage] = errorInfo.Message;
                    rowIndex++;
                }
                this.grdImportError.Rows.Count = this.grdImportError.Rows.Fixed + rowIndex;

                // 再配置
                this.grdImportError.AutoSizeRows();
            }
            finally
            {
                // Redraw is restored even if filling the grid throws.
                this.grdImportError.Redraw = true;
            }
        }
        public void ShowDialog(IWin32Window owner, ImportErrorInfo[] errorInfos)
        {
            this.ShowErrorInfos(errorInfos);
            // The grid is filled before the form loads, so the header text from OnLoad is written
            // afterwards.
            base.ShowDialog(owner);
        }
        #endregion Method(s)...
    }
}
