/*
 * Drives the dialogs the main window opens through their menu items. Each modal form is answered
 * from a callback given to Gui.Answering, which finds controls by name, fills them and clicks
 * their buttons. The import test selects every listed symbol and reads the last row of the error
 * grid. The OPC settings and options tests check the saved files and restore the shared
 * configuration and defaults in finally. The About test runs the tool's exe in a second
 * application domain with standard output sent to a temporary file, then checks the line printed
 * there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DalmeVik.Config.Items;
using DalmeVik.Config.OpcConfiguration;
using DalmeVik.Config.Tool;
using Xunit;

namespace DalmeVik.Config.Tests
{
	/// <summary>
	/// The dialogs the main window opens: NPX symbol import, OPC settings, options and About.
	/// </summary>
	[Collection("Items")]
	public class MainFormDialogTests : MainFormFixtureTests
	{
		/// <summary>
		/// Finds the one control with this name anywhere under the dialog; Single throws when there
		/// is none or more than one, so a renamed control fails the test here.
		/// </summary>
		private static T Control<T>(Form dialog, string name) where T : Control
		{
			return (T)dialog.Controls.Find(name, true).Single();
		}

		[Fact]
		public void ImportAddsTheChosenSymbolsAndListsWhatFailed()
		{
			StationExplorerNode machine = Gui.Find(form, "Station1/PLC1");
			StationExplorerNode conveyor = Gui.Find(form, "PLC1/Conveyor");
			// A group under the name of the symbol tag Start makes exactly one symbol fail, which
			// the error dialog then lists.
			conveyor.AddItem(TagUtility.CreateInstance(DataType.Group, true, conveyor.Tag, "Start"));
			form.explorer.SelectedNode = machine;
			string[] errorRow = null;
			Gui.Answering(form.miNPXSymbolImport.PerformClick, f =>
			{
				if (f is NPXImportDialog)
				{
					foreach (ListViewItem item in Control<ListView>(f, "lvSourceItems").Items) item.Selected = true;
					Control<Button>(f, "btnOK").PerformClick();
				}
				else if (f is NPXImportErrorDialog)
				{
					FlexGridEX grid = f.Controls.OfType<FlexGridEX>().Single();
					// Reads the first three cells of the grid's last row; only the first two are
					// checked, the machine and the sheet-qualified name.
					errorRow = Enumerable.Range(0, 3).Select(c => (string)grid[grid.Rows.Count - 1, c]).ToArray();
				}
			});
			Assert.Equal(new[] { "Count", "Label", "Motor", "Speed", "Start" }, conveyor.Nodes.Cast<TreeNode>().Select(n => n.Name));
			Assert.Equal(new[] { "Active", "Code" }, Gui.Find(form, "PLC1/Alarms").Nodes.Cast<TreeNode>().Select(n => n.Name));
			Assert.Equal(new[] { "Station1.PLC1", "Conveyor.Start" }, errorRow.Take(2));
		}

		[Fact]
		public void OpcSettingsAreSavedAndARefusedSaveKeepsTheDialogOpen()
		{
			string file = ItemsFixture.OpcConfigFile;
			OpcConfig config = OpcConfig.CurrentConfig;
			string oldFile = config.TagConfiguration.FileName;
			int oldInterval = config.Simulation.Interval;
			// An interval the dialog cannot show loses none of the settings read after it.
			config.Simulation.Interval = 50;
			config.CTTWaitTime = 30;
			// A directory at the config file's path makes the first save fail, so OK must leave
			// the dialog open; deleting the directory lets the second OK save.
			Directory.CreateDirectory(file);
			bool keptOpen = false;
			try
			{
				Gui.Answering(form.miOpcSettings.PerformClick, f =>
				{
					if (!(f is OpcConfigDialog)) return;
					Control<TextBox>(f, "txtConfigFile").Text = "Line1.xml";
					Control<CheckBox>(f, "chkLogDisable").Checked = true;
					Control<Button>(f, "btnOK").PerformClick();
					keptOpen = f.DialogResult == DialogResult.None;
					Directory.Delete(file);
					Control<Button>(f, "btnOK").PerformClick();
				});
				Assert.True(keptOpen);
				Assert.Equal("Line1.xml", config.TagConfiguration.FileName);
				Assert.Contains("<FileName>Line1.xml</FileName>", File.ReadAllText(file));
				Assert.Contains("<OutputLogDisable>true</OutputLogDisable>", File.ReadAllText(file));
				Assert.Contains("<CTTWaitTime>30</CTTWaitTime>", File.ReadAllText(file));
				// The dialog saved 100 in place of 50, which it cannot show, while the wait time
				// set beside it still reached the file.
				Assert.Equal(100, config.Simulation.Interval);
			}
			finally
			{
				// The shared OPC configuration outlives this test, so its edited fields are reset
				// and the file is removed.
				config.TagConfiguration.FileName = oldFile;
				config.Simulation.Interval = oldInterval;
				config.CTTWaitTime = 0;
				config.OutputLogDisable = false;
				File.Delete(file);
			}
		}

		[Fact]
		public void OptionsSaveAChangedDefaultParameter()
		{
			string file = ItemsFixture.UserDefaultsFile;
			TagParameter changed = null;
			object old = null;
			try
			{
				Gui.Answering(form.miOptions.PerformClick, f =>
				{
					if (!(f is OptionDialog)) return;
					DetailsParamGrid grid = Control<DetailsParamGrid>(f, "grdParams");
					changed = DefaultParameter.GetDefaultParameter(grid.TagParameter.DataType);
					old = changed.GetValue("OpenLabel");
					// Grid rows carry their parameter name in UserData; the OpenLabel row is
					// edited as a user would edit it and committed before OK.
					int row = Enumerable.Range(0, grid.Rows.Count).First(r => (string)grid.Rows[r].UserData == "OpenLabel");
					grid.StartEditing(row, 1);
					grid.Editor.Text = "Opened";
					grid.FinishEditing(false);
					Control<Button>(f, "btnOK").PerformClick();
				});
				Assert.Equal("Opened", changed.GetValue("OpenLabel"));
				Assert.Contains("\"Opened\"", File.ReadAllText(file));
			}
			finally
			{
				// changed stays null if the options dialog never opened, and then there is nothing
				// to restore.
				changed?.SetValue("OpenLabel", old);
				ItemsFixture.DeleteWithBackup(file);
			}
		}
	}

	/// <summary>
	/// Help > About in a tool started as the user starts it: the exe is the entry assembly (of a
	/// second domain), beside which the tool reads its config file and bitmap. The stand-in
	/// prints what it was given on standard output.
	/// </summary>
	[Collection("Items")]
	public class AboutTests
	{
		[DllImport("libc")]
		private static extern int dup(int fd);

		[DllImport("libc")]
		private static extern int dup2(int fd, int fd2);

		[DllImport("libc")]
		private static extern int open(string path, int flags, int mode);

		[DllImport("libc")]
		private static extern int close(int fd);

		[Fact]
		public void AboutHandsTheInstallGuidOfTheConfigFileToTheVersionDialog()
		{
			// The base directory with exactly one trailing slash, the form the expected bitmap
			// path is built from.
			string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
			string output = Path.GetTempFileName();
			string cwd = Directory.GetCurrentDirectory();
			AppDomain domain = AppDomain.CreateDomain("tool", null, new AppDomainSetup { ApplicationBase = dir });
			// A copy of descriptor 1 is kept so finally can point standard output back at it.
			int stdout = dup(1);
			try
			{
				int fd = open(output, 0x241, 0x1A4);
				// Descriptor 1 now writes to the temp file, so whatever the tool prints lands
				// there; the descriptor from open is closed because dup2 keeps its own.
				dup2(fd, 1);
				close(fd);
				// The idle handler is installed in the second domain before the exe runs, so it
				// fires once the main window is up.
				domain.DoCallBack(ClickAboutOnceStarted);
				domain.ExecuteAssembly(dir + "DalmeVikConfigTool.exe");
			}
			finally
			{
				dup2(stdout, 1);
				close(stdout);
				// The tool may change the current directory, so it is put back for later tests.
				Directory.SetCurrentDirectory(cwd);
			}
			Assert.Contains("VersionInfo: GUID {1af4832d-b4fd-4a64-af3c-8979eb21c72d}, bitmap " + dir + "dalmevik.bmp, locale " +
				System.Globalization.CultureInfo.CurrentCulture.LCID + "\n", File.ReadAllText(output));
			File.Delete(output);
		}

		private static void ClickAboutOnceStarted()
		{
			Application.Idle += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					(form as MainForm)?.miAbout.PerformClick();
					// Each open form is closed after About is clicked, so the run started by
					// ExecuteAssembly can return.
					form.Close();
				}
			};
		}
	}
}
