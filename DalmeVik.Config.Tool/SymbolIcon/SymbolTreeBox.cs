/*
 * Subclasses AxSymbolTreeBox only to expose InitializeFocus, which replays the lost-focus
 * handling.
 */
using System;

namespace DalmeVik.Config.Tool.SymbolIcon
{
    /// <summary>
    /// 左フォーカスを設定できるシンボルツリーボックスです。
    /// </summary>
    public class SymbolTreeBox : AxSymbolIconLib.AxSymbolTreeBox
    {
        /// <summary>
        /// 「SymbolTreeBox」クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SymbolTreeBox()
        {
        }

        /// <summary>
        /// 左フォーカスを初期化します。
        /// </summary>
        public void InitializeFocus()
        {
            // Calls the inherited OnLostFocus with EventArgs.Empty, so lost-focus handling runs
            // while focus stays where it is.
            OnLostFocus(EventArgs.Empty);
        }
    }
}
