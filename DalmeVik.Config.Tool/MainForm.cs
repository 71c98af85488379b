/*
 * Runs the editing window for a tag configuration. The selection in a tree explorer drives a tag
 * grid and a node combo box, and a tab control below holds an error grid, a search-result pane and
 * an item-ID tree. Menu items and toolbar buttons call private commands that change the
 * configuration through explorer nodes and then call RefreshPanes, which re-verifies the
 * configuration, reloads the errors and brings the tag grid and Edit menu back in line. The
 * current TagConfig and file name are shared state, set by ShowConfig and SaveConfig. ConfirmSave
 * guards New, Open and closing when the configuration reports changes, and window layout is read
 * from a settings file at construction and written back on close.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
		/// <summary>
		/// Field initializers run before the constructor body, so the saved layout is already
		/// loaded when the constructor calls ApplySettings.
		/// </summary>
		private WindowSettings _Settings = WindowSettings.Load(SETTINGS_FILE);
		/// <summary>
		/// The pane whose GetMenusEnabled decides the Edit commands; it starts as the explorer and
		/// switches when the explorer or the search result gets focus.
		/// </summary>
		private IMenu _ActivePane;
		/// <summary>
		/// Filled only by the MenuItem overload that takes a MenuID, so UpdateMenus touches the
		/// Edit commands and nothing else.
		/// </summary>
		private Dictionary<MenuID, ToolStripMenuItem> _MenuItems = new Dictionary<MenuID, ToolStripMenuItem>();

		/// <summary>
		/// The data type of a tag made by Add Tag.
		/// </summary>
		private const DataType NEW_TAG_DATA_TYPE = DataType.UnsignedWord;

		internal StationExplorer explorer = new StationExplorer();
		internal FlexGridEX grdTagList = new FlexGridEX();
		internal FlexGridEX grdErrorList = new FlexGridEX();
		internal TagSearchResult searchResult = new TagSearchResult();
		internal TreeView tvItemID = new TreeView();
		internal TreeComboBox cmbNodes = new TreeComboBox();
		internal TabControlEX tabControl = new TabControlEX();
		internal SplitContainer splitVertical = new SplitContainer();
		internal SplitContainer splitHorizontal = new SplitContainer();
		internal ProgressStatusBar statusBar = new ProgressStatusBar();
		internal MenuStrip menuStrip = new MenuStrip();
		internal ToolStrip toolStrip = new ToolStrip();
		internal ToolStripMenuItem miNew, miOpen, miSave, miSaveAs, miExit;
		internal ToolStripMenuItem miEnable, miDelete, miRename, miModify, miAddTagGroup, miAddTag, miFind, miNPXSymbolImport;
		internal ToolStripMenuItem miOpcSettings, miOptions, miManual, miAbout;

		public MainForm()
		{
			// Must run first: it creates the grid columns that ApplySettings sizes, since
			// ApplyWidths stops at Cols.Count and would set nothing on empty grids.
			this.InitializeComponent();
			this.ApplySettings(this._Settings);
			this.UpdateTitle();
			// Set before any Enter handler can fire, because UpdateMenus calls GetMenusEnabled on
			// this field without a null check.
			this._ActivePane = this.explorer;
			this.explorer.Enter += delegate { this.SetActivePane(this.explorer); };
			this.searchResult.Enter += delegate { this.SetActivePane(this.searchResult); };
			this.explorer.AfterSelect += delegate { this.ShowSelection(); };
			this.explorer.DeleteMenuClick += delegate { this.Delete(); };
			this.explorer.ModifyMenuClick += delegate { this.Modify(); };
			this.explorer.AddTagMenuClick += delegate { this.AddTag(); };
			this.explorer.AddTagGroupMenuClick += delegate { this.AddTagGroup(); };
			this.explorer.FindTagMenuClick += delegate { this.Find(); };
			this.explorer.NpxSymbolImportClick += delegate { this.ImportSymbols(); };
			this.explorer.ItemNameChanged += delegate(object sender, ItemNameChangedEventArgs e)
			{
				// Every item at or under the renamed item is passed to the search result as both
				// old and new value, so the same objects keep their places there.
				Array.ForEach(e.ChangeItem.GetContainedAllItems(), item => this.searchResult.Update(item, item));
				this.RefreshPanes();
			};
			this.searchResult.ItemSelected += delegate(object sender, ItemSelectedEventArgs e) { this.SelectItem(e.Item); };
			this.grdErrorList.DoubleClick += delegate { this.SelectErrorItem(); };
			this.grdErrorList.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				// Return in the error grid does what a double-click does and jumps to the item in
				// error.
				if (e.KeyCode == Keys.Return)
				{
					this.SelectErrorItem();
				}
			};
			this.explorer.ItemEnableChanged += delegate { this.RefreshPanes(); };
			this.cmbNodes.SelectedIndexChanged += this.cmbNodes_SelectedIndexChanged;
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

		/// <summary>
		/// An Edit command, enabled from the active pane's GetMenusEnabled.
		/// </summary>
		private ToolStripMenuItem MenuItem(MenuID id, string name, EventHandler click)
		{
			// A second registration under the same id replaces the first in the dictionary.
			ToolStripMenuItem item = this.MenuItem(name, click);
			this._MenuItems[id] = item;
			return item;
		}

		/// <summary>
		/// A toolbar button doing what the menu item does, enabled with it.
		/// </summary>
		private ToolStripButton Button(ImageIndex image, ToolStripMenuItem menu)
		{
			ToolStripButton button = new ToolStripButton(ImageResource.GetImage(image));
			// For example, a menu text of "&Find..." gives the tooltip "Find".
			button.ToolTipText = menu.Text.Replace("&", string.Empty).Replace("...", string.Empty);
			button.Click += delegate { menu.PerformClick(); };
			// Only the menu item's state is set elsewhere; the button copies it through this
			// handler, so UpdateMenus enables both.
			menu.EnabledChanged += delegate { button.Enabled = menu.Enabled; };
			return button;
		}

		/// <summary>
		/// Menu items are built before the toolbar because Button reads each item's text. The
		/// fill-docked split container is added to Controls first, so the status bar, menu strip
		/// and tool strip, docked in reverse order of adding, take their edges before it fills the
		/// remaining space.
		/// </summary>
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
			this.miEnable = this.MenuItem(MenuID.Enable, "Edit.Enable", delegate { this.SetEnable(); });
			this.miDelete = this.MenuItem(MenuID.Delete, "Edit.Delete", delegate { this.Delete(); });
			this.miRename = this.MenuItem(MenuID.Rename, "Edit.Rename", delegate { this.explorer.Rename(); });
			this.miModify = this.MenuItem(MenuID.Modify, "Edit.Modify", delegate { this.Modify(); });
			this.miAddTagGroup = this.MenuItem(MenuID.AddTagGroup, "Edit.AddTagGroup", delegate { this.AddTagGroup(); });
			this.miAddTag = this.MenuItem(MenuID.AddTag, "Edit.AddTag", delegate { this.AddTag(); });
			this.miFind = this.MenuItem(MenuID.Find, "Edit.TagFind", delegate { this.Find(); });
			this.miNPXSymbolImport = this.MenuItem(MenuID.NPXSymbolImport, "Edit.NPXSymbolImport", delegate { this.ImportSymbols(); });
			this.miOpcSettings = this.MenuItem("Tool.OpcSettings", delegate { this.ShowDialog(new OpcConfigDialog()); });
			this.miOptions = this.MenuItem("Tool.Options", delegate { this.ShowDialog(new OptionDialog()); });
			this.miManual = this.MenuItem("Help.Manual", delegate { this.Run(() => Process.Start(ToolConfigurationInfo.ReferenceManualPath)); });
			this.miAbout = this.MenuItem("Help.About", delegate { this.Run(AboutDialog.ShowDialog); });
			ToolStripMenuItem edit = this.MenuItem("Edit", null);
			edit.DropDownItems.AddRange(new ToolStripItem[] {
				this.miEnable, new ToolStripSeparator(), this.miDelete, this.miRename, this.miModify,
				new ToolStripSeparator(), this.miAddTagGroup, this.miAddTag, new ToolStripSeparator(), this.miFind,
				new ToolStripSeparator(), this.miNPXSymbolImport });
			edit.DropDownOpening += delegate { this.UpdateMenus(); };
			ToolStripMenuItem tool = this.MenuItem("Tool", null);
			tool.DropDownItems.AddRange(new ToolStripItem[] { this.miOpcSettings, this.miOptions });
			ToolStripMenuItem help = this.MenuItem("Help", null);
			help.DropDownItems.AddRange(new ToolStripItem[] { this.miManual, new ToolStripSeparator(), this.miAbout });
			this.menuStrip.Items.AddRange(new ToolStripItem[] { file, edit, tool, help });
			this.toolStrip.Items.AddRange(new ToolStripItem[] {
				this.Button(ImageIndex.New, this.miNew),
				this.Button(ImageIndex.Open, this.miOpen),
				this.Button(ImageIndex.Save, this.miSave),
				new ToolStripSeparator(),
				this.Button(ImageIndex.Delete, this.miDelete),
				this.Button(ImageIndex.NewGroup, this.miAddTagGroup),
				this.Button(ImageIndex.NewTag, this.miAddTag),
				this.Button(ImageIndex.TagFind, this.miFind),
				new ToolStripSeparator(),
				this.Button(ImageIndex.OPC, this.miOpcSettings),
				this.Button(ImageIndex.Help, this.miManual) });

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
			this.cmbNodes.Dock = DockStyle.Top;
			this.cmbNodes.DropDownStyle = ComboBoxStyle.DropDownList;
			this.splitHorizontal.Panel1.Controls.Add(this.grdTagList);
			this.splitHorizontal.Panel1.Controls.Add(this.cmbNodes);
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
			// Drops every data row, leaving only the fixed header row that the loop fills.
			grid.Rows.Count = grid.Rows.Fixed;
			for (int i = 0; i < names.Length; i++)
			{
				// GetNames returns names in order of their values, so the (int) casts in
				// ShowTagList and ShowErrors hit these headers when the members are numbered from
				// zero without gaps.
				grid[0, i] = this.GetStringResource(names[i]);
			}
			grid.AllowEditing = false;
			grid.ExtendLastCol = true;
			grid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
		}

		private void UpdateTitle()
		{
			// For a file plant.xml the title reads "plant.xml - " followed by the application
			// name.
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
			// RefreshPanes casts Nodes[0] to ItemNode, so this single root must exist before it
			// runs.
			this.tvItemID.Nodes.Clear();
			this.tvItemID.Nodes.Add(new ItemIDViewNode(config.RootItem));
			this.searchResult.Clear();
			this.UpdateTitle();
			try
			{
				// The status bar is registered again before each progress run; the finally hides
				// it even when verification throws.
				ProgressReporter.Initialize(this.statusBar);
				ProgressReporter.BeginProgress(this.GetStringResource("Verifying"), 100);
				this.RefreshPanes();
			}
			finally
			{
				ProgressReporter.EndProgress();
			}
			this.tvItemID.ExpandAll();
		}

		/// <summary>
		/// Verifies the configuration and brings every pane in line with it after a change.
		/// </summary>
		private void RefreshPanes()
		{
			// Before New or Open nothing is verified, but the combo box and selection are still
			// synced.
			if (this._Config != null)
			{
				// GetErrors is read after Verify so the error list reflects this verification run.
				this._Config.Verify();
				this.ShowErrors(this._Config.GetErrors());
				this.explorer.RootNode.Update();
				((ItemNode)this.tvItemID.Nodes[0]).Update();
			}
			// The combo box is handed the explorer again after the explorer nodes were updated
			// above.
			this.cmbNodes.StationExplorer = this.explorer;
			this.ShowSelection();
		}

		/// <summary>
		/// The tag list, the node list and the menus follow the selected node.
		/// </summary>
		private void ShowSelection()
		{
			// If this raises SelectedIndexChanged, the handler sees the node already selected and
			// returns, so the two controls do not keep re-selecting each other.
			this.cmbNodes.SelectedItem = this.explorer.SelectedNode;
			this.ShowTagList();
			this.UpdateMenus();
		}

		/// <summary>
		/// The tag list: every tag at or under the selected node.
		/// </summary>
		private void ShowTagList()
		{
			ItemNode node = this.explorer.SelectedNode;
			// No selection, or a node without an item, gives an empty list; otherwise only Tag
			// instances among all contained items get rows, so groups are left out.
			Tag[] tags = (node == null || node.Tag == null) ? new Tag[0] : node.Tag.GetContainedAllItems().OfType<Tag>().ToArray();
			// Resizing once discards stale rows; with three tags and one fixed row there are four
			// rows and the data starts at index 1.
			this.grdTagList.Rows.Count = this.grdTagList.Rows.Fixed + tags.Length;
			for (int i = 0; i < tags.Length; i++)
			{
				C1.Win.C1FlexGrid.Row row = this.grdTagList.Rows[this.grdTagList.Rows.Fixed + i];
				row[(int)TagParamCol.ItemID] = tags[i].GetItemID();
				row[(int)TagParamCol.Name] = tags[i].Name;
				row[(int)TagParamCol.DeviceAddress] = tags[i].DeviceAddress;
				row[(int)TagParamCol.DataType] = tags[i].DataType.ToString();
				row[(int)TagParamCol.Description] = tags[i].Description;
				row.UserData = tags[i];
			}
		}

		/// <summary>
		/// The error list: where each error is and what it is.
		/// </summary>
		private void ShowErrors(TagConfigurationError[] errors)
		{
			this.grdErrorList.Rows.Count = this.grdErrorList.Rows.Fixed + errors.Length;
			for (int i = 0; i < errors.Length; i++)
			{
				C1.Win.C1FlexGrid.Row row = this.grdErrorList.Rows[this.grdErrorList.Rows.Fixed + i];
				row[(int)ErrorListCol.Location] = errors[i].Source.GetLocationString();
				row[(int)ErrorListCol.Description] = errors[i].Message;
				// The source item rides on the row so SelectErrorItem can read it back through
				// CursorUserData.
				row.UserData = errors[i].Source;
			}
		}

		/// <summary>
		/// Selects the item's node in the explorer and moves there.
		/// </summary>
		private void SelectItem(ItemManager item)
		{
			// When no node shows the item, nothing changes.
			ItemNode node = this.explorer.Find(item);
			if (node != null)
			{
				this.explorer.SelectedNode = node;
				this.explorer.View.Focus();
			}
		}

		private void SelectErrorItem()
		{
			// The as cast yields null when the cursor row holds no ItemManager.
			this.SelectItem(this.grdErrorList.CursorUserData as ItemManager);
		}

		/// <summary>
		/// Edit > Find: the tags under the selected node that match a pattern, on the search tab.
		/// </summary>
		private void Find()
		{
			ItemNode node = this.explorer.SelectedNode;
			if (node == null)
			{
				return;
			}
			using (FindDialog dialog = new FindDialog())
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				// Only tags under the selected node are searched, using the dialog's pattern.
				this.searchResult.ShowItemList(dialog.Pattern, node.FindTag(dialog.Pattern));
			}
			// Index 1 is the search-result tab, the second one added in InitializeComponent.
			this.tabControl.SelectedIndex = 1;
			this.tabControl.ActivateTabPage(this.tabControl.TabPages[1]);
		}

		/// <summary>
		/// Edit > NPX Symbol Import: the chosen NPX items imported under the selected item; those
		/// that could not be are listed afterwards.
		/// </summary>
		private void ImportSymbols()
		{
			ItemNode node = this.explorer.SelectedNode;
			if (node == null)
			{
				return;
			}
			// Errors from every selected item are gathered so one dialog lists them all after the
			// import.
			List<ImportErrorInfo> errors = new List<ImportErrorInfo>();
			using (NPXImportDialog dialog = new NPXImportDialog())
			{
				dialog.TargetItem = node.Tag;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				foreach (ItemManager item in dialog.SelectedItems)
				{
					errors.AddRange(node.Tag.Import(item));
				}
			}
			// The panes refresh whether or not errors were collected.
			this.RefreshPanes();
			if (errors.Count > 0)
			{
				using (NPXImportErrorDialog dialog = new NPXImportErrorDialog())
				{
					dialog.ShowDialog(this, errors.ToArray());
				}
			}
		}

		/// <summary>
		/// A dialog that loads and saves its own settings.
		/// </summary>
		private void ShowDialog(Form dialog)
		{
			// The using disposes the dialog once it closes, so each call must be handed a new
			// instance.
			using (dialog)
			{
				dialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// Runs a Help command; a failure is shown.
		/// </summary>
		private void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e, Program.ApplicationName);
			}
		}

		private void SetActivePane(IMenu pane)
		{
			this._ActivePane = pane;
			this.UpdateMenus();
		}

		/// <summary>
		/// Enables the Edit commands (and their buttons) as the active pane allows.
		/// </summary>
		private void UpdateMenus()
		{
			// A null from the pane is replaced by an empty MenuEnabledDictionary, whose indexer
			// then decides each command.
			MenuEnabledDictionary menus = this._ActivePane.GetMenusEnabled() ?? new MenuEnabledDictionary();
			foreach (KeyValuePair<MenuID, ToolStripMenuItem> pair in this._MenuItems)
			{
				pair.Value.Enabled = menus[pair.Key];
			}
			StationExplorerNode node = this.explorer.SelectedNode as StationExplorerNode;
			// Checked only when the selection is a StationExplorerNode that is enabled.
			this.miEnable.Checked = node != null && node.Enable;
		}

		/// <summary>
		/// Choosing a node in the list above the tags selects it in the explorer.
		/// </summary>
		private void cmbNodes_SelectedIndexChanged(object sender, EventArgs e)
		{
			ItemNode node = this.cmbNodes.SelectedItem as ItemNode;
			// Skipping the node already selected avoids setting the explorer's selection to
			// itself.
			if (node != null && node != this.explorer.SelectedNode)
			{
				this.explorer.SelectedNode = node;
			}
		}

		/// <summary>
		/// Edit > Delete: the selection of the active pane, after asking.
		/// </summary>
		private void Delete()
		{
			// A pane without IRemove ends here before the confirmation box is shown, thanks to the
			// short-circuit.
			IRemove pane = this._ActivePane as IRemove;
			if (pane == null || MessageBox.Show(this, this.GetStringResource("DeleteConfirm"), Program.ApplicationName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			ItemNode[] nodes = pane.Remove();
			// Every item at or under each removed node leaves the search result so it lists no
			// deleted tags.
			this.searchResult.Remove(nodes.SelectMany(n => n.Tag.GetContainedAllItems()).ToArray());
			this.RefreshPanes();
		}

		private void SetEnable()
		{
			StationExplorerNode node = this.explorer.SelectedNode as StationExplorerNode;
			if (node != null)
			{
				node.Enable = !node.Enable;
				this.RefreshPanes();
			}
		}

		private void AddTagGroup()
		{
			StationExplorerNode node = this.explorer.SelectedNode as StationExplorerNode;
			if (node == null)
			{
				return;
			}
			ItemNode group = null;
			try
			{
				// A failed add is reported and leaves group null, yet the panes are still
				// refreshed.
				group = node.AddTagGroup();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e, Program.ApplicationName);
			}
			this.RefreshPanes();
			// The refresh may end the label edit the new group started with.
			if (group != null && !group.IsEditing)
			{
				group.BeginEdit();
			}
		}

		/// <summary>
		/// Edit > Add Tag: a new tag (a symbol tag under a symbol sheet) edited in the tag dialog.
		/// </summary>
		private void AddTag()
		{
			ItemNode node = this.explorer.SelectedNode;
			if (node == null)
			{
				return;
			}
			ItemManager parent = node.Tag;
			// The new tag gets the fixed data type, becomes a symbol tag under a symbol sheet and
			// takes a free name from its parent; it is added only after the dialog returns OK.
			Tag tag = (Tag)TagUtility.CreateInstance(NEW_TAG_DATA_TYPE, node.IsSymbolSheet, parent, parent.GetNewName(ItemType.TagWithDevice));
			using (TagDialog dialog = new TagDialog(tag))
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				try
				{
					// The returned node becomes the selection, so after the refresh the tag list
					// and menus follow the new tag.
					this.explorer.SelectedNode = node.AddItem(dialog.Result);
				}
				catch (Exception e)
				{
					ExceptionMessage.Show(e, Program.ApplicationName);
				}
			}
			// Reached after a failed add too; only a cancelled dialog returns before it.
			this.RefreshPanes();
		}

		/// <summary>
		/// Edit > Modify: the tag dialog on a clone; OK puts the edited tag in the old one's place.
		/// </summary>
		private void Modify()
		{
			ItemNode node = this.explorer.SelectedNode;
			if (node == null || !(node.Tag is Tag))
			{
				return;
			}
			using (TagDialog dialog = new TagDialog((Tag)node.Tag.Clone()))
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				// The old item is kept so the search result can swap its entry for the edited tag.
				ItemManager oldItem = node.Tag;
				try
				{
					// If this assignment throws, the search result keeps the old entry and the
					// error is shown.
					node.Tag = dialog.Result;
					this.searchResult.Update(oldItem, dialog.Result);
				}
				catch (Exception e)
				{
					ExceptionMessage.Show(e, Program.ApplicationName);
				}
			}
			this.RefreshPanes();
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
				// The finally hides this progress on success and failure alike, before ShowConfig
				// starts its own verification progress.
				ProgressReporter.Initialize(this.statusBar);
				ProgressReporter.BeginProgress(this.GetStringResource("Loading"), 100);
				config = TagConfig.Load(fileName);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e, Program.ApplicationName);
				// Returning before ShowConfig keeps _Config and _FileName as they were.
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
				// The Save handlers and ConfirmSave reach here only with a configuration loaded.
				this._Config.Save(fileName);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e, Program.ApplicationName);
				return false;
			}
			// File name and title change only after a successful save, so a failed Save As keeps
			// the old file current.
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
				// Only the name part is offered; the folder starts at the current directory.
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
			// An untitled configuration goes through Save As, so a cancelled file dialog makes
			// Save return false.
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
			// Cancel gives false and stops the caller; No drops the changes and gives true.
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
			// A cancelled or failed save stops Open before the file dialog appears.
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
					// The result is not needed here: OpenConfig has already shown any error and
					// kept the old configuration.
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
			// A vertical distance of zero or less means no layout was saved, so both splitters
			// keep their defaults; the horizontal one is applied whenever the vertical one is.
			if (split != null && split.Vertical > 0)
			{
				this.splitVertical.SplitterDistance = split.Vertical;
				this.splitHorizontal.SplitterDistance = split.Horizontal;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// A close already cancelled elsewhere is not prompted; choosing Cancel at the save
			// prompt keeps the window open.
			if (!e.Cancel && !this.ConfirmSave())
			{
				e.Cancel = true;
			}
			if (!e.Cancel)
			{
				// The layout is written only when the window really closes.
				this.GetSettings().Save(SETTINGS_FILE);
			}
		}

		/// <summary>
		/// Applies a saved layout; parts never saved keep the defaults.
		/// </summary>
		private void ApplySettings(WindowSettings settings)
		{
			WindowRectangle rect = settings.WindowRectangle;
			// An empty size means no saved rectangle, and the form keeps its default start
			// position.
			if (rect != null && !rect.Size.IsEmpty)
			{
				this.StartPosition = FormStartPosition.Manual;
				this.Bounds = new Rectangle(rect.Location, rect.Size);
				// A window closed while minimized reopens in normal state.
				this.WindowState = (rect.WindowState == FormWindowState.Minimized) ? FormWindowState.Normal : rect.WindowState;
			}
			this.ApplyWidths(this.grdTagList, settings.TagParameterColsSize);
			this.ApplyWidths(this.grdErrorList, settings.ErrorListColsSize);
		}

		private void ApplyWidths(FlexGridEX grid, ColsSize sizes)
		{
			// A null size set changes nothing, and a width of zero or less keeps that column's
			// default.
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
			// When maximized or minimized, RestoreBounds gives the normal-state rectangle, so
			// restoring after reopening returns to that size.
			Rectangle bounds = (this.WindowState == FormWindowState.Normal) ? this.Bounds : this.RestoreBounds;
			settings.WindowRectangle = new WindowRectangle();
			settings.WindowRectangle.Location = bounds.Location;
			settings.WindowRectangle.Size = bounds.Size;
			// The state is saved as it is; ApplySettings turns a saved Minimized into Normal.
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
