/*
 * Lets callers run the lost-focus handling of the AxNodeListBox base on demand.
 */
using System;

namespace DalmeVik.Config.Tool.SymbolIcon
{
    /// <summary>
    /// 左フォーカスを設定できるノードリストボックスです。
    /// </summary>
    public class NodeListBox : AxSymbolIconLib.AxNodeListBox
    {
        /// <summary>
        /// 「NodeListBox」クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NodeListBox()
        {
        }

        /// <summary>
        /// 左フォーカスを初期化します。
        /// </summary>
        public void InitializeFocus()
        {
            // Empty event data is enough, since no actual focus change is being reported.
            OnLostFocus(EventArgs.Empty);
        }
    }
}
