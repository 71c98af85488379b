/*
 * Lists ItemManager objects for a tag in the grid and title label inherited from GridWithTitle,
 * with one row per item showing its location text and an image. ShowItemList clears the list,
 * titles it with the tag name and fills the rows. Update and Remove then keep those rows in step
 * by locating a row through grdList.FindRow. Double-clicking or pressing Return raises
 * ItemSelected with the ItemManager under the cursor. Header and title text come from string
 * resources looked up by this control's type.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool
{
    public class TagSearchResult : GridWithTitle, IMenu
    {
        #region 定数

        /// <summary>
        /// The grid gets one column per member, and each header cell shows the resource named after
        /// its member, so a new member needs a matching string resource.
        /// </summary>
        enum ColItem
        {
            Location
        }
        #endregion

        #region フィールド

        private System.ComponentModel.IContainer components;

        #endregion

        #region 列挙型

        /// <summary>
        /// アイテムが選択されたときのイベントハンドラです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ItemSelectedEventHandler(object sender, ItemSelectedEventArgs e);

        #endregion

        #region Constructor

        /// <summary>
        /// 「TagSearchResult」クラスの新しいインスタンスを初期化します。
        /// </summary>
        public TagSearchResult()
        {
            // InitializeComponent must run first, because it sets the grid to one row and
            // Initialize then writes header text into row 0.
            InitializeComponent();

            Initialize();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Setting null or empty shows the plain Title resource; any other value becomes the
        /// argument of the TitleWithTag format. The getter returns the label text, not the value
        /// last set.
        /// </summary>
        string Title
        {
            get { return lblTitle.Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    lblTitle.Text = GetStringResource("Title");
                    return;
                }

                lblTitle.Text = string.Format(GetStringResource("TitleWithTag"), value);
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// アイテムが選択されたときのイベントです
        /// </summary>
        public event ItemSelectedEventHandler ItemSelected;

        #endregion

        #region メソッド

        /// <summary>
        /// 文字列リソースを取得します。
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        string GetStringResource(string name)
        {
            // Lookup is keyed by GetType(), so a subclass would read strings under its own type.
            return ConfigResourceManager.GetString(GetType(), name);
        }

        /// <summary>
        /// 表示文字列を設定します。
        /// </summary>
        void SetResources()
        {
            Title = null;

            // Row 0 holds the headers. For Location, whose value is 0, column 0 gets the Location
            // string.
            C1.Win.C1FlexGrid.Row row = grdList.Rows[0];
            foreach (ColItem item in Enum.GetValues(typeof(ColItem)))
            {
                row[(int)item] = GetStringResource(item.ToString());
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        void Initialize()
        {
            grdList.Cols.Count = Enum.GetNames(typeof(ColItem)).Length;

            SetResources();
        }

        /// <summary>
        /// アイテムが選択されたときのイベントを発生させます
        /// </summary>
        /// <param name="e">イベント データを提供する ItemSelectedEventArgs</param>
        protected virtual void OnItemSelected(ItemSelectedEventArgs e)
        {
            if (ItemSelected != null)
            {
                ItemSelected(this, e);
            }
        }

        /// <summary>
        /// ダブルクリックしたときのイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            // アイテムが選択されたときのイベントを発生させます
            OnItemSelected();
        }

        /// <summary>
        /// キー押下時処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Only Return selects an item; every other key gets the base handling alone.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // アイテムが選択されたときのイベントを発生させます
                    OnItemSelected();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// アイテムが選択されたときのイベントを発生させます
        /// </summary>
        void OnItemSelected()
        {
            // If the cursor's user data is absent or is not an ItemManager, the as-cast gives null
            // and no event is raised.
            DalmeVik.Config.Items.ItemManager item = grdList.CursorUserData as DalmeVik.Config.Items.ItemManager;
            if (item == null)
            {
                return;
            }

            // アイテムが選択されたときのイベントを発生させます
            OnItemSelected(new ItemSelectedEventArgs(item));
        }

        #endregion

        #region IConfig メンバ

        /// <summary>
        /// 一覧をクリアする
        /// </summary>
        public override void Clear()
        {
            // Resetting Title restores the plain title before the base class clears the list.
            Title = null;

            base.Clear();
        }

        /// <summary>
        /// 引数で指定したアイテムの一覧を表示します。
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="items"></param>
        public void ShowItemList(string tagName, DalmeVik.Config.Items.ItemManager[] items)
        {
            // Clearing first means a null items array still leaves an empty list titled with the
            // tag name.
            Clear();
            Title = tagName;

            if (items == null)
            {
                return;
            }

            try
            {
                // Drawing is suspended during the fill and is turned back on in finally, even if a
                // row throws.
                grdList.Redraw = false;

                // Rows are sized for every item up front. A null item is skipped without advancing
                // index, so the next item reuses that row, and the count is trimmed afterwards.
                // With one fixed row and items {a, null, b}: 4 rows are made, a goes to row 1, b
                // to row 2, and the count is trimmed to 3.
                grdList.Rows.Count = grdList.Rows.Fixed + items.Length;

                // 一覧に値を設定する
                int index = 0;
                foreach (DalmeVik.Config.Items.ItemManager item in items)
                {
                    C1.Win.C1FlexGrid.Row row = grdList.Rows[grdList.Rows.Fixed + index];
                    if (ShowItem(row, item))
                    {
                        index++;
                    }
                }
                grdList.Rows.Count = grdList.Rows.Fixed + index;

                grdList.AutoSizeRows();

            }
            finally
            {
                grdList.Redraw = true;
            }
        }

        /// <summary>
        /// 指定したアイテムを表示します。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="newItem"></param>
        bool ShowItem(C1.Win.C1FlexGrid.Row row, DalmeVik.Config.Items.ItemManager newItem)
        {
            // A null row or item returns false and leaves the row untouched, which is how
            // ShowItemList skips the item.
            if (row == null)
            {
                return false;
            }

            if (newItem == null)
            {
                return false;
            }

            int colIndex = (int)ColItem.Location;

            // アイテムの場所
            row[colIndex] = newItem.GetLocationString();

            // Storing the item on the row lets the row be mapped back to its ItemManager later.
            row.UserData = newItem;
            grdList.SetCellImage(row.Index, colIndex, ImageResource.GetStationExplorerImage(newItem));

            return true;
        }

        /// <summary>
        /// 指定したアイテムを更新します。
        /// </summary>
        /// <param name="oldItem"></param>
        /// <param name="newItem"></param>
        public void Update(DalmeVik.Config.Items.ItemManager oldItem, DalmeVik.Config.Items.ItemManager newItem)
        {
            if (oldItem == null || newItem == null)
            {
                return;
            }

            // リストの中から指定したアイテムを探します
            C1.Win.C1FlexGrid.Row row = grdList.FindRow(oldItem);
            if (row == null)
            {
                return;
            }

            // 名前が違うときは指定したアイテムを削除する
            if (oldItem.Name != newItem.Name)
            {
                // A changed name drops the row instead of refreshing it.
                Remove(new DalmeVik.Config.Items.ItemManager[] { oldItem });
                return;
            }

            // イメージ インデックスがことなっているときはイメージを更新する
            ShowItem(row, newItem);
        }

        /// <summary>
        /// 指定したアイテムを削除します。
        /// </summary>
        /// <param name="items"></param>
        public void Remove(DalmeVik.Config.Items.ItemManager[] items)
        {
            // A null array is ignored; null entries and items with no row are skipped one by one.
            if (items == null)
            {
                return;
            }

            try
            {
                // Redraw stays off across all removals and is turned back on in finally.
                grdList.Redraw = false;

                // 指定したアイテムを削除します
                foreach (DalmeVik.Config.Items.ItemManager item in items)
                {
                    if (item != null)
                    {
                        // リストの中から指定したアイテムを探します
                        C1.Win.C1FlexGrid.Row row = grdList.FindRow(item);
                        if (row != null)
                        {
                            // 割り当てられているので、削除します
                            grdList.Rows.Remove(row);
                        }
                    }
                }
            }
            finally
            {
                grdList.Redraw = true;
            }
        }

        #endregion

        #region IMenu メンバ

        /// <summary>
        /// メニュー項目が使用可能かどうかを返します
        /// </summary>
        /// <returns></returns>
        public MenuEnabledDictionary GetMenusEnabled()
        {
            // Returns a new dictionary with no entries added here, whatever the current selection.
            return new MenuEnabledDictionary();
        }

        #endregion

        #region コンポーネント

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it is not null; the base
            // class is disposed in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagSearchResult));
            ((System.ComponentModel.ISupportInitialize)(grdList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            // 
            // grdList
            // 
            grdList.Rows.Count = 1;
            grdList.Rows.DefaultSize = 16;
            grdList.StyleInfo = resources.GetString("grdList.StyleInfo");
            // 
            // TagSearchResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "TagSearchResult";
            ((System.ComponentModel.ISupportInitialize)(grdList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
