/*
 * Holds a window's position, size and FormWindowState as plain values, with no checks.
 * WindowSettings keeps one in its WindowRectangle property, which goes through ConfigSerializer on
 * Load and Save.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DalmeVik.Config.Tool
{
    public class WindowRectangle
    {
        #region フィールド

        /// <summary>
        /// A new instance has Location (0, 0), an empty Size and the Normal window state, since
        /// each field starts at its default value.
        /// </summary>
        private Point _Location;
        private Size _Size;
        private FormWindowState _WindowState;

        #endregion

        //--------------------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------------------
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public WindowRectangle()
        {
        }

        #endregion

        //--------------------------------------------------------------------------
        // プロパティ
        //--------------------------------------------------------------------------
        #region プロパティ

        /// <summary>
        /// ウィンドウの座標を取得または設定します
        /// </summary>
        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        /// <summary>
        /// ウィンドウの大きさを取得または設定します
        /// </summary>
        public Size Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        /// <summary>
        /// フォームのウィンドウの状態を取得または設定します
        /// </summary>
        public FormWindowState WindowState
        {
            // Minimized and Maximized are stored like any other state; nothing here filters them.
            get { return _WindowState; }
            set { _WindowState = value; }
        }

        #endregion
    }
}
