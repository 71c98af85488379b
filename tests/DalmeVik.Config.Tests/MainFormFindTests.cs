/*
 * Tests the main window's Find command, its error list and its item-ID tree on the fresh
 * configuration that MainFormFixtureTests gives each test. The constructor adds three word tags
 * under Station1/PLC1. Each test clicks menu items with PerformClick and answers the modal dialogs
 * through Gui.Answering and Gui.Fill. Double-clicks go through Gui.Raise, so the grid's own
 * handler selects the explorer node. Data rows in the grids start at 1, so a search that finds
 * nothing leaves Rows.Count at 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalmeVik.Config.Items;
using DalmeVik.Config.Tool;
using Xunit;

namespace DalmeVik.Config.Tests
{
	/// <summary>
	/// Find, the error list and the OPC item-ID view of the main window.
	/// </summary>
	[Collection("Items")]
	public class MainFormFindTests : MainFormFixtureTests
	{
		/// <summary>
		/// The PLC1 machine node shared by the tests of one instance; its tags T1, T2 and X1 make
		/// "T*" match exactly two.
		/// </summary>
		private readonly StationExplorerNode machine;

		public MainFormFindTests()
		{
			machine = Gui.Find(form, "Station1/PLC1");
			foreach (string name in new[] { "T1", "T2", "X1" })
				machine.AddItem(ItemsFixture.DeviceTag(machine.Tag, DataType.UnsignedWord, name));
		}

		[Fact]
		public void FindListsTheMatchingTagsAndARowLeadsToItsNode()
		{
			FlexGridEX grid = form.searchResult.Controls.OfType<FlexGridEX>().Single();
			form.explorer.SelectedNode = machine;
			// An empty pattern opens two modal windows, which are counted from Answering's
			// returned texts, and adds no result row.
			Assert.Equal(2, Gui.Answering(form.miFind.PerformClick, Gui.Fill<FindDialog>(d => d.txtPattern.Text = "")).Count);
			Assert.Equal(1, grid.Rows.Count);

			Gui.Answering(form.miFind.PerformClick, Gui.Fill<FindDialog>(d => d.txtPattern.Text = "T*"));
			// A successful find switches to the second tab and lists full dotted paths that start
			// at the series node.
			Assert.Equal(1, form.tabControl.SelectedIndex);
			Assert.Equal(new[] { "ST6000 Series.Station1.PLC1.T1", "ST6000 Series.Station1.PLC1.T2" }, new[] { grid[1, 0], grid[2, 0] });

			// A modified tag stays reachable from its row, a renamed one shows its new place.
			form.explorer.SelectedNode = Gui.Find(form, "PLC1/T2");
			// The empty fill accepts the tag dialog unchanged; the row must still lead to T2
			// afterwards.
			Gui.Answering(form.miModify.PerformClick, Gui.Fill<TagDialog>(d => { }));
			form.explorer.SelectedNode = Gui.Find(form, "PLC1/T1");
			form.explorer.View.Focus();
			// Rename starts a label edit on the focused tree; typing into its TextBox and calling
			// EndEdit(false) commits T9, and grid row 1 follows the new name.
			form.miRename.PerformClick();
			form.explorer.View.Controls.OfType<TextBox>().Single().Text = "T9";
			form.explorer.SelectedNode.EndEdit(false);
			Assert.Equal("ST6000 Series.Station1.PLC1.T9", grid[1, 0]);

			// Row 2 holds T2, so the double-click must select the node whose Tag is that row's
			// UserData.
			grid.Row = 2;
			Gui.Raise(grid, "OnDoubleClick", EventArgs.Empty);
			Assert.Same(grid.Rows[2].UserData, form.explorer.SelectedNode.Tag);
			Assert.Equal("T2", form.explorer.SelectedNode.Tag.Name);
		}

		[Fact]
		public void OpenVerifiesAndAnErrorRowLeadsToItsItem()
		{
			// The symbol tag gets the symbol name "Missing", which verification on open flags as
			// an Error.
			StationExplorerNode sheet = Gui.Find(form, "PLC1/Conveyor");
			SymbolTag missing = (SymbolTag)TagUtility.CreateInstance(DataType.Bit, true, sheet.Tag, "Missing");
			missing.SymbolName = "Missing";
			sheet.AddItem(missing);
			// A GUID in the temp file name keeps this run's file apart from any other.
			string file = Path.Combine(Path.GetTempPath(), "dvfind-" + Guid.NewGuid().ToString("N") + ".xml");
			form.SaveConfig(file);
			form.OpenConfig(file);
			ItemsFixture.DeleteWithBackup(file);

			// Scans the data rows from 1, where column 0 holds the item's location; Single
			// requires exactly one matching error.
			int row = Enumerable.Range(1, form.grdErrorList.Rows.Count - 1).Single(r => ((string)form.grdErrorList[r, 0]).EndsWith("Conveyor.Missing"));
			form.grdErrorList.Row = row;
			Gui.Raise(form.grdErrorList, "OnDoubleClick", EventArgs.Empty);
			Assert.Equal("Missing", form.explorer.SelectedNode.Tag.Name);
			Assert.Equal(ItemVerificationResult.Error, form.explorer.SelectedNode.Tag.VerificationResult);
			// The node's icon switches to the NG digital image as well as its verification result.
			Assert.Equal((int)ImageIndex.DigitalTagNG, form.explorer.SelectedNode.ImageIndex);
		}

		[Fact]
		public void ItemIdViewShowsTheEnabledTags()
		{
			form.explorer.SelectedNode = Gui.Find(form, "PLC1/T2");
			// After miEnable on T2, T2 no longer appears in the item-ID tree, while the untouched
			// T1 still does.
			form.miEnable.PerformClick();
			string[] ids = Gui.Names(form.tvItemID.Nodes).ToArray();
			Assert.Contains(ids, id => id.EndsWith("/Station1/PLC1/T1"));
			Assert.DoesNotContain(ids, id => id.EndsWith("/T2"));
		}

		[Fact]
		public void RenamingOrDeletingAGroupUpdatesTheTagsFoundUnderIt()
		{
			FlexGridEX grid = form.searchResult.Controls.OfType<FlexGridEX>().Single();
			// Tag T5 under group G is found with the group in its path.
			StationExplorerNode group = (StationExplorerNode)machine.AddItem(TagUtility.CreateInstance(DataType.Group, false, machine.Tag, "G"));
			group.AddItem(ItemsFixture.DeviceTag(group.Tag, DataType.UnsignedWord, "T5"));
			form.explorer.SelectedNode = machine;
			Gui.Answering(form.miFind.PerformClick, Gui.Fill<FindDialog>(d => d.txtPattern.Text = "T5"));
			form.explorer.SelectedNode = group;
			form.explorer.View.Focus();
			form.miRename.PerformClick();
			form.explorer.View.Controls.OfType<TextBox>().Single().Text = "H";
			// Renaming the group rewrites the found path of the tag beneath it, so G becomes H.
			form.explorer.SelectedNode.EndEdit(false);
			Assert.Equal("ST6000 Series.Station1.PLC1.H.T5", grid[1, 0]);

			// Deleting the group, with the confirmation answered Yes, removes T5's row and leaves
			// no result rows.
			Gui.Answering(form.miDelete.PerformClick, Gui.Click("Yes"));
			Assert.Equal(1, grid.Rows.Count);
		}
	}
}
