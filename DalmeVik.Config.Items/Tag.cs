/*
 * Represents a single configured tag: a device address, a data type, an element count and a
 * type-specific parameter object. The tag is serialized to a tag-configuration XML element and
 * checked by Verify. The public constructor sets the data type and clones that type's default
 * parameter; the schema constructors chain to it and then overwrite the defaults from the analog,
 * digital or string element. The data type decides whether the tag is analog, digital or string,
 * which picks both the XML element name and the schema data-type value.
 */
using System;
using System.Xml;
using DalmeVik.Config.ProEasy;
using DalmeVik.Config.Schemas.TagConfig;

namespace DalmeVik.Config.Items
{
	/// <summary>
	/// タグを表します。
	/// </summary>
	public class Tag:ItemManager,ITag
	{
		
		private string _Description = null;
		private string _DeviceAddress;
		private DataType _DataType;
		private UInt16 _DataCount = 0;
		private TagParameter _TagParameter;
		/// <summary>
		/// Byte size of DataCount elements. It is recomputed only when DataCount is set, stays 0
		/// until then, and does not follow later DataType changes.
		/// </summary>
		private int _Size = 0;
		
		public Tag(ItemManager parentItem,string name, DataType dataType):base(parentItem,name){
			this.DataType = dataType;
			// Runs after DataType is set, because the default parameter is chosen by data type.
			// The tag keeps a clone of that default rather than the default object itself.
			ApplyTagParameter();
		}
		
		internal Tag(ItemManager parentItem, tAnalogTag tTag):this(parentItem,tTag.Name,TagConfigEnumRelation.ToToolDataType(tTag.DataType)) {
			this.Enable = tTag.Enable;
			SetTagParams(tTag);
		}
		
		internal Tag(ItemManager parentItem, tDigitalTag tTag):this(parentItem,tTag.Name,DataType.Bit) {
			this.Enable = tTag.Enable;
			SetTagParams(tTag);
		}
		
		internal Tag(ItemManager parentItem, tStringTag tTag):this(parentItem,tTag.Name,DataType.String) {
			this.Enable = tTag.Enable;
			SetTagParams(tTag);
		}
		
		public override ItemType ItemType {
			get {
				return ItemType.TagWithDevice;
			}
		}
		
		public TagType TagType {
			get {
				return GetTagType();
			}
		}
		#region ITag メンバ
		
		public override int TagSize {
			get {
				return _Size;
			}
		}
		public override int TagCount {
			get {
				return 1;
			}
		}
		
		#endregion
		
		#region ITag メンバ
		
		public static string GetLocalName(string parameterName) {
			return ConfigResourceManager.GetString(typeof(Tag),parameterName);
		}
		
		#endregion
		
		private void ApplyTagParameter() {
			TagParameter defaultParameter = DefaultParameter.GetDefaultParameter(this.DataType);
			this.TagParameter=(TagParameter)defaultParameter.Clone();
		}
		
		/// <summary>
		/// Any data type not listed, such as Group, yields TagType.None. Serializing such a tag
		/// throws in GetXmlDataTypeValue.
		/// </summary>
		private TagType GetTagType() {
			TagType result = TagType.None;
			switch (this.DataType) {
				case DataType.SignedWord:
				case DataType.UnsignedWord:
				case DataType.HEXWord:
				case DataType.BCDWord:
				case DataType.SignedDWord:
				case DataType.UnsignedDWord:
				case DataType.HEXDWord:
				case DataType.BCDDWord:
				case DataType.Float:
				case DataType.Double:
					result = TagType.AnalogTag;
					break;
				case DataType.Bit:
					result =  TagType.DigitalTag;
					break;
				case DataType.String:
					result =  TagType.StringTag;
					break;
			}
			return result;
		}
		
		protected void SetTagParams(tAnalogTag tTag) {
			// The cast assumes the default parameter for this data type is an AnalogTagParameter;
			// any other parameter type throws InvalidCastException. The chained constructor has
			// already set DataType, so the DataCount assignment computes the size for the right
			// type.
			AnalogTagParameter param = (AnalogTagParameter)this.TagParameter;
			this.Description = tTag.Description;
			this.DeviceAddress =tTag.DeviceAddress;
			this.DataCount = tTag.DataCount;
			param.SetTagParameter(tTag);
		}
		
