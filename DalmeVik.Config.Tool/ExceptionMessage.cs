using System;
using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// Shows an exception to the user as an error message box.
	/// </summary>
	public static class ExceptionMessage
	{
		/// <summary>
		/// Shows the message of e with the given caption, which may be null.
		/// </summary>
		public static void Show(Exception e, string caption)
		{
			MessageBox.Show(e.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
