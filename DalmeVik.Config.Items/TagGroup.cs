/*
 * Represents a tag group in the item tree, built either from a level-1 schema group, which may
 * hold level-2 groups and tags, or from a level-2 group, which holds only tags, so nesting stops
 * at two levels. It implements ITag with fixed answers: no device address, DataType.Group and no
 * tag parameter. Its XML element carries only the Name and Enable attributes.
 */
using System;

using schema = DalmeVik.Config.Schemas;
using xml = DalmeVik.Config.Xml;
using DalmeVik.Config.OpcConfiguration;
using DalmeVik.Config.Schemas.TagConfig;


namespace DalmeVik.Config.Items
{
	public class TagGroup : ItemManager, ITag
	{
		/// <summary>
		/// Starts at 1; the setter never stores 0.
		/// </summary>
		ushort _DataCount = 1;

		public TagGroup(ItemManager parentItem, string name, DataType dataType)
			: base(parentItem, name)
		{

		}

		internal TagGroup(ItemManager parentItem, tLevel1TagGroup tTagGroup)
			: base(parentItem, tTagGroup.Name)
		{
			Enable = tTagGroup.Enable;

			Initialize(tTagGroup.TagGroup, tTagGroup.AnalogTag, tTagGroup.DigitalTag, tTagGroup.StringTag);
		}

		internal TagGroup(ItemManager parentItem, tLevel2TagGroup tTagGroup)
			: base(parentItem, tTagGroup.Name)
		{
			Enable = tTagGroup.Enable;

			Initialize(null, tTagGroup.AnalogTag, tTagGroup.DigitalTag, tTagGroup.StringTag);
		}

		public override ItemType ItemType
		{
			get { return ItemType.TagGroup; }
		}

		#region Initialize
		/// <summary>
		/// Children are added in a fixed order: subgroups, then analog, digital and string tags.
		/// Null arrays and null entries are skipped.
		/// </summary>
		private void Initialize(tLevel2TagGroup[] tTagGroups, tAnalogTag[] tAnalogTags, tDigitalTag[] tDigitalTags, tStringTag[] tStringTags)
		{
			if (tTagGroups != null)
			{
				foreach (tLevel2TagGroup tTagGroup in tTagGroups)
				{
					if (tTagGroup != null)
					{
						TagGroup tag = new TagGroup(this, tTagGroup);
						// Calls the base InternalAdd directly, so children built here bypass the
						// ISymbol check in the override.
						base.InternalAdd(tag);
					}
				}
			}

			if (tAnalogTags != null)
			{
				foreach (tAnalogTag tTag in tAnalogTags)
				{
					if (tTag != null)
					{
						Tag tag = new Tag(this, tTag);
						base.InternalAdd(tag);
					}
				}
			}

			if (tDigitalTags != null)
			{
				foreach (tDigitalTag tTag in tDigitalTags)
				{
					if (tTag != null)
					{
						Tag tag = new Tag(this, tTag);
						base.InternalAdd(tag);
					}
				}
			}

			if (tStringTags != null)
			{
				foreach (tStringTag tTag in tStringTags)
				{
					if (tTag != null)
					{
						Tag tag = new Tag(this, tTag);
						base.InternalAdd(tag);
					}
				}
			}
		}
		#endregion

		#region Methods
		internal override void InternalAdd(ItemManager newItem)
		{
			// The XOR adds the item only when both or neither implement ISymbol; a mismatched item
			// is dropped silently, without an error.
			if ((this is ISymbol) ^ (newItem is ISymbol))
				return;

			base.InternalAdd(newItem);
		}
		#endregion

		#region xml
		protected override System.Xml.XmlElement ToInternalXmlElement(System.Xml.XmlDocument config)
		{
			// The element name is the enum member name for TagGroup, in the tag configuration
			// namespace.
			string tagName = Enum.GetName(typeof(TagType), TagType.TagGroup);
			System.Xml.XmlElement element = config.CreateElement(null, tagName, TagConfig.XML_NS_TAGCONFIG);
			element.SetAttribute("Name", Name);
			// XmlConvert writes "true" or "false" independent of culture.
			element.SetAttribute("Enable", System.Xml.XmlConvert.ToString(Enable));

			return element;
		}
		#endregion

		public override TagConfigurationError Verify()
		{
			return TagUtility.VerifyDeviceTag(this);
		}

		public string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}

		public string DeviceAddress
		{
			get { return string.Empty; }
			set { }
		}

		public DataType DataType
		{
			get { return DataType.Group; }
			set { }
		}

		public ushort DataCount
		{
			get { return _DataCount; }
			// For example, setting 0 stores 1 and IsArray stays false; setting 5 makes IsArray
			// true.
			set { _DataCount = value == 0 ? (ushort)1 : value; }
		}

		public TagParameter TagParameter
		{
			get { return null; }
		}
		public bool IsArray
		{
			get { return (this._DataCount > 1); }
		}
	}
}
