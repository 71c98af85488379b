using System;
using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// A title label above a read-only, row-select grid. Both are built here, because subclasses use
    /// them in their own constructors. Double-click and keys on the grid reach this control's
    /// OnDoubleClick and OnKeyDown.
    /// </summary>
    public class GridWithTitle : UserControl
    {
        protected Label lblTitle;

        protected FlexGridEX grdList;

        /// <summary>
        /// 「GridWithTitle」クラスの新しいインスタンスを初期化します。
        /// </summary>
        public GridWithTitle()
        {
            lblTitle = new Label();
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 18;
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            grdList = new FlexGridEX();
            grdList.Dock = DockStyle.Fill;
            grdList.AllowEditing = false;
            grdList.ExtendLastCol = true;
            grdList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            grdList.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e); };
            grdList.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };

            // The grid is added first, so the title docks at the top before the grid fills the rest.
            Controls.Add(grdList);
            Controls.Add(lblTitle);
        }

        /// <summary>
        /// Drops the data rows; the header row and its texts stay.
        /// </summary>
        public virtual void Clear()
        {
            grdList.Rows.Count = grdList.Rows.Fixed;
        }
    }
}
