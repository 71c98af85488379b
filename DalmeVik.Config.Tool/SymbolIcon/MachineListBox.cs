/*
 * Extends AxMachineListBox with a call that triggers the inherited lost-focus handling directly.
 */
using System;

namespace DalmeVik.Config.Tool.SymbolIcon
{
    /// <summary>
    /// 左フォーカスを設定できるマシンリストボックスです。
    /// </summary>
    public class MachineListBox : AxSymbolIconLib.AxMachineListBox
    {
        /// <summary>
        /// 「MachineListBox」クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MachineListBox()
        {
        }

        /// <summary>
        /// 左フォーカスを初期化します。
        /// </summary>
        public void InitializeFocus()
        {
            // Raises lost focus through the base class with EventArgs.Empty; this call does not
            // move focus.
            OnLostFocus(EventArgs.Empty);
        }
    }
}
