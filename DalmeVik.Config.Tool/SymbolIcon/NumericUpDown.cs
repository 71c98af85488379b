/*
 * Wraps AxNumericUpDown, not the Windows Forms control of the same name, and adds a method that
 * fires its lost-focus handling.
 */
using System;

namespace DalmeVik.Config.Tool.SymbolIcon
{
    /// <summary>
    /// 左フォーカスを設定できる数値型ボックスです。
    /// </summary>
    public class NumericUpDown : AxSymbolIconLib.AxNumericUpDown
    {
        /// <summary>
        /// 「NumericUpDown」クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NumericUpDown()
        {

        }

        /// <summary>
        /// 左フォーカスを初期化します。
        /// </summary>
        public void InitializeFocus()
        {
            // Runs the base lost-focus step with no event data.
            OnLostFocus(EventArgs.Empty);
        }
    }
}
