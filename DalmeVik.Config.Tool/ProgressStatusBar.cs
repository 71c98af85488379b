using System;
using System.Windows.Forms;
using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// Status bar of the main window; it shows the progress that ProgressReporter passes on.
	/// </summary>
	public class ProgressStatusBar : StatusStrip, IProgressReport
	{
		private ToolStripStatusLabel lblComment = new ToolStripStatusLabel();
		private ToolStripProgressBar progressBar = new ToolStripProgressBar();

		public ProgressStatusBar()
		{
			this.lblComment.Spring = true;
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.progressBar.Visible = false;
			this.Items.AddRange(new ToolStripItem[] { this.lblComment, this.progressBar });
		}

		public void BeginProgress(string comment)
		{
			this.progressBar.Value = 0;
			this.progressBar.Visible = true;
			this.SetNextPhase(comment);
		}

		public void SetNextPhase(string comment)
		{
			this.lblComment.Text = comment;
			this.Refresh();
		}

		public int GetProgressValue()
		{
			return this.progressBar.Value;
		}

		/// <summary>
		/// The reporters can run past 100, so the value is held within the bar's range.
		/// </summary>
		public void SetProgressValue(int percent)
		{
			this.progressBar.Value = Math.Max(0, Math.Min(100, percent));
		}

		public void EndProgress()
		{
			this.progressBar.Visible = false;
			this.lblComment.Text = string.Empty;
		}
	}
}