		protected void SetTagParams(tDigitalTag tTag) {
			DigitalTagParameter param = (DigitalTagParameter)this.TagParameter;
			this.Description = tTag.Description;
			this.DeviceAddress =tTag.DeviceAddress;
			this.DataCount = tTag.DataCount;
			param.SetTagParameter(tTag);
		}
		
		protected void SetTagParams(tStringTag tTag) {
			StringTagParameter param = (StringTagParameter)this.TagParameter;
			this.Description = tTag.Description;
			this.DeviceAddress =tTag.DeviceAddress;
			this.DataCount = tTag.DataCount;
			param.SetTagParameter(tTag);
		}
		
		protected override XmlElement ToInternalXmlElement(XmlDocument config) {
			// The element name is the TagType name, for example AnalogTag for a Float tag, placed
			// in the tag-configuration namespace.
			string elementName =  Enum.GetName(typeof(TagType),this.TagType);
			XmlElement tag =config.CreateElement(null,elementName,TagConfig.XML_NS_TAGCONFIG);
			tag.SetAttribute("Name",this.Name);
			tag.SetAttribute("Enable",XmlConvert.ToString(this.Enable));
			tag.SetAttribute("Description",this.Description);
			
			tag.SetAttribute("DeviceAddress",this.DeviceAddress);
			tag.SetAttribute("DataType",this.GetXmlDataTypeValue());
			tag.SetAttribute("DataCount",this.DataCount.ToString());
			this.TagParameter.SetXmlAttribute(tag);
			return tag;
		}
		
		private string GetXmlDataTypeValue() {
			Enum schmaDataType = null;
			
			DataType tDataType = this.DataType;
			TagType tagType = this.TagType;
			if (tagType == TagType.AnalogTag) {
				schmaDataType = TagConfigEnumRelation.ToSchmaAnalogDataType(tDataType);
			}else if (tagType == TagType.DigitalTag) {
				schmaDataType = TagConfigEnumRelation.ToSchmaDigitalDataType(tDataType);
			}else if (tagType == TagType.StringTag) {
				schmaDataType = TagConfigEnumRelation.ToSchmaStringDataType(tDataType);
			}else {
				// Reached for TagType.None, so a tag whose data type is not analog, digital or
				// string cannot be written.
				throw new InvalidParameterException(string.Format(ConfigResourceManager.GetString(GetType(),"UnknownTagType"),tagType));
			}
			return TagConfigEnumInfo.ToString(schmaDataType);
		}
		
		
		#region ITag メンバ
		
		/// <summary>
		/// Structural checks run first, symbol or device depending on IsSymbolTag. The parameter
		/// check runs only when they pass, so at most one error is returned and null means no error
		/// was found.
		/// </summary>
		public override TagConfigurationError Verify() {
			TagConfigurationError error = null;

			if (this.IsSymbolTag) {
				error = TagUtility.VerifySymbolTag(this);
			}else {
				error = TagUtility.VerifyDeviceTag(this);
			}
			
			if (error == null) {
				error = TagParameter.Verify(this);
			}
			return error;
		}
		
		public string Name{
			get {
				return base.Name;
			}
			set {
				base.Name = value;
			}
		}
		
		public override string Description {
			get {
				// A null description reads back as an empty string, so XML output and length
				// checks get a string here.
				if (this._Description == null) {
					return string.Empty;
				}
				return this._Description;
			}
			set {
				this._Description = value;
			}
		}
				
		public string DeviceAddress {
			get {
				if (this._DeviceAddress == null) {
					return string.Empty;
				}
				return this._DeviceAddress;
			}
			set {
				this._DeviceAddress = value;
			}
		}
		
		public DataType DataType {
			get {
				return this._DataType;
			}
			set {
				this._DataType = value;
			}
		}
		
		public ushort DataCount {
			get {
				return this._DataCount;
			}
			set {
				// Set DataType before DataCount, because the size is computed here for the current
				// type. GetDataType throws for a type not registered in ProServerDataType, and in
				// that case both fields stay unchanged.
				DataTypeInfo dataTypeInfo = ProServerDataType.GetDataType(this.DataType);
				this._Size = dataTypeInfo.GetDataSize(value);
				this._DataCount = value;
			}
		}
		
		public TagParameter TagParameter {
			get {
				return this._TagParameter;
			}
			protected set{
				this._TagParameter = value;
			}
		}
		
		#endregion
		
		#region ITag メンバ
		
		public bool IsArray {
			get {
				// Counts of 0 and 1 are both treated as a single value, not an array.
				return DataCount>1;
			}
		}
		
		#endregion
	}
}
