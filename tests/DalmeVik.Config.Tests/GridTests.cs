using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalmeVik.Config.Items;
using DalmeVik.Config.Tool;
using Xunit;

namespace DalmeVik.Config.Tests
{
	/// <summary>
	/// The tool's grids on the C1FlexGrid stand-in: the search result list and the details
	/// parameter grid.
	/// </summary>
	[Collection("Items")]
	public class GridTests
	{
		[Fact]
		public void SearchResultListsFindsRemovesAndSelectsItems()
		{
			ItemManager[] items = new TagConfig().RootItem.GetContainedAllItems().OfType<Machine>().Take(2).ToArray();
			TagSearchResult result = new TagSearchResult();
			// Through the field, since a subclass would change the type its resources are looked up by.
			FlexGridEX grid = (FlexGridEX)typeof(GridWithTitle).GetField("grdList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(result);
			ItemManager selected = null;
			result.ItemSelected += delegate(object sender, ItemSelectedEventArgs e) { selected = e.Item; };

			result.ShowItemList("PLC*", new ItemManager[] { items[0], null, items[1] });
			Assert.Equal(3, grid.Rows.Count);
			Assert.Equal(items[1].GetLocationString(), grid[2, 0]);
			Assert.NotNull(grid.GetCellImage(2, 0));
			Assert.Equal(2, grid.FindRow(items[1]).Index);

			// A double-click or Return on the grid selects the item of the cursor row.
			grid.Row = 2;
			Gui.Raise(grid, "OnDoubleClick", EventArgs.Empty);
			Assert.Same(items[1], selected);
			grid.Row = 1;
			Gui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Return));
			Assert.Same(items[0], selected);

			result.Remove(new ItemManager[] { items[0] });
			Assert.Null(grid.FindRow(items[0]));
			Assert.Equal(1, grid.FindRow(items[1]).Index);
			result.Clear();
			Assert.Equal(1, grid.Rows.Count);
		}

		[Fact]
		public void DetailsGridKeepsOnlyVerifiedValues()
		{
			AnalogTagParameter p = (AnalogTagParameter)DefaultParameter.GetDefaultParameter(DataType.Float).Clone();
			DetailsParamGrid grid = new DetailsParamGrid();
			grid.ShowDetailsParameter(p);
			string[] names = p.GetParamNames();
			Assert.Equal(names.Length, grid.Rows.Count);
			Assert.Equal(p.GetValidValue(names[0]).LocalName, grid[0, 0]);
			int decimalPoint = Array.IndexOf(names, "DecimalPoint");
			ushort before = p.DecimalPoint;

			// 11 is above the maximum of 10: reported, and neither the parameter nor the cell takes it.
			grid.StartEditing(decimalPoint, 1);
			grid.Editor.Text = "11";
			Assert.Single(Gui.Answering(() => grid.FinishEditing(false)));
			Assert.Equal(before, p.DecimalPoint);
			Assert.Equal(before, grid[decimalPoint, 1]);

			grid.StartEditing(decimalPoint, 1);
			grid.Editor.Text = "2";
			grid.FinishEditing(false);
			Assert.Equal(2, p.DecimalPoint);

			// An enum is chosen from the names of its valid values.
			int signal = Array.IndexOf(names, "SignalCondition");
			grid.StartEditing(signal, 1);
			ComboBox box = (ComboBox)grid.Editor;
			Assert.Equal(10, box.Items.Count);
			box.SelectedItem = "12Bit Binary";
			grid.FinishEditing(false);
			Assert.Equal(SignalConditionType.Binary12Bit, p.SignalCondition);
			Assert.Equal("12Bit Binary", grid[signal, 1]);
			Assert.Same(p, grid.TagParameter);

			grid.ShowDetailsParameter(null);
			Assert.Equal(0, grid.Rows.Count);
		}
	}
}
