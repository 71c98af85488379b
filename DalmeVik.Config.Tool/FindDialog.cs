/*
 * Builds a small fixed-size modal dialog in code with a pattern text box and OK and Cancel
 * buttons, taking every visible text from this type's resource strings. Enter clicks OK and Escape
 * clicks Cancel. Cancel closes with DialogResult.Cancel at once, while OK closes with
 * DialogResult.OK only after its click handler finds a non-empty pattern, which the caller then
 * reads through Pattern.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// Asks for the wildcard pattern of Edit > Find; an empty pattern is refused.
	/// </summary>
	public class FindDialog : Form
	{
		internal TextBox txtPattern = new TextBox();
		internal Button btnOK = new Button();
		internal Button btnCancel = new Button();

		public FindDialog()
		{
			Label label = new Label();
			label.Text = this.GetStringResource("Pattern");
			label.SetBounds(10, 13, 80, 16);
			this.txtPattern.SetBounds(95, 10, 230, 20);
			this.btnOK.SetBounds(155, 42, 80, 24);
			this.btnCancel.SetBounds(245, 42, 80, 24);
			this.btnOK.Text = this.GetStringResource("OK");
			this.btnCancel.Text = this.GetStringResource("Cancel");
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnOK.Click += this.btnOK_Click;
			this.Controls.AddRange(new Control[] { label, this.txtPattern, this.btnOK, this.btnCancel });
			this.Text = this.GetStringResource("Title");
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(335, 76);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		public string Pattern
		{
			get { return this.txtPattern.Text; }
		}

		private string GetStringResource(string name)
		{
			// The lookup is keyed by GetType(), so a subclass looks up its own type's resources.
			return ConfigResourceManager.GetString(GetType(), name);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.Pattern.Length == 0)
			{
				MessageBox.Show(this, this.GetStringResource("EmptyPattern"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Returning without setting DialogResult keeps the dialog open for another try.
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
