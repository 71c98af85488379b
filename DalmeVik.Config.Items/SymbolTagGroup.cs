/*
 * Represents a tag group of type TagGroupWithSymbol that is tied to a symbol name. It can be built
 * from an NPX symbol record, or restored from level-1 or level-2 schema records. Restoring
 * recreates nested groups and analog, digital and string symbol tags through the inherited
 * InternalAdd. Verification, reading NPX children and the full name are delegated to TagUtility,
 * and the XML form adds SymbolName and Description attributes. ContainsGroupArray checks the
 * loaded children, while ContainsGroupArrayNPX checks children read from NPX.
 */
namespace DalmeVik.Config.Items
{
	public class SymbolTagGroup : TagGroup, ISymbol
	{
		private string _SymbolName;
		private string _Description;

		//-----------------------------------------------
		// public 메서드
		//-----------------------------------------------
		public SymbolTagGroup( ItemManager parentItem, string name, DataType dataType )
			: base( parentItem, name, dataType )
		{
		}

		public SymbolTagGroup( ItemManager parentItem, DalmeVik.Config.ProEasy.NPX_SymbolInformationEX symbolInfo )
			: base( parentItem, symbolInfo.SymbolName, DataType.Group )
		{
			this.SymbolName = symbolInfo.SymbolName;
			this.DataCount = symbolInfo.DataCount;
			// A null comment becomes "", and a comment longer than TagUtility.MaxDescriptionLength
			// keeps only that many leading characters.
			string comment = symbolInfo.Comment ?? "";
			int length = System.Math.Min( comment.Length, TagUtility.MaxDescriptionLength );
			this.Description = comment.Substring( 0, length );
		}

		internal SymbolTagGroup( ItemManager parentItem, DalmeVik.Config.Schemas.TagConfig.tLevel1SymbolTagGroup tTagGroup )
			: base( parentItem, tTagGroup.Name, DataType.Group )
		{
			this.SymbolName = tTagGroup.SymbolName;
			this.Description = tTagGroup.Description;
			// Enable is set before any children are added, so InternalAdd's rule disables each
			// enabled child of a disabled restored group.
			this.Enable = tTagGroup.Enable;

			//하위 TagGroup과 Tag들을 저장소로부터 복구한다.
			this.Initialize( tTagGroup.TagGroup, tTagGroup.AnalogTag, tTagGroup.DigitalTag, tTagGroup.StringTag );
		}

		/// <summary>
		/// Level-2 records pass null for groups, so restored symbol groups nest at most two levels
		/// deep.
		/// </summary>
		internal SymbolTagGroup( ItemManager parentItem, DalmeVik.Config.Schemas.TagConfig.tLevel2SymbolTagGroup tTagGroup )
			: base( parentItem, tTagGroup.Name, DataType.Group )
		{
			this.SymbolName = tTagGroup.SymbolName;
			this.Description = tTagGroup.Description;
			this.Enable = tTagGroup.Enable;

			//하위 TagGroup과 Tag들을 저장소로부터 복구한다.
			this.Initialize( null, tTagGroup.AnalogTag, tTagGroup.DigitalTag, tTagGroup.StringTag );
		}

		//-----------------------------------------------
		// Override property
		//-----------------------------------------------
		public override ItemType ItemType
		{
			get
			{
				return ItemType.TagGroupWithSymbol;
			}
		}

		//-----------------------------------------------
		// private method
		//-----------------------------------------------

