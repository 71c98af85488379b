/*
 * Represents a tag that also carries a symbol name. It is built either from a symbol record read
 * through ProEasyAPI or from the schema's symbol-tag elements, and it is written back to XML with
 * an extra SymbolName attribute.
 */
using System.Xml;

using DalmeVik.Config.ProEasy;
using DalmeVik.Config.Schemas.TagConfig;

namespace DalmeVik.Config.Items
{
	/// <summary>
	/// シンボルを持ったタグを表します。
	/// </summary>
	public class SymbolTag:Tag,ISymbol
	{
		private string _SymbolName;

		public SymbolTag(ItemManager parentItem, string name, DataType dataType):base(parentItem,name,dataType) {
		}
		
		/// <summary>
		/// The base constructor sets DataType from the record's AppKind before DataCount is
		/// assigned here; the DataCount setter needs that type to compute the size. The description
		/// check runs last, and its result is kept in _Error.
		/// </summary>
		public SymbolTag(ItemManager parentItem, NPX_SymbolInformationEX symbolInfo):base(parentItem,symbolInfo.SymbolName,(DataType)symbolInfo.AppKind) {
			this.SymbolName = symbolInfo.SymbolName;
			this.DeviceAddress = symbolInfo.DeviceAddress;
			this.DataCount = symbolInfo.DataCount;
			this.Description = symbolInfo.Comment;
			this._Error = TagUtility.VerifyDescription(this);
		}
		
		internal SymbolTag(ItemManager parentItem, tAnalogSymbolTag tTag):base(parentItem,tTag) {
			this.SymbolName = tTag.SymbolName;
		}
		
		internal SymbolTag(ItemManager parentItem, tDigitalSymbolTag tTag):base(parentItem,tTag) {
			this.SymbolName = tTag.SymbolName;
		}
		
		internal SymbolTag(ItemManager parentItem, tStringSymbolTag tTag):base(parentItem,tTag) {
			this.SymbolName = tTag.SymbolName;
		}

		public override ItemType ItemType {
			get {
				return ItemType.TagWithSymbol;
			}
		}
		
		protected override XmlElement ToInternalXmlElement(XmlDocument config) {
			XmlElement result = base.ToInternalXmlElement(config);
			result.SetAttribute("SymbolName",this.SymbolName);

			return result;
		}
		
		#region ISymbol メンバ
		
		public string SymbolName {
			get {
				return this._SymbolName;
			}
			set	{
				this._SymbolName = value;
			}
		}
		
		public string FullSymbolName {
			get {
				// Joins the parent symbol names and this symbol name with the item separator, as
				// done in TagUtility.GetFullName.
				return TagUtility.GetFullName(this);
			}
		}
		
		#endregion
		
	}
}
