using System.Drawing;
using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// Borderless window shown in the middle of the screen while the program starts; Program sets
	/// its BackgroundImage.
	/// </summary>
	public class SplashForm : Form
	{
		public SplashForm()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(400, 250);
			this.BackgroundImageLayout = ImageLayout.Stretch;
		}
	}
}
