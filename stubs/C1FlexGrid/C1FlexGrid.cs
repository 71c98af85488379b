// Stand-in for C1.Win.C1FlexGrid.dll, the ComponentOne FlexGrid for Windows Forms, which no package
// registry here serves. A small working grid written from its callers in the tool
// (DalmeVik.Config.Tool): it holds rows of cells with images and user data, draws them under the fixed
// (header) rows, selects a row by mouse and keyboard, and edits a cell in a TextBox or ComboBox
// overlay. It starts with one fixed row and one column and has only the members the code uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum { None }

    public enum FocusRectEnum { None }

    public enum SelectionModeEnum { Default, Row }

    /// <summary>
    /// WithFocus highlights the cursor row only while the grid has the focus.
    /// </summary>
    public enum HighLightEnum { WithFocus, Always }

    /// <summary>
    /// The cell of an edit; setting Cancel refuses the edit.
    /// </summary>
    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; private set; }

        public int Col { get; private set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// One grid row: its cells by column, their images and an object of the caller's.
    /// </summary>
    public class Row
    {
        readonly C1FlexGrid grid;
        internal readonly Dictionary<int, object> data = new Dictionary<int, object>();
        internal readonly Dictionary<int, Image> images = new Dictionary<int, Image>();
        internal int height = -1;

        internal Row(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        public object this[int col]
        {
            get
            {
                object value;
                data.TryGetValue(col, out value);
                return value;
            }
            set
            {
                data[col] = value;
                grid.Invalidate();
            }
        }

        public object UserData { get; set; }

        /// <summary>
        /// -1 once the row has been removed.
        /// </summary>
        public int Index
        {
            get { return grid.Rows.list.IndexOf(this); }
        }
    }

    /// <summary>
    /// The rows, fixed (header) rows first; Count includes them.
    /// </summary>
    public class RowCollection
    {
        readonly C1FlexGrid grid;
        internal readonly List<Row> list = new List<Row>();
        int fixedCount = 1;

        internal RowCollection(C1FlexGrid grid)
        {
            this.grid = grid;
            DefaultSize = 18;
            list.Add(new Row(grid));
        }

        /// <summary>
        /// Grows or shrinks at the end; new rows are empty.
        /// </summary>
        public int Count
        {
            get { return list.Count; }
            set
            {
                while (list.Count < value)
                {
                    list.Add(new Row(grid));
                }
                list.RemoveRange(value, list.Count - value);
                grid.RowsChanged();
            }
        }

        public int Fixed
        {
            get { return fixedCount; }
            set
            {
                fixedCount = value;
                if (Count < value)
                {
                    Count = value;
                }
                grid.RowsChanged();
            }
        }

        /// <summary>
        /// Height in pixels of rows that AutoSizeRows has not sized.
        /// </summary>
        public int DefaultSize { get; set; }

        public Row this[int index]
        {
            get { return list[index]; }
        }

        public void Remove(Row row)
        {
            list.Remove(row);
            grid.RowsChanged();
        }
    }

    public class Column
    {
        readonly C1FlexGrid grid;
        int width = -1;

        internal Column(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>
        /// The default width of the grid until set.
        /// </summary>
        public int Width
        {
            get { return width < 0 ? grid.Cols.defaultSize : width; }
            set
            {
                width = value;
                grid.Invalidate();
            }
        }

        /// <summary>
        /// Choices of the edit ComboBox separated by '|'; null or empty edits in a TextBox.
        /// </summary>
        public string ComboList { get; set; }
    }

    /// <summary>
    /// The columns; the Fixed first ones are drawn as headers and are not edited.
    /// </summary>
    public class ColumnCollection
    {
        readonly C1FlexGrid grid;
        readonly List<Column> list = new List<Column>();
        internal int defaultSize = 80;

        internal ColumnCollection(C1FlexGrid grid)
        {
            this.grid = grid;
            list.Add(new Column(grid));
        }

        public int Count
        {
            get { return list.Count; }
            set
            {
                while (list.Count < value)
                {
                    list.Add(new Column(grid));
                }
                list.RemoveRange(value, list.Count - value);
                grid.Invalidate();
            }
        }

        public int Fixed { get; set; }

        public Column this[int index]
        {
            get { return list[index]; }
        }
    }

    /// <summary>
    /// The grid. Double-click, F2 or typing edits the cursor row's cell when AllowEditing is set.
    /// </summary>
    public class C1FlexGrid : Control, ISupportInitialize
    {
        readonly RowCollection rows;
        readonly ColumnCollection cols;
        readonly VScrollBar scroll = new VScrollBar();
        bool redraw = true;
        int row = -1;
        int col;
        Control editor;
        int editRow;
        int editCol;
        bool finishing;

        public C1FlexGrid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            AllowEditing = true;
            rows = new RowCollection(this);
            cols = new ColumnCollection(this);
            scroll.Dock = DockStyle.Right;
            scroll.LargeChange = 1;
            scroll.Visible = false;
            scroll.ValueChanged += delegate { Invalidate(); };
            Controls.Add(scroll);
        }

        public AllowDraggingEnum AllowDragging { get; set; }

        public bool AllowEditing { get; set; }

        public bool ExtendLastCol { get; set; }

        public FocusRectEnum FocusRect { get; set; }

        public SelectionModeEnum SelectionMode { get; set; }

        public HighLightEnum HighLight { get; set; }

        /// <summary>
        /// Accepted and ignored: cells are drawn in the system colours.
        /// </summary>
        public string StyleInfo { get; set; }

        /// <summary>
        /// "count,fixed,0,0,0,defaultWidth,Columns:0{Width:175;}\t1{Width:149;}\t..."
        /// </summary>
        public string ColumnInfo
        {
            set
            {
                string[] fields = value.Split(',');
                cols.defaultSize = int.Parse(fields[5]);
                cols.Count = int.Parse(fields[0]);
                cols.Fixed = int.Parse(fields[1]);
                foreach (Match m in Regex.Matches(value, @"(\d+)\{Width:(\d+);"))
                {
                    cols[int.Parse(m.Groups[1].Value)].Width = int.Parse(m.Groups[2].Value);
                }
            }
        }

        public RowCollection Rows
        {
            get { return rows; }
        }

        public ColumnCollection Cols
        {
            get { return cols; }
        }

        public object this[int row, int col]
        {
            get { return rows[row][col]; }
            set { rows[row][col] = value; }
        }

        /// <summary>
        /// The cursor row, -1 when there is no data row.
        /// </summary>
        public int Row
        {
            get { return row; }
            set
            {
                row = value;
                EnsureVisible();
                Invalidate();
            }
        }

        /// <summary>
        /// False stops drawing during bulk changes; true draws again.
        /// </summary>
        public bool Redraw
        {
            get { return redraw; }
            set
            {
                redraw = value;
                if (value)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The TextBox or ComboBox of the edit in progress, or null.
        /// </summary>
        public Control Editor
        {
            get { return editor; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Empties every cell, the fixed ones included; the row and column counts stay.
        /// </summary>
        public void Clear()
        {
            foreach (C1.Win.C1FlexGrid.Row r in rows.list)
            {
                r.data.Clear();
                r.images.Clear();
            }
            Invalidate();
        }

        /// <summary>
        /// Fits each row's height to its text lines and images.
        /// </summary>
        public void AutoSizeRows()
        {
            foreach (C1.Win.C1FlexGrid.Row r in rows.list)
            {
                int h = rows.DefaultSize;
                for (int c = 0; c < cols.Count; c++)
                {
                    h = Math.Max(h, TextRenderer.MeasureText(Convert.ToString(r[c]), Font).Height + 4);
                    Image image;
                    if (r.images.TryGetValue(c, out image) && image != null)
                    {
                        h = Math.Max(h, image.Height + 2);
                    }
                }
                r.height = h;
            }
            RowsChanged();
        }

        public Image GetCellImage(int row, int col)
        {
            Image image;
            rows[row].images.TryGetValue(col, out image);
            return image;
        }

        public void SetCellImage(int row, int col, Image newImage)
        {
            rows[row].images[col] = newImage;
            Invalidate();
        }

        /// <summary>
        /// Opens the editor on a cell of a data row and a column that is not fixed; false when
        /// editing is not allowed there or OnBeforeEdit cancels it.
        /// </summary>
        public bool StartEditing(int row, int col)
        {
            FinishEditing(false);
            col = Math.Max(col, cols.Fixed);
            if (!AllowEditing || row < rows.Fixed || row >= rows.Count || col >= cols.Count)
            {
                return false;
            }
            RowColEventArgs e = new RowColEventArgs(row, col);
            OnBeforeEdit(e);
            if (e.Cancel)
            {
                return false;
            }
            Row = row;
            this.col = col;
            string text = Convert.ToString(this[row, col]);
            if (string.IsNullOrEmpty(cols[col].ComboList))
            {
                editor = new TextBox();
                editor.Text = text;
            }
            else
            {
                ComboBox box = new ComboBox();
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.Items.AddRange(cols[col].ComboList.Split('|'));
                box.SelectedItem = text;
                editor = box;
            }
            editRow = row;
            editCol = col;
            editor.Bounds = GetCellRect(row, col);
            editor.KeyDown += EditorKeyDown;
            // Return and Escape are the editor's own keys, not the form's AcceptButton or CancelButton.
            editor.PreviewKeyDown += delegate(object sender, PreviewKeyDownEventArgs key) { key.IsInputKey |= key.KeyCode == Keys.Return || key.KeyCode == Keys.Escape; };
            editor.Leave += delegate { FinishEditing(false); };
            Controls.Add(editor);
            editor.Focus();
            return true;
        }

        /// <summary>
        /// Closes the editor. Unless cancelled, OnValidateEdit may refuse the text; otherwise it is
        /// written to the cell and OnAfterEdit follows.
        /// </summary>
        public void FinishEditing(bool cancel)
        {
            // The editor loses the focus while it is removed or a message is shown: no second pass.
            if (editor == null || finishing)
            {
                return;
            }
            finishing = true;
            try
            {
                RowColEventArgs e = new RowColEventArgs(editRow, editCol);
                if (!cancel)
                {
                    OnValidateEdit(e);
                    if (!e.Cancel)
                    {
                        this[editRow, editCol] = editor.Text;
                        OnAfterEdit(e);
                    }
                }
            }
            finally
            {
                Control done = editor;
                editor = null;
                Controls.Remove(done);
                done.Dispose();
                finishing = false;
            }
        }

        protected virtual void OnBeforeEdit(RowColEventArgs e)
        {
        }

        protected virtual void OnValidateEdit(RowColEventArgs e)
        {
        }

        protected virtual void OnAfterEdit(RowColEventArgs e)
        {
        }

        void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                FinishEditing(e.KeyCode == Keys.Escape);
                Focus();
            }
        }

        /// <summary>
        /// Keeps the cursor on a data row and the scroll bar in step with the rows.
        /// </summary>
        internal void RowsChanged()
        {
            if (row >= rows.Count)
            {
                row = rows.Count - 1;
            }
            if (row < rows.Fixed)
            {
                row = rows.Count > rows.Fixed ? rows.Fixed : -1;
            }
            int height = 0;
            foreach (C1.Win.C1FlexGrid.Row r in rows.list)
            {
                height += RowHeight(r);
            }
            int max = Math.Max(0, rows.Count - rows.Fixed - 1);
            scroll.Value = Math.Min(scroll.Value, max);
            scroll.Maximum = max;
            scroll.Visible = height > ClientSize.Height;
            if (!scroll.Visible)
            {
                scroll.Value = 0;
            }
            Invalidate();
        }

        int RowHeight(C1.Win.C1FlexGrid.Row r)
        {
            return r.height < 0 ? rows.DefaultSize : r.height;
        }

        int ColWidth(int c)
        {
            int w = cols[c].Width;
            if (ExtendLastCol && c == cols.Count - 1)
            {
                int left = 0;
                for (int i = 0; i < c; i++)
                {
                    left += cols[i].Width;
                }
                w = Math.Max(w, ClientSize.Width - (scroll.Visible ? scroll.Width : 0) - left);
            }
            return w;
        }

        /// <summary>
        /// The fixed rows, then the data rows from the scroll position on.
        /// </summary>
        IEnumerable<int> VisibleRows()
        {
            for (int i = 0; i < rows.Count; i++)
            {
                if (i < rows.Fixed || i >= rows.Fixed + scroll.Value)
                {
                    yield return i;
                }
            }
        }

        Rectangle GetCellRect(int r, int c)
        {
            int y = 0;
            foreach (int i in VisibleRows())
            {
                if (i == r)
                {
                    break;
                }
                y += RowHeight(rows[i]);
            }
            int x = 0;
            for (int i = 0; i < c; i++)
            {
                x += ColWidth(i);
            }
            return new Rectangle(x, y, ColWidth(c), RowHeight(rows[r]));
        }

        void EnsureVisible()
        {
            if (row < rows.Fixed)
            {
                return;
            }
            if (row - rows.Fixed < scroll.Value)
            {
                scroll.Value = row - rows.Fixed;
            }
            while (scroll.Value < row - rows.Fixed && GetCellRect(row, 0).Bottom > ClientSize.Height)
            {
                scroll.Value++;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!redraw)
            {
                return;
            }
            bool highlight = HighLight == HighLightEnum.Always || Focused || editor != null;
            int y = 0;
            foreach (int r in VisibleRows())
            {
                C1.Win.C1FlexGrid.Row cells = rows[r];
                int x = 0;
                for (int c = 0; c < cols.Count; c++)
                {
                    Rectangle rc = new Rectangle(x, y, ColWidth(c), RowHeight(cells));
                    bool isFixed = r < rows.Fixed || c < cols.Fixed;
                    bool selected = !isFixed && highlight && r == row;
                    Color back = isFixed ? SystemColors.Control : selected ? SystemColors.Highlight : BackColor;
                    using (Brush brush = new SolidBrush(back))
                    {
                        e.Graphics.FillRectangle(brush, rc);
                    }
                    e.Graphics.DrawLine(SystemPens.ControlDark, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
                    e.Graphics.DrawLine(SystemPens.ControlDark, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
                    int textLeft = rc.X + 2;
                    Image image;
                    if (cells.images.TryGetValue(c, out image) && image != null)
                    {
                        e.Graphics.DrawImage(image, textLeft, rc.Y + (rc.Height - image.Height) / 2, image.Width, image.Height);
                        textLeft += image.Width + 2;
                    }
                    Rectangle textRect = new Rectangle(textLeft, rc.Y, rc.Right - textLeft, rc.Height);
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(cells[c]), Font, textRect, selected ? SystemColors.HighlightText : ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                    x += rc.Width;
                }
                y += RowHeight(cells);
                if (y > ClientSize.Height)
                {
                    break;
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RowsChanged();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>
        /// A click on a data row moves the cursor there.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int y = 0;
            foreach (int r in VisibleRows())
            {
                y += RowHeight(rows[r]);
                if (e.Y < y)
                {
                    int x = 0;
                    for (int c = 0; c < cols.Count; c++)
                    {
                        x += ColWidth(c);
                        if (e.X < x && r >= rows.Fixed)
                        {
                            Row = r;
                            col = c;
                            break;
                        }
                    }
                    break;
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            scroll.Value = Math.Max(0, Math.Min(scroll.Maximum, scroll.Value - e.Delta / 40));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            StartEditing(row, col);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Return || base.IsInputKey(keyData);
        }

        /// <summary>
        /// Up and down move the cursor row, F2 edits; the KeyDown event is raised first.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up && row > rows.Fixed)
            {
                Row = row - 1;
            }
            else if (e.KeyCode == Keys.Down && row + 1 < rows.Count)
            {
                Row = Math.Max(row + 1, rows.Fixed);
            }
            else if (e.KeyCode == Keys.F2)
            {
                StartEditing(row, col);
            }
        }

        /// <summary>
        /// A typed character starts a TextBox edit with that character.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            TextBox box;
            if (!char.IsControl(e.KeyChar) && StartEditing(row, col) && (box = editor as TextBox) != null)
            {
                box.Text = e.KeyChar.ToString();
                box.SelectionStart = 1;
            }
        }
    }
}
