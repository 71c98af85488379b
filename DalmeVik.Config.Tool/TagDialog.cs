using System;
using System.Drawing;
using System.Windows.Forms;
using DalmeVik.Config.Items;
using DalmeVik.Config.ProEasy;

namespace DalmeVik.Config.Tool
{
	/// <summary>
	/// Adds or modifies one tag: device address (or symbol), data type, data count, description and
	/// the details parameters. The tag shown is left as it is; OK builds the edited tag in Result.
	/// Data type and data count of a symbol tag come from its symbol and are not edited.
	/// </summary>
	public class TagDialog : Form
	{
		private Tag _Tag;
		private bool _IsSymbol;

		internal TextBox txtAddress = new TextBox();
		internal ComboBox cmbDataType = new ComboBox();
		internal NumericUpDown udDataCount = new NumericUpDown();
		internal TextBox txtDescription = new TextBox();
		internal DetailsParamGrid grdParams = new DetailsParamGrid();
		internal Button btnOK = new Button();
		internal Button btnCancel = new Button();

		public TagDialog(Tag tag)
		{
			this._Tag = tag;
			this._IsSymbol = tag is SymbolTag;
			this.InitializeComponent();
		}

		/// <summary>
		/// The edited tag, built when OK was accepted.
		/// </summary>
		public Tag Result { get; private set; }

		private string GetStringResource(string name)
		{
			return ConfigResourceManager.GetString(GetType(), name);
		}

		private void AddRow(int y, string label, Control control)
		{
			Label lbl = new Label();
			lbl.Text = this.GetStringResource(label);
			lbl.SetBounds(10, y + 3, 110, 16);
			control.SetBounds(125, y, 300, 20);
			this.Controls.Add(lbl);
			this.Controls.Add(control);
		}

		private void InitializeComponent()
		{
			this.Text = this.GetStringResource("Title") + " - " + this._Tag.Name;
			this.AddRow(10, this._IsSymbol ? "Symbol" : "DeviceAddress", this.txtAddress);
			this.AddRow(36, "DataType", this.cmbDataType);
			this.AddRow(62, "DataCount", this.udDataCount);
			this.AddRow(88, "Description", this.txtDescription);
			this.grdParams.SetBounds(10, 116, 415, 200);
			this.btnOK.SetBounds(255, 326, 80, 24);
			this.btnCancel.SetBounds(345, 326, 80, 24);
			this.btnOK.Text = this.GetStringResource("OK");
			this.btnCancel.Text = this.GetStringResource("Cancel");
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnOK.Click += this.btnOK_Click;
			this.Controls.AddRange(new Control[] { this.grdParams, this.btnOK, this.btnCancel });
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(435, 360);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;

			this.cmbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (DataType type in Enum.GetValues(typeof(DataType)))
			{
				if (ProServerDataType.Contains(type) && DefaultParameter.Contains(type))
				{
					this.cmbDataType.Items.Add(type);
				}
			}
			this.udDataCount.Minimum = 1;
			this.udDataCount.Maximum = ushort.MaxValue;

			this.txtAddress.Text = this._IsSymbol ? ((SymbolTag)this._Tag).SymbolName : this._Tag.DeviceAddress;
			this.cmbDataType.SelectedItem = this._Tag.DataType;
			this.udDataCount.Value = Math.Max((int)this._Tag.DataCount, 1);
			this.txtDescription.Text = this._Tag.Description;
			this.cmbDataType.Enabled = !this._IsSymbol;
			this.udDataCount.Enabled = !this._IsSymbol;
			this.grdParams.ShowDetailsParameter((TagParameter)this._Tag.TagParameter.Clone());
			this.cmbDataType.SelectedIndexChanged += delegate
			{
				this.grdParams.ShowDetailsParameter((TagParameter)DefaultParameter.GetDefaultParameter((DataType)this.cmbDataType.SelectedItem).Clone());
			};
		}

		/// <summary>
		/// A new instance of the tag's kind with the entered values. For a symbol tag the symbol names
		/// the tag, and data type, address and count are read from the NPX project.
		/// </summary>
		private Tag BuildResult()
		{
			DataType dataType = (DataType)this.cmbDataType.SelectedItem;
			string name = this._IsSymbol ? this.txtAddress.Text : this._Tag.Name;
			string address = this.txtAddress.Text;
			ushort count = (ushort)this.udDataCount.Value;
			if (this._IsSymbol)
			{
				SymbolTag symbol = (SymbolTag)TagUtility.CreateInstance(dataType, true, this._Tag.ParentItem, name);
				symbol.SymbolName = name;
				NPX_SymbolInformationEX info = TagUtility.GetSymbolInformation(symbol.GetMachine().GetFullName(), symbol.FullSymbolName);
				dataType = (DataType)info.AppKind;
				address = info.DeviceAddress;
				count = info.DataCount;
			}
			TagParameter param = this.grdParams.TagParameter;
			Tag tag = (Tag)TagUtility.CreateInstance(dataType, this._IsSymbol, this._Tag.ParentItem, name);
			// CopyTo verifies the parameter first; one of another type is only verified.
			if (tag.TagParameter.GetType() == param.GetType())
			{
				param.CopyTo(tag.TagParameter);
			}
			else
			{
				param.Verify();
			}
			if (this._IsSymbol)
			{
				((SymbolTag)tag).SymbolName = name;
			}
			tag.DeviceAddress = address;
			tag.DataCount = count;
			tag.Description = this.txtDescription.Text;
			tag.Enable = this._Tag.Enable;
			return tag;
		}

		/// <summary>
		/// A refused value is shown and the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				this.Result = this.BuildResult();
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex, this.Text);
			}
		}
	}
}
