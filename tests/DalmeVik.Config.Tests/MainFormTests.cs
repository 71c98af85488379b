using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalmeVik.Config.Items;
using DalmeVik.Config.Tool;
using Xunit;

namespace DalmeVik.Config.Tests
{
	/// <summary>
	/// Helpers for the tests that run the tool's windows (in the Items collection, whose fixture
	/// builds the start-up tables): answering the modal boxes a command opens.
	/// </summary>
	internal static class Gui
	{
		public static MainForm Show()
		{
			MainForm form = new MainForm();
			form.Show();
			return form;
		}

		/// <summary>
		/// Runs the action; each modal window it opens is handed to answer, then closed unless the
		/// answer gave it a result. Returns the windows' texts.
		/// </summary>
		public static List<string> Answering(Action action, Action<Form> answer = null)
		{
			List<string> seen = new List<string>();
			HashSet<Form> handled = new HashSet<Form>();
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					// The topmost window only: a window opened over another is answered first.
					Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
					if (form != null && handled.Add(form))
					{
						seen.Add(form.Text + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
						// Answered from the window's own loop, where the timer can tick again for a
						// window the answer opens.
						form.BeginInvoke((Action)delegate
						{
							try
							{
								answer?.Invoke(form);
							}
							finally
							{
								if (form.DialogResult == DialogResult.None) form.Close();
							}
						});
					}
				};
				timer.Start();
				action();
			}
			return seen;
		}

