/*
 * Holds an ImageList loaded from the form's embedded resource stream, with 53 images keyed by file
 * name at indices 0 to 52, and exposes it through a read-only property.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
	public class ImageForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Keys are set by index in InitializeComponent, so reordering the resource stream changes
		/// which key names which image.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;



		public ImageForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		public System.Windows.Forms.ImageList ImageList
		{
			// Returns the same instance to every caller, so callers share it.
			get { return imageList;}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Also disposes imageList, which was created with this container as owner.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageForm));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Pro.PNG");
			this.imageList.Images.SetKeyName(1, "New.png");
			this.imageList.Images.SetKeyName(2, "open.png");
			this.imageList.Images.SetKeyName(3, "save.png");
			this.imageList.Images.SetKeyName(4, "Delete.png");
			this.imageList.Images.SetKeyName(5, "NewGroup.png");
			this.imageList.Images.SetKeyName(6, "NewTag.png");
			this.imageList.Images.SetKeyName(7, "Find.png");
			this.imageList.Images.SetKeyName(8, "Help.PNG");
			this.imageList.Images.SetKeyName(9, "Opc.png");
			this.imageList.Images.SetKeyName(10, "TreeOpen.png");
			this.imageList.Images.SetKeyName(11, "TreeClose.png");
			this.imageList.Images.SetKeyName(12, "PC.png");
			this.imageList.Images.SetKeyName(13, "PC-NG.png");
			this.imageList.Images.SetKeyName(14, "PC-Disable.PNG");
			this.imageList.Images.SetKeyName(15, "AGP.png");
			this.imageList.Images.SetKeyName(16, "AGP-NG.png");
			this.imageList.Images.SetKeyName(17, "AGP-Disable.PNG");
			this.imageList.Images.SetKeyName(18, "GP.png");
			this.imageList.Images.SetKeyName(19, "GP-NG.png");
			this.imageList.Images.SetKeyName(20, "GP-Disable.PNG");
			this.imageList.Images.SetKeyName(21, "WinGP.PNG");
			this.imageList.Images.SetKeyName(22, "WinGP-NG.PNG");
			this.imageList.Images.SetKeyName(23, "WinGP-Disable.PNG");
			this.imageList.Images.SetKeyName(24, "GP4X.png");
			this.imageList.Images.SetKeyName(25, "GP4X-NG.png");
			this.imageList.Images.SetKeyName(26, "GP4X-Disable.png");
			this.imageList.Images.SetKeyName(27, "SP5X.png");
			this.imageList.Images.SetKeyName(28, "SP5X-NG.png");
			this.imageList.Images.SetKeyName(29, "SP5X-Disable.png");
			this.imageList.Images.SetKeyName(30, "Device.png");
			this.imageList.Images.SetKeyName(31, "Device-NG.png");
			this.imageList.Images.SetKeyName(32, "Device-Disable.PNG");
			this.imageList.Images.SetKeyName(33, "Sheet.png");
			this.imageList.Images.SetKeyName(34, "Sheet-NG.png");
			this.imageList.Images.SetKeyName(35, "Sheet-Disable.PNG");
			this.imageList.Images.SetKeyName(36, "Group.png");
			this.imageList.Images.SetKeyName(37, "Group-NG.png");
			this.imageList.Images.SetKeyName(38, "Group-Disable.PNG");
			this.imageList.Images.SetKeyName(39, "SymbolGroup.png");
			this.imageList.Images.SetKeyName(40, "SymbolGroup-NG.png");
			this.imageList.Images.SetKeyName(41, "SymbolGroup-Disable.PNG");
			this.imageList.Images.SetKeyName(42, "Analog.png");
			this.imageList.Images.SetKeyName(43, "Analog-NG.png");
			this.imageList.Images.SetKeyName(44, "Analog-Disable.PNG");
			this.imageList.Images.SetKeyName(45, "digital.png");
			this.imageList.Images.SetKeyName(46, "digital-NG.png");
			this.imageList.Images.SetKeyName(47, "digital-Disable.PNG");
			this.imageList.Images.SetKeyName(48, "string.PNG");
			this.imageList.Images.SetKeyName(49, "string-NG.png");
			this.imageList.Images.SetKeyName(50, "string-Disable.PNG");
			this.imageList.Images.SetKeyName(51, "Branch.png");
			this.imageList.Images.SetKeyName(52, "Tag.png");
			// 
			// ImageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(170, 108);
			this.Name = "ImageForm";
			this.Text = "Resources";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
