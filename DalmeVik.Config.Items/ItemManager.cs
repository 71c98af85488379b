/*
 * Builds a tree of configuration items. Each node files its children by name in two sorted tables:
 * one for children whose Error is null and one for the rest. Items merges both tables and sorts
 * the result by name. Add checks the machine-wide tag size and count limits and rejects symbol
 * group arrays, then InternalAdd sets the parent, pushes the shared TagConfig down the subtree and
 * files the child. Remove undoes these steps. Changes are flagged through TagConfig.Changed. IDs,
 * paths and the owning machine are found by walking up ParentItem, while verification, import,
 * merge and search recurse down the subtree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using DalmeVik.Config;
using DalmeVik.Config.OpcConfiguration;
using DalmeVik.Config.Schemas;
using DalmeVik.Config.Text;

namespace DalmeVik.Config.Items
{
	/// <summary>
	/// OPC ToolBox에서 사용되는 Item들의 Base클레스입니다.
	/// </summary>
	public class ItemManager : System.Collections.IComparer , ICloneable
	{
		//-----------------------------------------------
		// 동적 설정 변수
		//-----------------------------------------------

		private ItemManager _ParentItem;

		/// <summary>
		/// A child sits in _NormalItems while its Error is null and in _ErrorItems otherwise. Both
		/// tables are created lazily by their properties.
		/// </summary>
		private ItemManagerTable _NormalItems;
		private ItemManagerTable _ErrorItems;

		private string _Name;

		/// <summary>
		/// Assigned to a child and all of its descendants when the child is added under an item
		/// that has a config, and cleared when it is removed. OnChanged marks it as changed.
		/// </summary>
		private TagConfig _TagConfiguration;

		protected TagConfigurationError _Error;
		/// <summary>
		/// VerifyAllItems stores cache record-count and cache-size errors here and stores every
		/// other result in Error.
		/// </summary>
		private TagConfigurationError _Warning;

		/// <summary>
		/// Items start enabled. A disabled item adds 0 to TotalTagsSize and TotalTagsCount.
		/// </summary>
		private bool _Enable = true;

		//-----------------------------------------------
		// 정적 설정 변수
		//-----------------------------------------------
		public static readonly string ITEM_SEPARATOR = ".";
		/// <summary>
		/// Compared against the machine's TotalTagsSize plus the size of an incoming subtree, in
		/// bytes (10240).
		/// </summary>
		private static readonly int MAX_TAGS_SIZE = 10 * 1024; //Byte
		private static readonly int MAX_TAGS_COUNT = 1000;
		/// <summary>
		/// The trailing space is part of the prefix, so GetNewName produces names like "NewTag 1".
		/// </summary>
		private static readonly string NEW_TAGGROUP_NAME = "NewTagGroup ";
		private static readonly string NEW_TAG_NAME = "NewTag ";
		/// <summary>
		/// Static and cached on the first read of ValidName, so all instances share it.
		/// </summary>
		private static ValidStringValue _ValidName = null;

		protected ItemManager()
		{
		}

		public ItemManager( string name )
		{
			this._Name = name;
		}

		//-----------------------------------------------
		// protected 메서드
		//-----------------------------------------------
		protected ItemManager( TagConfig tagConfig , string name )
		{
			this.TagConfiguration = tagConfig;
			this._Name = name;
		}

		//-----------------------------------------------
		// 생성자
		//-----------------------------------------------
		protected ItemManager( ItemManager parentItem, string name )
		{
			this._Name = name;
			// Only the link to the parent is set here; the item is not put into the parent's
			// tables until InternalAdd runs.
			this.ParentItem = parentItem;
		}

		//-----------------------------------------------
		// Property
		//-----------------------------------------------

		// 부모 객체
		public ItemManager ParentItem
		{
			get
			{
				return this._ParentItem;
			}
			// This only records the link; table membership is handled by InternalAdd and Remove.
			internal set
			{
				this._ParentItem = value;
			}
		}

		// 이름
		public string Name
		{
			get
			{
				return this._Name;
			}
			// Setting the name goes through Rename, so it validates the name and re-files the item
			// under its parent, and it may throw.
			set
			{
				Rename( value );
			}
		}
		//하위 객체
		public ItemManager[] Items
		{
			// Builds a new array on every call, normal children first and then error children,
			// sorted with this item's Compare. A name can appear twice when it exists in both
			// tables.
			get
			{
				ArrayList itemTable = new ArrayList();
				
				itemTable.AddRange( NormalItems );
				itemTable.AddRange( ErrorItems );

				itemTable.Sort( this );

				return ( ItemManager[] )itemTable.ToArray( typeof( ItemManager ) );
			}
		}

		//정상적인 객체
		public SortedDictionary<string, ItemManager>.ValueCollection NormalItems
		{
			get
			{
				return this.NormalItemsTable.Values;
			}
		}

		//오류가 있는 객체
		private SortedDictionary<string, ItemManager>.ValueCollection ErrorItems
		{
			get
			{
				return this.ErrorItemsTable.Values;
			}
		}

		//정상적인 객체
		private ItemManagerTable NormalItemsTable
		{
			get
			{
				if ( _NormalItems == null )
				{
					_NormalItems = new ItemManagerTable();
				}
				return _NormalItems;
			}
			set
			{
				_NormalItems = value;
			}
		}

		//오류가 있는 객체
		private ItemManagerTable ErrorItemsTable
		{
			get
			{
				if ( _ErrorItems == null )
				{
					_ErrorItems = new ItemManagerTable();
				}
				return _ErrorItems;
			}
			set
			{
				_ErrorItems = value;
			}
		}

		//객체 타입
		public virtual ItemType ItemType
		{
			get
			{
				return ItemType.None;
			}
		}

		/// <summary>
		/// Non-tags are Level0. A tag with no parent is Level1, and any other tag is one level
		/// below its parent. Example: a tag under a non-tag group gets 0 + 1 = Level1, and a tag
		/// under that tag gets Level2.
		/// </summary>
		public TagLevel TagLevel
		{
			get
			{
				if ( !( this is ITag ) )
				{
					return TagLevel.Level0;
				}

				ItemManager parentItem = this.ParentItem;
				if ( parentItem == null )
				{
					return TagLevel.Level1;
				}
				else
				{
					return ( TagLevel )( ( int )parentItem.TagLevel + 1 );
				}
			}
		}

		public bool IsSymbolTag
		{
			get
			{
				ItemType type = this.ItemType;
				return ( ( type == ItemType.TagGroupWithSymbol ) ||
						 ( type == ItemType.TagWithSymbol ) );
			}
		}

		public bool IsTag
		{
			get
			{
				return ( this is ITag );
			}
		}

		//내용
		public virtual string Description
		{
			// The base version returns empty and ignores any value it is given; subclasses
			// override it to keep a description.
			get
			{
				return String.Empty;
			}
			set
			{
				;
			}
		}

		public TagConfig TagConfiguration
		{
			get
			{
				return this._TagConfiguration;
			}
			protected set
			{
				if ( value == this._TagConfiguration )
				{
					return;
				}

				this._TagConfiguration = value;
			}
		}


		public TagConfigurationError Error
		{
			get
			{
				return this._Error;
			}
			protected set
			{
				// The item is filed in NormalItemsTable or ErrorItemsTable depending on whether
				// Error is null. When the error goes from null to set, or from set to null, the
				// item must be removed and re-added so it moves to the other table. Without a
				// parent there is no table to move between, so the value is only stored.
				if ( ( value != null && this._Error != null ) ||
					 ( value == null && this._Error == null ) )
				{
					this._Error = value;
					return ;
				}

				ItemManager parent = this.ParentItem;
				if ( parent == null )
				{
					this._Error = value;
					return;
				}

				// Remove picks its table from item.Error, so it has to run while the old value is
				// still set. InternalAdd then files the item in the table for the new value and
				// restores ParentItem and TagConfiguration.
				parent.Remove( this );
				this._Error = value;
				parent.InternalAdd( this );	
			}
		}

		public TagConfigurationError Warning
		{
			get
			{
				return this._Warning;
			}
			protected set
			{
				this._Warning = value;
			}
		}

		/// <summary>
		/// Only the item's own Error yields Error. Otherwise, any ancestor with a non-Normal result
		/// gives SucceededError, found recursively: under a group with an Error, its tags and their
		/// children all report SucceededError.
		/// </summary>
		public ItemVerificationResult VerificationResult
		{
			get
			{
				if ( this.Error != null )
				{
					return ItemVerificationResult.Error;
				}

				ItemManager parent = this.ParentItem;
				if ( ( parent != null ) &&
					 ( parent.VerificationResult != ItemVerificationResult.Normal ) )
				{
					return ItemVerificationResult.SucceededError;
				}

				return ItemVerificationResult.Normal;
			}
		}

		public virtual int TagSize
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Sums its own TagSize with every normal descendant recursively. Children in the error
		/// table are not counted.
		/// </summary>
		public int TotalTagsSize
		{
			get
			{
				if ( this.Enable == false )
				{
					return 0;
				}

				int totalTagsSize = this.TagSize;
				foreach ( ItemManager child in this.NormalItems )
				{
					if ( child != null )
					{
						totalTagsSize += child.TotalTagsSize;
					}
				}

				return totalTagsSize;
			}
		}

		/// <summary>
		/// 태그의 갯수를 리턴한다.
		/// </summary>
		public virtual int TagCount
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// 하위 객체의 태그 갯수를 리턴한다.
		/// </summary>
		public int TotalTagsCount
		{
			get
			{
				if ( this.Enable == false )
				{
					return 0;
				}

				int totalTagsCount = this.TagCount;
				foreach ( ItemManager child in this.NormalItems )
				{
					if ( child != null )
					{
						totalTagsCount += child.TotalTagsCount;
					}
				}

				return totalTagsCount;
			}
		}

		public bool Enable
		{
			get
			{
				return _Enable;
			}
			// The new value is stored and flagged, then pushed to every child whose value differs;
			// each child recurses through its own setter. A child that already matches is skipped
			// along with its subtree. Finally, the machine's warning is recomputed.
			set
			{
				this._Enable = value;
				OnChanged();

                foreach (ItemManager item in this.Items)
                {
                    if ((item != null) &&
                        (item.Enable != value))
                    {
                        item.Enable = value;
                    }
                }

                Machine machine = GetMachine();
                if (machine == null)
                {
                    return;
                }

                machine.Warning = machine.CheckTagCapacity();
			}
		}
		//-----------------------------------------------
		// private 메서드
		//-----------------------------------------------
		public void CheckTagsSize()
		{
			CheckTagsSize( null );
		}

		/// <summary>
		/// No check runs when the item has no Machine ancestor. With item == null, only the current
		/// total is checked; otherwise the item's subtree size is added first, because the item is
		/// not yet in the tree.
		/// </summary>
		private void CheckTagsSize( ItemManager item )
		{
			Machine machine = GetMachine();
			if ( machine == null )
			{
				return ;
			}

			int nSize = 0;
			
			if ( item != null )
			{
				nSize = item.TotalTagsSize;
			}

			// Example: a machine total of 10000 plus an item of 300 gives 10300, which is over
			// 10240, so CheckTagsSizeException is thrown.
			if ( ( machine.TotalTagsSize + nSize ) > MAX_TAGS_SIZE )
			{
				if ( item == null )
				{
					throw new TagsSizeException();
				}
				else
				{
					throw new CheckTagsSizeException();
				}
			}

			// 에러가 발생하지 않을 경우 경고를 지운다.
			if ( machine.Warning is CacheSizeError )
			{
				machine.Warning = null;
			}
		}

		public void CheckTagsCount()
		{
			CheckTagsCount( null );
		}

		private void CheckTagsCount( ItemManager item )
		{
			Machine machine = GetMachine();
			if ( machine == null )
			{
				return;
			}

			int nCount = 0;

			if ( item != null )
			{
				nCount = item.TotalTagsCount;
			}

			// Example: 990 existing tags plus an item with 20 gives 1010, which is over 1000, so
			// CheckTagsCountException is thrown. This check clears no warning.
			if ( ( machine.TotalTagsCount + nCount ) > MAX_TAGS_COUNT )
			{
				if ( item == null )
				{
					throw new TagsCountException();
				}
				else
				{
					throw new CheckTagsCountException();
				}
			}
		}

		//-----------------------------------------------
		// internal 메서드
		//-----------------------------------------------

		//하위 객체 생성
		public virtual void Add( ItemManager item )
		{
			// The limits are checked against the machine this item belongs to, before the item is
			// attached, so a failure leaves the tree unchanged.
			CheckTagsSize( item );
			CheckTagsCount( item );

			SymbolTagGroup symbolGroup = item as SymbolTagGroup;
			if ( symbolGroup != null )
			{
				if ( symbolGroup.ContainsGroupArray() == true )
				{
					throw new GroupArrayAppendException( item.Name );
				}
			}
			
			InternalAdd( item );
		}

		/// <summary>
		/// A null item is ignored. A name already present in the table matching the item's Error
		/// throws NameExistException. The parent is set before the config is assigned, and the item
		/// is then filed under its current Error state.
		/// </summary>
		internal virtual void InternalAdd( ItemManager item )
		{
			if ( item == null )
			{
				return ;
			}

			// 이미 등록되어 있는지 확인한다.
			if ( Contains( item ) == true )
			{
				throw new NameExistException( item.Name );
			}

			item.ParentItem = this;
			AssignsTagConfiguration( item );
			( item.Error == null ? NormalItemsTable : ErrorItemsTable ).Add( item.Name , item );

			//부모 객체가 Enable되지 않았는데 Item이 Enable이면, Item외 부모객체에 대한 설정을 허용할 수 없다.
			if ( ( this.Enable == false ) &&
				 ( item.Enable == true ) )
			{
				item.Enable = false;
			}

			//변경사항을 알린다.
			OnChanged();
		}

		/// <summary>
		/// Goes straight to InternalAdd, so no size, count or group-array check runs. If one item
		/// throws, the items before it stay added.
		/// </summary>
		public virtual void AddRange( ItemManager[] items )
		{
			if ( items == null )
			{
				return;
			}

			foreach ( ItemManager item in items )
			{
				InternalAdd( item );
			}
		}

		//하위 객체에게 TagConfiguration을 할당한다.
		private void AssignsTagConfiguration( ItemManager item )
		{
			if ( item == null )
			{
				return ;
			}

			TagConfig config = this.TagConfiguration;
			if ( config == null )
			{
				return;
			}

			item.TagConfiguration = config;

			//하위 객체에게 TagConfiguration을 전파한다.
			foreach ( ItemManager child in item.Items )
			{
				this.AssignsTagConfiguration( child );
			}
		} 

		//하위 객체에게 TagConfiguration을 제거한다.
		private void ReleaseTagConfiguration( ItemManager item )
		{
			if ( item == null )
			{
				return;
			}

			item.TagConfiguration = null;
			foreach ( ItemManager child in item.Items )
			{
				this.ReleaseTagConfiguration( child );
			}
		}

		//객체의 변경사항을 최상위 TagConfiguration객체에게 전파한다.
		private void OnChanged()
		{
			TagConfig config = this.TagConfiguration;
			if ( config != null )
			{
				config.Changed = true;
			}
		}
		/// <summary>
		/// Merges an item tree read through GetNPXItems into this item. Nothing happens when this
		/// item or an ancestor is not Normal. A matching normal child that is a tag ends the walk,
		/// a type mismatch is reported, and a new item is added. Each exception becomes one
		/// ImportErrorInfo for the item. Because each recursive Import catches its own exceptions,
		/// one failing child does not stop its siblings.
		/// </summary>
		public ImportErrorInfo[] Import( ItemManager item )
		{
			if ( item == null )
			{
				return new ImportErrorInfo[0];
			}

			ArrayList errorItem = new ArrayList();

			try
			{
				if ( this.VerificationResult != ItemVerificationResult.Normal )
				{
					return new ImportErrorInfo[0];
				}

				ItemManager normalItem = this.GetNormalItem( item.Name );
				if ( normalItem != null )
				{
					#region "It's Already registered it"
					//존재하는 Item이면, 
					ItemType parentItemType = normalItem.ItemType;
					if ( ( parentItemType == ItemType.TagWithDevice ) ||
						 ( parentItemType == ItemType.TagWithSymbol ) )
					{
						// 하부로 내려갈 이유가 없다.
						return new ImportErrorInfo[0];
					}
					else if ( item.ItemType != normalItem.ItemType ) //타입이 다르면, 
					{
						throw new ItemTypeMachedExcepotion();
					}
					#endregion
				}
				else
				{
					#region "Add New Item"
					//존재하지 않는 Item이면, 추가한다.
					item.NormalItemsTable.Clear(); //심볼인 경우 하위 아이템을 파싱하기 전에 clear시킨다.

					SymbolTagGroup symbolTagGroup = item as SymbolTagGroup;
					if ( symbolTagGroup != null )
					{
						symbolTagGroup.AddRange( symbolTagGroup.GetNPXItems( true ) ); //심볼이면 ProEasy의 하위 데이터까지 모두 가진다.

						// Add applies the limit and group-array checks to the whole loaded
						// subtree. If it throws, the catch below reports the failure.
						this.Add( symbolTagGroup );

						//SymbolTagGroup이면 더 이상 필요 없다.
						return new ImportErrorInfo[0];
					}
					else
					{
						this.Add( item );
						normalItem = item;
					}
					#endregion
				}

				//하위 아이템을 돌면서 추가한다.			
				foreach ( ItemManager child in item.GetNPXItems( false ) )
				{
					//존재 유학인가를 확인
					ImportErrorInfo[] errs = normalItem.Import( child );
					errorItem.AddRange( errs ); //에러가 발생한 아이템에 추가
				}
			}
			catch ( Exception e )
			{
				//에러가 발생한 아이템에 추가
				ImportErrorInfo imErr = new ImportErrorInfo( item , e.Message );
				errorItem.Add( imErr );
			}

			return ( ImportErrorInfo[] )errorItem.ToArray( typeof( ImportErrorInfo ) );
		}

		/// <summary>
		/// Does not check that the item is actually a child. The parent link and config are
		/// cleared, then the name is removed from the table that matches item.Error; a name that is
		/// not there is ignored by SortedDictionary.Remove.
		/// </summary>
		public void Remove( ItemManager item )
		{
			if ( item == null )
			{
				return ;
			}

			item.ParentItem = null;
			ReleaseTagConfiguration( item );

			if ( item.Error == null )
			{
				NormalItemsTable.Remove( item.Name );
			}
			else
			{
				ErrorItemsTable.Remove( item.Name );
			}

			//변경사항을 알린다.
			OnChanged();
		}

		public void Remove()
		{
			// The machine is fetched before detaching, because once the parent link is cleared
			// GetMachine can no longer reach it.
			Machine machine = GetMachine();
			ItemManager parent = this.ParentItem;
			if ( parent != null )
			{
				parent.Remove( this );
			}

            if (machine != null)
            {
                machine.Warning = machine.CheckTagCapacity();
            }
		}

		/// <summary>
		/// Matches by name in the table that corresponds to item.Error, not by reference, so a
		/// different instance with the same name counts as contained.
		/// </summary>
		public bool Contains( ItemManager item )
		{
			if ( item == null )
			{
				return false;
			}

			if ( item.Error == null )
			{
				return this.ContainsNormalItem( item.Name );
			}
			else
			{
				return this.ContainsErrorItem( item.Name );
			}
		}

		private bool ContainsNormalItem( string name )
		{
			return this.NormalItemsTable.ContainsKey( name );
		}

		private bool ContainsErrorItem( string name )
		{
			return this.ErrorItemsTable.ContainsKey( name );
		}

		public void ChangeItem( ItemManager oldItem, ItemManager newItem )
		{
			if ( oldItem == null )
			{
				return;
			}
			if ( newItem == null )
			{
				return;
			}

			// The old item is removed first, so the new item can reuse its name and the old item's
			// tags are not counted twice by Add's limit checks. If Add throws, the old item is put
			// back through InternalAdd and the exception propagates.
			this.Remove( oldItem );

			bool bChangeResult = false;
			try
			{
				this.Add( newItem );
				bChangeResult = true;
			}
			finally
			{
				if ( bChangeResult == false )
				{
					this.InternalAdd( oldItem );
				}
			}
		}

		#region "Rename Member"

		private ValidStringValue ValidName
		{
			get
			{
				if ( _ValidName == null )
				{
					// The rule is looked up from the "Name" value of the "Tag" valid class.
					_ValidName = ( ValidStringValue )TagValidValues.GetValidClass( "Tag" ).GetValidValue( "Name" );
				}

				return _ValidName;
			}
		}

#endregion

		/// <summary>
		/// Validation runs even without a parent, but the name itself changes only when there is a
		/// parent. Conflicts are checked only against normal siblings. The flag is set right after
		/// re-adding, so a failure inside InternalAdd restores the old name, while a later failure
		/// in VerifyAllItems or CheckTagCapacity propagates with the new name kept.
		/// </summary>
		private void Rename( string newName )
		{
			string oldName = this.Name;

			if ( oldName == newName )
			{
				return ;    //이름이 다르지 않다.
			}

			//이름이 유효한지 확인
			ValidName.Verify( newName );

			ItemManager parent = this.ParentItem;
			if ( parent == null )
			{
				return ;	 //부모객체가 없다.
			}

			if ( parent.ContainsNormalItem( newName ) == true )
			{
				throw new NameExistException( newName );	//이름이 등록할 수 있는지 확인한다.
			}

			//이름을 변경으로 변경할 수 있는지 확인
			parent.Remove( this );       //기존 항목을 부모객체에서 지운다.

			//이름 변경
			bool bNameChanged = false;
			try
			{
				this._Name = newName;
				//부모 객체에 등록
				parent.InternalAdd( this );

				bNameChanged = true;
				// Re-verifies this subtree, which updates Error and Warning and can move items
				// between tables.
				this.VerifyAllItems();

				Machine machine = GetMachine();
				if ( machine != null )
				{
					machine.Warning = machine.CheckTagCapacity();
				}
			}
			finally
			{
				//에러가 발생할 경우 원상 복귀한다.
				if ( bNameChanged == false )
				{
					this._Name = oldName;
					parent.InternalAdd( this );
				}
			}
		}

		/// <summary>
		/// 현재 폴더 아래 추가할 수 있는 새로운 이름을 리턴한다.
		/// </summary>
		/// <param name="itemType"></param>
		/// <returns></returns>
		public string GetNewName( ItemType itemType )
		{
			string newName = null;
			if ( itemType == ItemType.TagGroup )
			{
				newName = NEW_TAGGROUP_NAME;
			}
			else if ( itemType == ItemType.TagWithDevice )
			{
				newName = NEW_TAG_NAME;
			}
			else
			{
				return String.Empty;
			}

			int count = this.NormalItemsTable.Keys.Count;
			for ( int i = 1; i <= count; i++ )
			{
				string name = newName + i.ToString();
				if ( !this.NormalItemsTable.ContainsKey( name ) )
				{
					//존재하지 않는 이름이면 리턴한다.
					return name;
				}
			}

			return ( newName + (count + 1).ToString() );
		}
		/// <summary> 폴더나 TAG의 이름을 조합하여 데이터 아이템 ID를 만들어 낸다. </summary>
		/// <returns>데이터 아이템 ID</returns>
		public string GetItemID()
		{
			ItemType itemType = this.ItemType;
			if ( ( itemType == ItemType.None ) ||
				 ( itemType == ItemType.Root ) ||
				 ( itemType == ItemType.NodeCategory ) )
			{
				return string.Empty;
			}

			//최상의 폴더로 가면서, Path를 만든다.
			if ( ParentItem == null )
			{
				return string.Empty;
			}

			string sParentItemID = ParentItem.GetItemID();
			if ( String.IsNullOrEmpty( sParentItemID ) )
			{
				return Name;
			}

			return sParentItemID + ITEM_SEPARATOR + Name;
		}

		/// <summary> 현재 객체의 부모의 ItemID를 리턴한다. </summary>
		/// <returns>부모의 ItemID</returns>
		public string GetItemIDPath()
		{
			ItemManager parent = ParentItem;
			if ( parent == null )
			{
				return String.Empty;
			}

			return parent.GetItemID();
		}

		/// <summary> 노드 이름을 뺀 현재 위치의 ProEasy Path를 리턴한다. </summary>
		/// <returns>현재 TAG의 문자열 경로</returns>
		public string GetLocationString()
		{
			if ( ItemType == ItemType.NodeCategory )
			{
				return Name;
			}

			//최상의 폴더로 가면서, Path를 만든다.
			if ( ( ParentItem == null ) ||
				 ( ParentItem.ItemType == ItemType.None ) )
			{
				return Name;
			}

			string loacationString = ParentItem.GetLocationString();
			if ( string.IsNullOrEmpty( loacationString ) == true )
			{
				return Name;
			}

			return loacationString + ITEM_SEPARATOR + Name;
		}

		public ItemManager GetNormalItem( string name )
		{
			if ( this.ContainsNormalItem( name ) == true )
			{
				return NormalItemsTable[name];
			}

			return null;
		}

		public ItemManager GetErrorItem( string name )
		{
			if ( this.ContainsErrorItem( name ) == true )
			{
				return ErrorItemsTable[name];
			}

			return null;
		}

		/// <summary>
		/// Adds at most one entry for this item, its Error or else its Warning. With child set to
		/// true, it appends descendants' entries in Items order, including those of error children.
		/// </summary>
		public TagConfigurationError[] GetErrors( bool child )
		{
			ArrayList errors = new ArrayList();
			
			if ( this.Error != null )
			{
				errors.Add( this.Error );
			}
			else if ( this.Warning != null )
			{
				errors.Add( this.Warning );
			}

			if ( child == true )
			{
				foreach ( ItemManager item in this.Items )
				{
					if ( item != null )
					{
                        errors.AddRange(item.GetErrors(true));
					}
				}
			}

			return ( TagConfigurationError[] )errors.ToArray( typeof( TagConfigurationError ) );
		}

		public virtual string ToOpcString()
		{
			return Name;
		}

        public virtual string ToProServerString()
        {
            return Name;
        }

        /// <summary>
        /// GetNode, GetMachine and GetSymbolSheet each walk up ParentItem to the first item of the
        /// matching ItemType, and return null when there is none.
        /// </summary>
        public Node GetNode()
        {
            if (this.ItemType == ItemType.Node)
            {
                return this as Node;
            }
            if (ParentItem != null)
            {
                return ParentItem.GetNode();
            }
            return null;
        }

		public Machine GetMachine()
		{
			if ( this.ItemType == ItemType.Machine )
			{
				return this as Machine;
			}
			else if ( this.ParentItem != null )
			{
				return this.ParentItem.GetMachine();
			}

			return null;
		}

		public SymbolSheet GetSymbolSheet()
		{
			if ( this.ItemType == ItemType.SymbolSheet )
			{
				return this as SymbolSheet;
			}
			else if ( this.ParentItem != null )
			{
				return this.ParentItem.GetSymbolSheet();
			}

			return null;
		}

		protected virtual XmlElement ToInternalXmlElement( XmlDocument config )
		{
			return null;
		}

		/// <summary>
		/// XML 형식으로 저장한다.
		/// </summary>
		/// <param name="config"></param>
		public XmlElement GetXmlElement( XmlDocument config )
		{
			XmlElement xeItem = ToInternalXmlElement( config );

			foreach ( ItemManager item in this.NormalItems )
			{
				xeItem.AppendChild( item.GetXmlElement( config ) );
			}

			return xeItem;
		}

		/// <summary>
		/// 하위 항목 중 ProEasy에 사용되는 항목들을 구한다.
		/// ProEasy에서 읽어올 수 있는 항목이 없을 경우 빈 배열을 돌려준다.
		/// </summary>
		/// <param name="readAllChildren">true일 경우 모든 항목을 읽어온다. false일 경우 1Depth만 읽어온다.</param>
		/// <returns>Node항목 +  하위 Group, Symbol</returns>
		public virtual ItemManager[] GetNPXItems( bool readAllChildren )
		{
			return new ItemManager[0];
		}

		/// <summary>
		/// 오류가 포함되었는지 여부를 확인한다.
		/// </summary>
		/// <returns></returns>
		public bool ContainsError()
		{
			if ( this.Error != null )
			{
				return true;
			}

			if ( this.ErrorItemsTable.Count > 0 )
			{
				return true;	//추가된 하위 항목에 에러가 있다.
			}

			foreach ( ItemManager item in this.NormalItems )
			{
				if ( item.ContainsError() == true )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 자기 자신과 하위 항목을 포함한 배열을 구한다.
		/// </summary>
		/// <returns></returns>
		public ItemManager[] GetContainedAllItems()
		{
			ArrayList itemList = new ArrayList();

			itemList.Add( this );

			foreach ( ItemManager item in this.Items )
			{
				if ( item != null )
				{
					itemList.AddRange( item.GetContainedAllItems() );
				}
			}

			return ( ItemManager[] )itemList.ToArray( typeof( ItemManager ) );
		}
        
		/// <summary>
		/// ProEasy에 롱다운로드(파일바이너리 )하기 우해 사전 오류를 확인한다.
		/// </summary>
		/// <returns></returns>
		public virtual TagConfigurationError Verify()
		{
			return null;
		}

		/// <summary>
		/// Counts this item plus every normal descendant, regardless of Enable. Example: a group
		/// with two leaf tags gives 3.
		/// </summary>
		public int AllItemCount
		{
			get
			{
				int itemCount = 1;
				foreach ( ItemManager item in this.NormalItems )
				{
					if ( item != null )
					{
						itemCount += item.AllItemCount;
					}
				}

				return itemCount;
			}
		}

		/// <summary>
		/// ProEasy에 롱다운로드 하기 우해 사전 오류를 확인한다.
		/// </summary>
		/// <returns></returns>
		public TagConfigurationError[] VerifyAllItems()
		{
			ProgressReporter.Value += ProgressReporter.IncreaseRate;
			ProgressReporter.ProgressValue = ( int )( ProgressReporter.StartValue + ProgressReporter.Value );

			ArrayList checkResult = new ArrayList();
			
			TagConfigurationError error = this.Verify();

			if ( error != null )
			{
				checkResult.Add( error );
			}
			else
			{
				// Each child's VerifyAllItems can set its Error and move it between tables, so the
				// values are copied before they are looped over.
				ArrayList items = new ArrayList();
				items.AddRange( this.NormalItems );

				foreach ( ItemManager item in items )
				{
					if ( item != null )
					{
						checkResult.AddRange( item.VerifyAllItems() );
					}
				}
			}

			if ( error == null )
			{
				error = this.AfterVerify();
				if ( error != null )
				{
					checkResult.Add( error );
				}
			}

			if ( error is CacheRecordCountError ||
				 error is CacheSizeError )
			{
				this.Warning = error;
			}
			else
			{
				this.Error = error;
			}
            
			return ( TagConfigurationError[] )checkResult.ToArray( typeof( TagConfigurationError ) );
		}

		/// <summary>
		/// Verify 에러 체크 후 추가검증을 수행한다.
		/// </summary>
		/// <returns></returns>
		protected virtual TagConfigurationError AfterVerify()
		{
			return null;
		}

		/// <summary>
		/// Looks up a same-named item in the table that matches item.Error. If one is found and
		/// Equals holds (same runtime type and name), state is copied and children are merged
		/// recursively. A match of a different type is left alone. With no match, the item is added
		/// through InternalAdd without limit checks.
		/// </summary>
		public void Merge( ItemManager item )
		{
			if ( item == null )
			{
				return;
			}

			ItemManager normalItem = null;
			if ( item.Error == null )
			{
				normalItem = this.GetNormalItem( item.Name );
			}
			else
			{
				normalItem = this.GetErrorItem( item.Name );
			}

			if ( normalItem != null )
			{
				if ( normalItem.Equals( item ) == true )
				{
					item.CopyTo( normalItem );

					foreach ( ItemManager child in item.Items )
					{
						normalItem.Merge( child );
					}
				}
			}
			else
			{
				this.InternalAdd( item );
			}
		}

		/// <summary>
		/// Copies from this item to the target: Enable is always copied, while Error and Warning
		/// are copied only where the target has none. The error objects are shared and their Source
		/// is pointed at the target, and setting the target's Error can move it between its
		/// parent's tables.
		/// </summary>
		private void CopyTo( ItemManager item )
		{
			if ( item == null )
			{
				return;
			}

			item.Enable = this.Enable;

			TagConfigurationError error = this.Error;
			if ( ( item.Error == null ) &&
				 ( error != null ) )
			{
				error.Source = item;
				item.Error = error;
			}

			error = this.Warning;
			if ( ( item.Warning == null ) &&
				 ( error != null ) )
			{
				error.Source = item;
				item.Warning = error;
			}
		}

		/// <summary>
		/// Equal only when the runtime types are the same and the names are equal by ordinal
		/// comparison.
		/// </summary>
		public override bool Equals( object obj)
		{
			if ( ( obj == null ) ||
				 ( obj.GetType() != this.GetType() ) )
			{
				return false;
			}

			return this.Name.Equals( ( ( ItemManager )obj ).Name );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Patterns match case-insensitively under the current culture. Results come in pre-order,
		/// each tag before its descendants, and the search goes through Items, so error children
		/// are included.
		/// </summary>
		public ItemManager[] FindTag( string pattern )
		{
			PatternMatch patternMatch = new PatternMatch( pattern, StringComparison.CurrentCultureIgnoreCase );
			return FindTag( patternMatch );
		}

		private ItemManager[] FindTag( PatternMatch pattern )
		{
			ArrayList itemList = new ArrayList();

			if ( this.IsTag == true )
			{
				if ( pattern.Match( this.Name ) == true )
				{
					itemList.Add( this );
				}
			}

			foreach ( ItemManager child in this.Items )
			{
				if ( child != null )
				{
					itemList.AddRange( child.FindTag( pattern ) );
				}
			}

			return ( ItemManager[] )itemList.ToArray( typeof( ItemManager ) );
		}

		/// <summary>
		/// Only a Tag with a TagParameter is affected, and the config is marked changed only when
		/// the parameter reports a change.
		/// </summary>
		public void ChangesScanCycle( OpcConfiguration.ChangedScanCycleValueTable chagedValues )
		{
			Tag tag = this as Tag;

			if ( tag == null )
			{
				return;
			}

			TagParameter parameter = tag.TagParameter;
			if ( parameter == null )
			{
				return;
			}

			if ( parameter.ChangesScanCycle( chagedValues ) == false )
			{
				return;
			}

			TagConfig tagConfiguration = this.TagConfiguration;
			if ( tagConfiguration == null )
			{
				return;
			}

			tagConfiguration.Changed = true;

		}

		public void ChangesScanCycle( OpcConfiguration.ChangedScanCycleValueTable chagedValues , bool allChildren )
		{
			this.ChangesScanCycle( chagedValues );

			if ( allChildren == false )
			{
				return;
			}

			foreach ( ItemManager child in this.Items )
			{
				if ( child != null )
				{
					child.ChangesScanCycle( chagedValues, true );
				}
			}
		}
		#region IComparer 멤버
		//Name으로 비교한다.
		public int Compare( object x , object y )
		{
			ItemManager item1 = x as ItemManager;
			ItemManager item2 = y as ItemManager;

			if ( item1 == null && item2 == null )
			{
				return 0;
			}
			else if ( item1 == null )
			{
				return 1;
			}
			else if ( item2 == null )
			{
				return -1;
			}

			// The culture-sensitive, case-sensitive name order matches the SortedDictionary keys, and null
			// items sort last.
			return String.Compare( item1.Name, item2.Name , false );
		}
		#endregion
		
		#region ICloneable 멤버

		/// <summary>
		/// A shallow copy: the clone shares its parent, config and any child tables that already
		/// exist with the original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion
	}
}