		/// <summary>
		/// An answer that clicks the button with the given text.
		/// </summary>
		public static Action<Form> Click(string text)
		{
			return form => form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text)?.PerformClick();
		}

		/// <summary>
		/// An answer that fills the dialog of type T and clicks its AcceptButton; it leaves other windows.
		/// </summary>
		public static Action<Form> Fill<T>(Action<T> fill) where T : Form
		{
			return f =>
			{
				T dialog = f as T;
				if (dialog == null) return;
				fill(dialog);
				dialog.AcceptButton.PerformClick();
			};
		}

		/// <summary>
		/// Raises an event of the control through its On method (e.g. OnDoubleClick), as the user's
		/// action does.
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// The explorer node whose item-name path ends with the given one.
		/// </summary>
		public static StationExplorerNode Find(MainForm form, string path)
		{
			return (StationExplorerNode)Walk(form.explorer.View.Nodes).First(n => ("/" + n.Key).EndsWith("/" + path)).Value;
		}

		/// <summary>
		/// The item-name path of every node, depth first.
		/// </summary>
		public static IEnumerable<string> Names(TreeNodeCollection nodes)
		{
			return Walk(nodes).Select(n => n.Key);
		}

		/// <summary>
		/// Every node with its item-name path, depth first.
		/// </summary>
		private static IEnumerable<KeyValuePair<string, TreeNode>> Walk(TreeNodeCollection nodes, string path = "")
		{
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { new KeyValuePair<string, TreeNode>(path + n.Name, n) }.Concat(Walk(n.Nodes, path + n.Name + "/")));
		}
	}

	/// <summary>
	/// A test class with a shown main window holding a new configuration for each test, disposed
	/// unsaved after it.
	/// </summary>
	public abstract class MainFormFixtureTests : IDisposable
	{
		protected readonly MainForm form = Gui.Show();

		protected MainFormFixtureTests()
		{
			form.NewConfig();
		}

		public void Dispose()
		{
			form.Config.Changed = false;
			form.Dispose();
		}
	}

	[Collection("Items")]
	public class MainFormTests : TempFolderTests
	{
		public MainFormTests()
		{
			File.Delete(MainForm.SETTINGS_FILE);
		}

		[Fact]
		public void StartSequenceRunsTheMainWindow()
		{
			MainForm seen = null;
			string cwd = Directory.GetCurrentDirectory();
			EventHandler idle = delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					seen = seen ?? form as MainForm;
					form.Close();
				}
			};
			Application.Idle += idle;
			try
			{
				typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			}
			finally
			{
				Application.Idle -= idle;
				Directory.SetCurrentDirectory(cwd);
			}
			Assert.NotNull(seen);
			Assert.Equal("Untitled - DalmeVik Configuration Tool", seen.Text);
		}

		[Fact]
		public void NewShowsTheNodesOfTheNpxProject()
		{
			using (MainForm form = Gui.Show())
			{
				form.miNew.PerformClick();
				string[] tree = Gui.Names(form.explorer.View.Nodes).ToArray();
				Assert.Contains(tree, t => t.EndsWith("/Station1/PLC1/Conveyor"));
				Assert.Contains(tree, t => t.EndsWith("/Panel3/LOCAL"));
			}
		}

		[Fact]
		public void SaveWritesFileAndBackupAndOpenShowsTheSameTree()
		{
			string file = Path.Combine(dir, "line.xml");
			using (MainForm form = Gui.Show())
			using (MainForm other = Gui.Show())
			{
				form.NewConfig();
				Assert.True(form.SaveConfig(file));
				form.miSave.PerformClick();
				Assert.True(File.Exists(file + ".bak"));

				other.NewConfig();
				StationExplorerNode machine = Gui.Find(other, "Station1/PLC1");
				other.explorer.SelectedNode = machine.AddItem(ItemsFixture.DeviceTag(machine.Tag, DataType.Bit, "Old"));
				Assert.Equal(2, other.grdTagList.Rows.Count);

				Assert.True(other.OpenConfig(file));
				Assert.Equal(Gui.Names(form.explorer.View.Nodes), Gui.Names(other.explorer.View.Nodes));
				Assert.Null(other.explorer.SelectedNode);
				Assert.Equal(1, other.grdTagList.Rows.Count);
				Assert.False(other.miDelete.Enabled || other.miModify.Enabled);
				Assert.Equal("line.xml - DalmeVik Configuration Tool", other.Text);
			}
		}

		[Fact]
		public void OpenOfABadFileShowsTheErrorAndKeepsTheConfiguration()
		{
			string file = Path.Combine(dir, "bad.xml");
			File.WriteAllText(file, "<TagConfiguration/>");
			using (MainForm form = Gui.Show())
			{
				form.NewConfig();
				object config = form.Config;
				bool opened = true;
				Assert.Single(Gui.Answering(() => opened = form.OpenConfig(file)));
				Assert.False(opened);
				Assert.Same(config, form.Config);
			}
		}

		[Fact]
		public void ClosingAChangedConfigurationAsksAndCancelKeepsTheWindow()
		{
			MainForm form = Gui.Show();
			form.NewConfig();
			form.Config.Changed = true;
			Assert.Single(Gui.Answering(form.Close, Gui.Click("Cancel")));
			Assert.False(form.IsDisposed);
			form.Config.Changed = false;
			form.Close();
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void LayoutSavedAtCloseIsAppliedAtNextStart()
		{
			MainForm form = Gui.Show();
			form.Bounds = new Rectangle(30, 40, 800, 560);
			form.splitVertical.SplitterDistance = 210;
			form.splitHorizontal.SplitterDistance = 190;
			form.grdTagList.Cols[(int)TagParamCol.Name].Width = 133;
			form.grdErrorList.Cols[(int)ErrorListCol.Location].Width = 144;
			form.Close();

			using (MainForm next = Gui.Show())
			{
				Assert.Equal(new Rectangle(30, 40, 800, 560), next.Bounds);
				Assert.Equal(210, next.splitVertical.SplitterDistance);
				Assert.Equal(190, next.splitHorizontal.SplitterDistance);
				Assert.Equal(133, next.grdTagList.Cols[(int)TagParamCol.Name].Width);
				Assert.Equal(144, next.grdErrorList.Cols[(int)ErrorListCol.Location].Width);
			}
		}
	}
}