		private void Initialize( DalmeVik.Config.Schemas.TagConfig.tLevel2SymbolTagGroup[] tTagGroups, DalmeVik.Config.Schemas.TagConfig.tAnalogSymbolTag[] tAnalogTags, DalmeVik.Config.Schemas.TagConfig.tDigitalSymbolTag[] tDigitalTags, DalmeVik.Config.Schemas.TagConfig.tStringSymbolTag[] tStringTags )
		{
			//TagGroup
			if ( tTagGroups != null )
			{
				foreach ( DalmeVik.Config.Schemas.TagConfig.tLevel2SymbolTagGroup tTagGroup in tTagGroups )
				{
					if ( tTagGroup != null )
					{
						SymbolTagGroup group = new SymbolTagGroup( this, tTagGroup );
						// The inherited InternalAdd skips Add's size, count and group-array
						// checks, but a duplicate name still throws NameExistException.
						base.InternalAdd( group );
					}
				}
			}

			//AnalogTag
			if ( tAnalogTags != null )
			{
				foreach ( DalmeVik.Config.Schemas.TagConfig.tAnalogSymbolTag tTag in tAnalogTags )
				{
					if ( tTag != null )
					{
						SymbolTag tag = new SymbolTag( this, tTag );
						base.InternalAdd( tag );
					}
				}
			}

			//DigitalTag
			if ( tDigitalTags != null )
			{
				foreach ( DalmeVik.Config.Schemas.TagConfig.tDigitalSymbolTag tTag in tDigitalTags )
				{
					if ( tTag != null )
					{
						SymbolTag tag = new SymbolTag( this, tTag );
						base.InternalAdd( tag );
					}
				}
			}

			//StringTag
			if ( tStringTags != null )
			{
				foreach ( DalmeVik.Config.Schemas.TagConfig.tStringSymbolTag tTag in tStringTags )
				{
					if ( tTag != null )
					{
						SymbolTag tag = new SymbolTag( this, tTag );
						base.InternalAdd( tag );
					}
				}
			}
		}

		//-----------------------------------------------
		// public method
		//-----------------------------------------------
		/// <summary>
		/// TagGroup 배열을 포함하고 있는지 확인
		/// </summary>
		public bool ContainsGroupArray()
		{
			if ( this.IsArray == true )
			{
				return true;
			}

			foreach ( ItemManager child in this.NormalItems )
			{
				SymbolTagGroup group = child as SymbolTagGroup;
				if ( group != null )
				{
					if ( group.ContainsGroupArray() == true )
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Same search, but each level's children are read with GetNPXItems(false) instead of being
		/// taken from the tables.
		/// </summary>
		public bool ContainsGroupArrayNPX()
		{
			if ( this.IsArray == true )
			{
				return true;
			}

			foreach ( ItemManager child in this.GetNPXItems(false) )
			{
				SymbolTagGroup group = child as SymbolTagGroup;
				if ( group != null )
				{
					if ( group.ContainsGroupArrayNPX() == true )
					{
						return true;
					}
				}
			}

			return false;
		}

		protected override System.Xml.XmlElement ToInternalXmlElement( System.Xml.XmlDocument config )
		{
			// The attributes are added to the element built by TagGroup, which must not be null.
			System.Xml.XmlElement xeTagGroupWithSymbol = base.ToInternalXmlElement( config );
			xeTagGroupWithSymbol.SetAttribute( "SymbolName", this.SymbolName );
			xeTagGroupWithSymbol.SetAttribute( "Description", this.Description );
			return xeTagGroupWithSymbol;
		}

		/// <summary>
		/// ProEasy 에서 읽어들일 수 없는 정보들을 확인한다.
		/// </summary>
		/// <returns></returns>
		public override TagConfigurationError Verify()
		{
			return TagUtility.VerifySymbolTag( this );
		}

		/// <summary>
		/// 심볼 이름으로 하위 정보를 읽는다.
		/// </summary>
		public override ItemManager[] GetNPXItems( bool readAllChildren )
		{
			return TagUtility.ReadNpxSymbols( this, readAllChildren );
		}

		//-----------------------------------------------
		// Property
		//-----------------------------------------------
		public override string Description
		{
			get
			{
				// A null description reads as an empty string, so the XML attribute is never null.
				if ( _Description == null )
				{
					return string.Empty;
				}

				return _Description;
			}
			set
			{
				_Description = value;
			}
		}
		public string SymbolName
		{
			get
			{
				return _SymbolName;
			}
			set
			{
				_SymbolName = value;
			}
		}

		public string FullSymbolName
		{
			get
			{
				return TagUtility.GetFullName( this );
			}
		}
	}
}
