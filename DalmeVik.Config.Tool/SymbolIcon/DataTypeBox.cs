/*
 * Adds to the AxDataTypeTextBox base a way to run its lost-focus handling on demand.
 */
using System;

namespace DalmeVik.Config.Tool.SymbolIcon
{
    /// <summary>
    /// 左フォーカスを設定できる文字列データ型ボックスです。
    /// </summary>
    public class DataTypeBox : AxSymbolIconLib.AxDataTypeTextBox
    {
        /// <summary>
        /// 「DataTypeBox」クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DataTypeBox()
        {
        }

        /// <summary>
        /// 左フォーカスを初期化します。
        /// </summary>
        public void InitializeFocus()
        {
            // Passes empty event data, since no real focus change is behind the call.
            OnLostFocus(EventArgs.Empty);
        }
    }
}
