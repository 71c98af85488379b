/*
 * Drives the main window's edit commands by clicking its menu items and answering any dialog
 * through Gui.Answering. Each test then checks both the model under Station1/PLC1 and what the
 * explorer tree and tag grid show. Every test starts from the machine node the constructor finds.
 * Tags are added through the model with AddTag, or through the Add Tag dialog when that dialog is
 * under test. Rename goes through the tree's label editor.
 */
using System.Linq;
using System.Windows.Forms;
using DalmeVik.Config.Items;
using DalmeVik.Config.Tool;
using Xunit;

namespace DalmeVik.Config.Tests
{
	/// <summary>
	/// The edit commands of the main window, invoked as its menus invoke them.
	/// </summary>
	[Collection("Items")]
	public class MainFormEditTests : MainFormFixtureTests
	{
		/// <summary>
		/// The explorer node for Station1/PLC1; its Tag is the Machine item the tests inspect.
		/// </summary>
		private readonly StationExplorerNode machine;

		public MainFormEditTests()
		{
			machine = Gui.Find(form, "Station1/PLC1");
		}

		/// <summary>A device tag T1 at D0100 under the machine, added through the model.</summary>
		private StationExplorerNode AddTag(string name)
		{
			// AddItem puts the tag into the model and returns its new node, which the tests then
			// select.
			return (StationExplorerNode)machine.AddItem(ItemsFixture.DeviceTag(machine.Tag, DataType.UnsignedWord, name));
		}

		[Fact]
		public void SelectingANodeListsItsTagsAndEnablesItsCommands()
		{
			AddTag("T1");
			AddTag("T2");
			form.explorer.SelectedNode = machine;
			// Row 0 holds no tag; T1 and T2 fill rows 1 and 2.
			Assert.Equal(3, form.grdTagList.Rows.Count);
			Assert.Equal("Station1.PLC1.T1", form.grdTagList[1, (int)TagParamCol.ItemID]);
			Assert.Equal("D0100", form.grdTagList[2, (int)TagParamCol.DeviceAddress]);
			Assert.True(form.miAddTag.Enabled && form.miAddTagGroup.Enabled);
			Assert.False(form.miDelete.Enabled || form.miModify.Enabled);

			form.explorer.SelectedNode = Gui.Find(form, "PLC1/T1");
			Assert.True(form.miDelete.Enabled && form.miModify.Enabled && form.miRename.Enabled);
			Assert.False(form.miAddTag.Enabled);

			// The node combo lists no device tags, and picking Panel2 in it selects that node in
			// the explorer.
			Assert.DoesNotContain(form.cmbNodes.Items.Cast<ItemNode>(), n => n.IsTagWithDevice);
			form.cmbNodes.SelectedItem = Gui.Find(form, "Panel2");
			Assert.Same(Gui.Find(form, "Panel2"), form.explorer.SelectedNode);
		}

		[Fact]
		public void AddTagAddsWhatTheDialogHoldsOnOkAndNothingOnCancel()
		{
			form.explorer.SelectedNode = machine;
			// Cancel adds nothing; OK adds a tag under the next free name with the dialog's
			// address and description and UnsignedWord as its type, then selects it and lists it
			// in the grid.
			Gui.Answering(form.miAddTag.PerformClick, Gui.Click("Cancel"));
			Assert.Empty(machine.Tag.Items.OfType<Tag>());

			Gui.Answering(form.miAddTag.PerformClick, Gui.Fill<TagDialog>(d => { d.txtAddress.Text = "D0300"; d.txtDescription.Text = "Speed"; }));
			Tag tag = machine.Tag.Items.OfType<Tag>().Single();
			Assert.Equal(new object[] { "NewTag 1", "D0300", "Speed", DataType.UnsignedWord }, new object[] { tag.Name, tag.DeviceAddress, tag.Description, tag.DataType });
			Assert.Same(tag, form.explorer.SelectedNode.Tag);
			Assert.Equal("Station1.PLC1.NewTag 1", form.grdTagList[1, (int)TagParamCol.ItemID]);
		}

		[Fact]
		public void AddTagUnderASymbolSheetTakesTheSymbolFromTheProject()
		{
			StationExplorerNode sheet = Gui.Find(form, "PLC1/Conveyor");
			form.explorer.SelectedNode = sheet;
			// Under a sheet the address box takes a symbol name, and the tag's address and type
			// come from that symbol in the project.
			Gui.Answering(form.miAddTag.PerformClick, Gui.Fill<TagDialog>(d => d.txtAddress.Text = "Speed"));
			SymbolTag tag = (SymbolTag)sheet.Tag.Items.Single();
			Assert.Equal(new object[] { "Speed", "D0200", DataType.SignedWord }, new object[] { tag.Name, tag.DeviceAddress, tag.DataType });
		}

