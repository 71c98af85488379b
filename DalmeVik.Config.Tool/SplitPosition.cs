/*
 * Stores two integer positions, horizontal and vertical, with no checks on their values; both
 * start at 0. WindowSettings carries one in its SplitPosition property, so it passes through
 * ConfigSerializer with the rest of the settings.
 */
using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
    public class SplitPosition
    {
        #region フィールド

        /// <summary>
        /// Any int is accepted, including negative values; nothing here limits them to a control's
        /// size.
        /// </summary>
        private int _Horizontal;
        private int _Vertical;

        #endregion

        //--------------------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------------------
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public SplitPosition()
        {
        }

        #endregion

        //--------------------------------------------------------------------------
        // プロパティ
        //--------------------------------------------------------------------------
        #region プロパティ

        /// <summary>
        /// 横方向の位置を取得または設定します
        /// </summary>
        public int Horizontal
        {
            get { return _Horizontal; }
            set { _Horizontal = value; }
        }

        /// <summary>
        /// 縦方向の位置を取得または設定します
        /// </summary>
        public int Vertical
        {
            get { return _Vertical; }
            set { _Vertical = value; }
        }

        #endregion
    }
}
