using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// Main window: the station explorer on the left, the tag list over the error list, the search
	/// result and the OPC item-ID view on the right.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// The window layout is kept in this file beside the executable.
		/// </summary>
		internal static readonly string SETTINGS_FILE = Path.Combine(
			Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "WindowSettings.xml");

		private TagConfig _Config;
		private string _FileName;
		private WindowSettings _Settings = WindowSettings.Load(SETTINGS_FILE);

		internal StationExplorer explorer = new StationExplorer();
		internal FlexGridEX grdTagList = new FlexGridEX();
		internal FlexGridEX grdErrorList = new FlexGridEX();
		internal TagSearchResult searchResult = new TagSearchResult();
		internal TreeView tvItemID = new TreeView();
		internal TabControlEX tabControl = new TabControlEX();
		internal SplitContainer splitVertical = new SplitContainer();
		internal SplitContainer splitHorizontal = new SplitContainer();
		internal ProgressStatusBar statusBar = new ProgressStatusBar();
		internal MenuStrip menuStrip = new MenuStrip();
		internal ToolStrip toolStrip = new ToolStrip();
		internal ToolStripMenuItem miNew, miOpen, miSave, miSaveAs, miExit;

		public MainForm()
		{
			this.InitializeComponent();
			this.ApplySettings(this._Settings);
			this.UpdateTitle();
		}

		/// <summary>
		/// The configuration being edited, or null before New and Open.
		/// </summary>
		internal TagConfig Config
		{
			get { return this._Config; }
		}

		internal string FileName
		{
			get { return this._FileName; }
		}

		private string GetStringResource(string name)
		{
			return ConfigResourceManager.GetString(typeof(MainForm), name);
		}

		private ToolStripMenuItem MenuItem(string name, EventHandler click)
		{
			return new ToolStripMenuItem(ConfigResourceManager.GetMenuString(name), null, click);
		}

		private ToolStripButton Button(ImageIndex image, ToolStripMenuItem menu)
		{
			ToolStripButton button = new ToolStripButton(ImageResource.GetImage(image));
			button.ToolTipText = menu.Text.Replace("&", string.Empty).Replace("...", string.Empty);
			button.Click += delegate { menu.PerformClick(); };
			return button;
		}

		private void InitializeComponent()
		{
			this.miNew = this.MenuItem("File.New", this.miNew_Click);
			this.miOpen = this.MenuItem("File.Open", this.miOpen_Click);
			this.miSave = this.MenuItem("File.Save", this.miSave_Click);
			this.miSaveAs = this.MenuItem("File.SaveAs", this.miSaveAs_Click);
			this.miExit = this.MenuItem("File.Exit", delegate { this.Close(); });
			this.miNew.ShortcutKeys = Keys.Control | Keys.N;
			this.miOpen.ShortcutKeys = Keys.Control | Keys.O;
			this.miSave.ShortcutKeys = Keys.Control | Keys.S;
			ToolStripMenuItem file = this.MenuItem("File", null);
			file.DropDownItems.AddRange(new ToolStripItem[] {
				this.miNew, this.miOpen, this.miSave, this.miSaveAs, new ToolStripSeparator(), this.miExit });
			this.menuStrip.Items.Add(file);
			this.toolStrip.Items.AddRange(new ToolStripItem[] {
				this.Button(ImageIndex.New, this.miNew),
				this.Button(ImageIndex.Open, this.miOpen),
				this.Button(ImageIndex.Save, this.miSave) });

			this.SetColumns(this.grdTagList, typeof(TagParamCol));
			this.SetColumns(this.grdErrorList, typeof(ErrorListCol));
			this.grdTagList.Dock = DockStyle.Fill;
			this.grdErrorList.Dock = DockStyle.Fill;
			this.searchResult.Dock = DockStyle.Fill;
			this.tvItemID.Dock = DockStyle.Fill;
			this.tvItemID.ImageList = ImageResource.ImageList;
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.TabPages.Add(new TabPage(this.GetStringResource("ErrorList")));
			this.tabControl.TabPages.Add(new TabPage(this.GetStringResource("SearchResult")));
			this.tabControl.TabPages.Add(new TabPage(this.GetStringResource("ItemIDView")));
			this.tabControl.TabPages[0].Controls.Add(this.grdErrorList);
			this.tabControl.TabPages[1].Controls.Add(this.searchResult);
			this.tabControl.TabPages[2].Controls.Add(this.tvItemID);

			this.explorer.Dock = DockStyle.Fill;
			this.splitHorizontal.Dock = DockStyle.Fill;
			this.splitHorizontal.Orientation = Orientation.Horizontal;
			this.splitHorizontal.Panel1.Controls.Add(this.grdTagList);
			this.splitHorizontal.Panel2.Controls.Add(this.tabControl);
			this.splitVertical.Dock = DockStyle.Fill;
			this.splitVertical.Panel1.Controls.Add(this.explorer);
			this.splitVertical.Panel2.Controls.Add(this.splitHorizontal);

			this.ClientSize = new Size(900, 600);
			this.Controls.Add(this.splitVertical);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.Controls.Add(this.statusBar);
			this.MainMenuStrip = this.menuStrip;
		}

		/// <summary>
		/// One column per member of the enum, headed by the resource of the member's name.
		/// </summary>
		private void SetColumns(FlexGridEX grid, Type columns)
		{
			string[] names = Enum.GetNames(columns);
			grid.Cols.Count = names.Length;
			grid.Rows.Count = grid.Rows.Fixed;
			for (int i = 0; i < names.Length; i++)
			{
				grid[0, i] = this.GetStringResource(names[i]);
			}
			grid.AllowEditing = false;
			grid.ExtendLastCol = true;
			grid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
		}

		private void UpdateTitle()
		{
			string name = (this._FileName == null) ? this.GetStringResource("Untitled") : Path.GetFileName(this._FileName);
			this.Text = name + " - " + Program.ApplicationName;
		}

		/// <summary>
		/// Shows the given configuration in every pane.
		/// </summary>
		private void ShowConfig(TagConfig config, string fileName)
		{
			this._Config = config;
			this._FileName = fileName;
			this.explorer.ShowTagConfiguration(config);
			this.UpdateTitle();
		}

		/// <summary>
		/// File > New: a configuration from the current NPX project.
		/// </summary>
		internal void NewConfig()
		{
			this.ShowConfig(new TagConfig(), null);
		}

		/// <summary>
		/// File > Open once a file is chosen; an error leaves the current configuration.
		/// </summary>
		internal bool OpenConfig(string fileName)
		{
			TagConfig config;
			try
			{
				ProgressReporter.Initialize(this.statusBar);
				ProgressReporter.BeginProgress(this.GetStringResource("Loading"), 100);
				config = TagConfig.Load(fileName);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e, Program.ApplicationName);
				return false;
			}
			finally
			{
				ProgressReporter.EndProgress();
			}
			this.ShowConfig(config, fileName);
			return true;
		}

		/// <summary>
		/// Saves to the given file, which becomes the current file.
		/// </summary>
		internal bool SaveConfig(string fileName)
		{
			try
			{
				this._Config.Save(fileName);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e, Program.ApplicationName);
				return false;
			}
			this._FileName = fileName;
			this.UpdateTitle();
			return true;
		}

		private bool SaveAs()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.InitialDirectory = Directory.GetCurrentDirectory();
				dialog.Filter = this.GetStringResource("FileFilter");
				dialog.DefaultExt = this.GetStringResource("DefaultExt");
				dialog.FileName = (this._FileName == null) ? string.Empty : Path.GetFileName(this._FileName);
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				return this.SaveConfig(dialog.FileName);
			}
		}

		private bool Save()
		{
			return (this._FileName == null) ? this.SaveAs() : this.SaveConfig(this._FileName);
		}

		/// <summary>
		/// Asks to save a changed configuration; false when the user cancels or saving fails.
		/// </summary>
		private bool ConfirmSave()
		{
			if (this._Config == null || !this._Config.Changed)
			{
				return true;
			}
			DialogResult result = MessageBox.Show(this, this.GetStringResource("SaveChanges"), Program.ApplicationName,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				return this.Save();
			}
			return result == DialogResult.No;
		}

		private void miNew_Click(object sender, EventArgs e)
		{
			if (this.ConfirmSave())
			{
				this.NewConfig();
			}
		}

		private void miOpen_Click(object sender, EventArgs e)
		{
			if (!this.ConfirmSave())
			{
				return;
			}
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.InitialDirectory = Directory.GetCurrentDirectory();
				dialog.Filter = this.GetStringResource("FileFilter");
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.OpenConfig(dialog.FileName);
				}
			}
		}

		private void miSave_Click(object sender, EventArgs e)
		{
			if (this._Config != null)
			{
				this.Save();
			}
		}

		private void miSaveAs_Click(object sender, EventArgs e)
		{
			if (this._Config != null)
			{
				this.SaveAs();
			}
		}

		/// <summary>
		/// The splitters are placed once the window has its size.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SplitPosition split = this._Settings.SplitPosition;
			if (split != null && split.Vertical > 0)
			{
				this.splitVertical.SplitterDistance = split.Vertical;
				this.splitHorizontal.SplitterDistance = split.Horizontal;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (!e.Cancel && !this.ConfirmSave())
			{
				e.Cancel = true;
			}
			if (!e.Cancel)
			{
				this.GetSettings().Save(SETTINGS_FILE);
			}
		}

		/// <summary>
		/// Applies a saved layout; parts never saved keep the defaults.
		/// </summary>
		private void ApplySettings(WindowSettings settings)
		{
			WindowRectangle rect = settings.WindowRectangle;
			if (rect != null && !rect.Size.IsEmpty)
			{
				this.StartPosition = FormStartPosition.Manual;
				this.Bounds = new Rectangle(rect.Location, rect.Size);
				this.WindowState = (rect.WindowState == FormWindowState.Minimized) ? FormWindowState.Normal : rect.WindowState;
			}
			this.ApplyWidths(this.grdTagList, settings.TagParameterColsSize);
			this.ApplyWidths(this.grdErrorList, settings.ErrorListColsSize);
		}

		private void ApplyWidths(FlexGridEX grid, ColsSize sizes)
		{
			for (int i = 0; sizes != null && i < grid.Cols.Count; i++)
			{
				if (sizes[i] > 0)
				{
					grid.Cols[i].Width = sizes[i];
				}
			}
		}

		private int[] GetWidths(FlexGridEX grid)
		{
			int[] widths = new int[grid.Cols.Count];
			for (int i = 0; i < widths.Length; i++)
			{
				widths[i] = grid.Cols[i].Width;
			}
			return widths;
		}

		/// <summary>
		/// The current layout: bounds, both splitters and the column widths of both lists.
		/// </summary>
		private WindowSettings GetSettings()
		{
			WindowSettings settings = new WindowSettings();
			Rectangle bounds = (this.WindowState == FormWindowState.Normal) ? this.Bounds : this.RestoreBounds;
			settings.WindowRectangle = new WindowRectangle();
			settings.WindowRectangle.Location = bounds.Location;
			settings.WindowRectangle.Size = bounds.Size;
			settings.WindowRectangle.WindowState = this.WindowState;
			settings.SplitPosition = new SplitPosition();
			settings.SplitPosition.Vertical = this.splitVertical.SplitterDistance;
			settings.SplitPosition.Horizontal = this.splitHorizontal.SplitterDistance;
			settings.TagParameterColsSize = new TagParameterColsSize(this.GetWidths(this.grdTagList));
			settings.ErrorListColsSize = new ErrorListColsSize(this.GetWidths(this.grdErrorList));
			return settings;
		}
	}
}