		[Fact]
		public void ModifyReplacesTheTagAndARefusedParameterIsNotKept()
		{
			StationExplorerNode node = AddTag("T1");
			Tag old = (Tag)node.Tag;
			object lowEU = old.TagParameter.GetValue("LowEU");
			form.explorer.SelectedNode = node;
			// LowEU gets text the parameter refuses, which brings up one more form besides the
			// dialog; the modify still goes through with the new description and the old LowEU.
			System.Collections.Generic.List<string> seen = Gui.Answering(form.miModify.PerformClick, Gui.Fill<TagDialog>(d =>
			{
				int row = Enumerable.Range(0, d.grdParams.Rows.Count).First(r => (string)d.grdParams.Rows[r].UserData == "LowEU");
				d.grdParams.StartEditing(row, 1);
				d.grdParams.Editor.Text = "abc";
				d.grdParams.FinishEditing(false);
				d.txtDescription.Text = "Changed";
			}));
			Assert.Equal(2, seen.Count);
			Tag tag = machine.Tag.Items.OfType<Tag>().Single();
			// Modify replaces the tag object, and the node now holds the replacement.
			Assert.NotSame(old, tag);
			Assert.Same(tag, node.Tag);
			Assert.Equal("Changed", tag.Description);
			Assert.Equal(lowEU, tag.TagParameter.GetValue("LowEU"));
		}

		[Fact]
		public void RenameTakesAValidNameAndRejectsAnInvalidOne()
		{
			StationExplorerNode node = AddTag("T1");
			form.explorer.SelectedNode = node;
			// An invalid name brings up one form and keeps the old name; a valid one renames the
			// tag and refreshes its item ID in the grid.
			Assert.Single(Gui.Answering(() => EditLabel("bad.name")));
			Assert.Equal("T1", node.Tag.Name);
			EditLabel("Speed");
			Assert.Equal("Speed", node.Tag.Name);
			Assert.Equal("Station1.PLC1.Speed", form.grdTagList[1, (int)TagParamCol.ItemID]);
		}

		/// <summary>Edit > Rename, the text typed, the edit ended as Enter ends it.</summary>
		private void EditLabel(string text)
		{
			form.miRename.PerformClick();
			form.explorer.View.Controls.OfType<TextBox>().Single().Text = text;
			form.explorer.SelectedNode.EndEdit(false);
		}

		[Fact]
		public void DeleteAsksThenRemovesTheItemEverywhere()
		{
			StationExplorerNode node = AddTag("T1");
			form.explorer.SelectedNode = node;
			// No keeps the tag; Yes removes it from the model and its node from the tree.
			Gui.Answering(form.miDelete.PerformClick, Gui.Click("No"));
			Assert.Single(machine.Tag.Items.OfType<Tag>());
			Gui.Answering(form.miDelete.PerformClick, Gui.Click("Yes"));
			Assert.Empty(machine.Tag.Items.OfType<Tag>());
			Assert.DoesNotContain(machine.Nodes.Cast<ItemNode>(), n => n.IsTagWithDevice);
		}

		[Fact]
		public void EnableTogglesTheItemAndItsChildren()
		{
			AddTag("T1");
			form.explorer.SelectedNode = machine;
			// Enable on the machine disables it and its tag, switches the node to the disabled
			// image and unchecks the menu item.
			form.miEnable.PerformClick();
			Assert.False(machine.Tag.Enable || machine.Tag.Items.OfType<Tag>().Single().Enable);
			Assert.Equal((int)ImageIndex.MachineDisable, machine.ImageIndex);
			Assert.False(form.miEnable.Checked);
		}

		[Fact]
		public void AddTagGroupAddsANewGroupAndStartsItsRename()
		{
			form.explorer.SelectedNode = machine;
			// The new group gets the first free name, and the tree enters label edit at once, so
			// typing and ending the edit renames it.
			form.miAddTagGroup.PerformClick();
			Assert.Equal("NewTagGroup 1", machine.Tag.Items.OfType<TagGroup>().Single().Name);
			Assert.True(form.explorer.View.LabelEdit);
			form.explorer.View.Controls.OfType<TextBox>().Single().Text = "Motors";
			Gui.Find(form, "PLC1/NewTagGroup 1").EndEdit(false);
			Assert.Equal("Motors", machine.Tag.Items.OfType<TagGroup>().Single().Name);
		}
	}
}
