/*
 * Creates tag items from a data type or from symbol records read through ProEasyAPI, and verifies
 * tags against the machine they belong to. VerifyDeviceTag and VerifySymbolTag each return the
 * first error found, or null, and both end with VerifyDescription. NormalizeDeviceAddress turns a
 * tag's address into the form those checks compare. ReadNpxSymbols walks a symbol's members,
 * optionally recursing into groups, using GetSymbolCount and CreateInstance.
 */
using System;

using DalmeVik.Config.ProEasy;

namespace DalmeVik.Config.Items
{
	/// <summary>
	/// PCLinkServerのオブジェクトをタグに生成するのに利用するユーティリティクラスです。
	/// </summary>
	public class TagUtility
	{
		/// <summary>
		/// Must stay declared above MaxDescriptionLength. Static fields initialize in textual
		/// order, so otherwise GetMaxDescriptionLength would read 0 as its fallback.
		/// </summary>
		private static readonly int DEFAULT_DESCRIPTION_LENGTH = 255;
		public static readonly int MaxDescriptionLength = GetMaxDescriptionLength();
		
		/// <summary>
		/// Reads the Description limit of the Tag class from TagValidValues. Any exception, or a
		/// rule that is not a ValidStringValue, keeps the fallback of 255.
		/// </summary>
		private static int GetMaxDescriptionLength() {
			int result = DEFAULT_DESCRIPTION_LENGTH;
			try {
				ValidClass valueClass = TagValidValues.GetValidClass("Tag");
				ValidStringValue descriptionValid=valueClass.GetValidValue("Description") as ValidStringValue;
				if (descriptionValid != null) {
					result=(int)System.Convert.ChangeType(descriptionValid.MaxValue,typeof(int));
				}
			}catch {
			}
			return result;
		}

		public static readonly string GLC_Symbol_Prefix = "~GLC#";
		
		/// <summary>
		/// タグクラスからITagインターフェース、
		/// シンボル付タグクラスからISymbolインターフェースの型をを返します。
		/// </summary>
		/// <param name="dataType">データ型。</param>
		/// <param name="Symbol">シンボルを持っているかどうか。</param>
		/// <returns>タグクラスもしくはシンボル付タグクラスのType。</returns>
		private static Type GetTagType(DataType dataType,bool symbol) {
			
			Type result=null;
			
			// Every scalar and string type maps to a plain or symbol tag class, and Group maps to
			// a group class. Any other value throws ArgumentException.
			switch (dataType) {
					case DataType.Bit:
					case DataType.SignedWord:
					case DataType.UnsignedWord:
					case DataType.BCDWord:
					case DataType.HEXWord:
					case DataType.SignedDWord:
					case DataType.UnsignedDWord:
					case DataType.BCDDWord:
					case DataType.HEXDWord:
					case DataType.Float:
					case DataType.Double:
					case DataType.String:
						result = symbol?typeof(SymbolTag):typeof(Tag);
						break;
					case DataType.Group:
						result = symbol?typeof(SymbolTagGroup):typeof(TagGroup);
						break;
					default:
						throw new ArgumentException(string.Format(GetStringResource("NonSupportDataType"),dataType));
			}
			return result;
		}
		
		/// <summary>
		/// データ型と親アイテムからインスタンスを生成します。
		/// </summary>
		/// <param name="dataType">データ型。</param>
		/// <param name="parentItem">親アイテム。</param>
		/// <returns>タグクラス、もしくはタググループクラスのインスタンス。</returns>
		public static ItemManager CreateInstance(DataType dataType, bool symbol, ItemManager parentItem,string name) {
			Type t = GetTagType(dataType,symbol);
			object[] param = new object[]{parentItem,name,dataType};
			// Activator needs a public constructor taking (ItemManager, string, DataType), which
			// Tag and SymbolTag provide. Every target type must keep that signature.
			return Activator.CreateInstance(t,param) as ItemManager;
		}
		
		/// <summary>
		/// NPXシンボル情報と親アイテムからインスタンスを生成します。
		/// </summary>
		/// <param name="symbolInfo">NPXシンボル情報。</param>
		/// <param name="parentItem">親アイテム。</param>
		/// <returns>タグクラス、もしくはタググループクラスのインスタンス。</returns>
		public static ItemManager CreateInstance(NPX_SymbolInformationEX symbolInfo,ItemManager parentItem) {
			// Symbol records always produce symbol types, and those types need a constructor
			// taking (ItemManager, NPX_SymbolInformationEX).
			Type t = TagUtility.GetTagType((DataType)symbolInfo.AppKind,true);
			object[] param = new object[]{parentItem,symbolInfo};
			return Activator.CreateInstance(t,param) as ItemManager;
		}
		
		private static string GetStringResource(string resourceName) {
			return ConfigResourceManager.GetString(typeof(TagUtility),resourceName);
		}
		
		public static TagConfigurationError VerifyDeviceTag(ItemManager item) {
			// Checks run in a fixed order and the first failure is returned: a missing machine,
			// then a level-one name already present in NPX, then, for device tags only, the
			// address, the count range and the description.
			Machine machine = item.GetMachine();
			//ノードがない場合
			if (machine==null)
				return new MachineNotFoundError(item);
			
			//NPXにノードがあるかどうか
			//別名が残りつづけるのでワーニング対象
			if (item.TagLevel == TagLevel.Level1 &&
			    SymbolSheet.ExistsNPX(machine.GetFullName(),item.Name))
				return new DuplicateNameError(item);
			
			if (item.ItemType == Items.ItemType.TagWithDevice) {
				try {
					NormalizeDeviceAddress(item);	
				}catch (InvalidSymbolOrDeviceException) {
					return new InvalidDeviceAddressError(item);
				}
				
				ITag tagItem = GetITag(item);;
				DataTypeInfo dataTypeInfo = ProServerDataType.GetDataType(tagItem.DataType);
				// MinCount is 0 and DataCount is unsigned, so only counts above the type's
				// MaxCount can fail this check.
				if (tagItem.DataCount < dataTypeInfo.MinCount
				    || tagItem.DataCount > dataTypeInfo.MaxCount) {
					return new DataCountRangeError(item);
				}

				TagConfigurationError descriptionResult = VerifyDescription(item);
				if (descriptionResult != null)
					return descriptionResult;
			}
			return null;
		}
		
		public static TagConfigurationError VerifySymbolTag(ItemManager item) {
			TagConfigurationError result = null;
			// Called outside the try block, so an item that is not an ISymbol throws
			// DalmeVikException to the caller instead of becoming an error object.
			ISymbol symbolItem = GetISymbol(item);
			// Set just before address normalization, so the InvalidSymbolOrDeviceException handler
			// can tell a bad device address from a missing symbol or symbol sheet.
			bool isSymbolTag = false;//For InvalidDeviceAddressError
			try {
				//マシンがない場合
				if (item.GetMachine() == null)
					return new MachineNotFoundError(item);
				
				NPX_SymbolInformationEX symbolInfo = GetSymbolInformation(item);
				//item.Nameとシンボル情報上のシンボル名が違う場合。
				if (symbolItem.SymbolName != item.Name) {
					return new NameNotEqualError(item);
				}
				
				ITag tagItem = GetITag(item);
				// A data type mismatch takes precedence over the other checks. Group symbols must
				// not be arrays. For tags, the data-count check runs after the address check, so
				// when both differ the count error is returned.
				if (symbolInfo.AppKind != (UInt16)tagItem.DataType) {
					result = new DataTypeNotEqualError(item);
				}else if (item.ItemType == ItemType.TagGroupWithSymbol) {
						if (symbolInfo.DataCount>1) {
							result = new NPXGroupArrayError(item);
					}
				}else if (item.ItemType == ItemType.TagWithSymbol) {
					
					isSymbolTag = true;
					string normalizedDeviceAddress = NormalizeDeviceAddress(item);
					if (symbolInfo.DeviceAddress != normalizedDeviceAddress ) {
						result = new DeviceAddressNotEqualError(item);
					}
					if (symbolInfo.DataCount != tagItem.DataCount) {
						result = new DataCountNotEqualError(item);
					}
				}
				// The description length is checked only when nothing else failed.
				if (result == null) {
					result = VerifyDescription(item);
				}
			}catch (NodeNotFoundException) {
				result = new NodeNotFoundError(item);
			}catch (MachineNotFoundException) {
				result = new MachineNotFoundError(item);
			}catch (InvalidSymbolOrDeviceException) {
				if (isSymbolTag)
					result = new InvalidDeviceAddressError(item);
				else if (item.ItemType == ItemType.SymbolSheet)
					result = new SymbolSheetNotFoundError(item);
				else
					result = new SymbolNotFoundError(item);
			}
			return result;
		}

		public static TagConfigurationError VerifyDescription(ItemManager item) {
			ITag tagItem = GetITag(item);
			if (tagItem == null)
				return null;
			
			// With the default limit of 255, a 256-character description yields an
			// InvalidLengthError that reports the allowed range as 0 to 255.
			if (tagItem.Description.Length > MaxDescriptionLength) {
				return new InvalidLengthError(item,
				                              Tag.GetLocalName("Description"),
				                              tagItem.Description,
				                              0,
				                              MaxDescriptionLength
				                             );
			}
			return null;
		}
		
		private static NPX_SymbolInformationEX GetSymbolInformation(ItemManager item) {
			Machine machine = item.GetMachine();
			ISymbol symbolItem = GetISymbol(item);
			
			return GetSymbolInformation(machine.GetFullName(), symbolItem.FullSymbolName);
		}
		
		public static NPX_SymbolInformationEX GetSymbolInformation(string nodeMachineName,string symbolName) {
			// Asks ProEasyAPI for one entry and returns the first element.
			return ProEasyAPI.GetSymbolInformationEX(nodeMachineName,symbolName,1)[0];
		}
		
		private static string NormalizeDeviceAddress(ItemManager item) {
			Machine machine = item.GetMachine();
			ITag tagItem = GetITag(item);
			
			string deviceAddress;
			//private GLC+シンボルのチェック
			if (tagItem.DeviceAddress.LastIndexOf(GLC_Symbol_Prefix) == 0) {
				deviceAddress = tagItem.DeviceAddress;
			}else {
				deviceAddress = ProEasyAPI.ChgSymbolToDevName(machine.GetFullName(), tagItem.DeviceAddress, 0, (UInt16)tagItem.DataType);
			}
			return deviceAddress;
		}
		
		private static  ITag GetITag(ItemManager item) {
			ITag tagItem = item as ITag;
			// Throws rather than returning null, so callers get either an ITag or an exception.
			if (!(item is ITag)) {
				throw new DalmeVikException(new Exception(GetStringResource("ITagIsNothing")));
			}
			return tagItem;
		}
		
		private static ISymbol GetISymbol(ItemManager item)	{
			ISymbol symbolItem = item as ISymbol;
			if (!(item is ISymbol)) {
				throw new DalmeVikException(new Exception(GetStringResource("ISymbolIsNothing")));
			}
			return symbolItem;
		}
		
		/// <summary>
		/// Recurses through the parent's FullSymbolName and stops at a parent that is not an
		/// ISymbol or whose full name is empty. With a parent full name A and a symbol name B, the
		/// result is A, then ITEM_SEPARATOR, then B.
		/// </summary>
		public static string GetFullName(ItemManager item) {
			ISymbol symbolItem = GetISymbol(item);
			if (symbolItem == null) return String.Empty;
			
			ISymbol symbolParentItem = item.ParentItem as ISymbol;
			if (symbolParentItem == null) {
				return symbolItem.SymbolName;
			}
			string parentSymbolName = symbolParentItem.FullSymbolName;
			//親シートが無名シートの場合
			if (string.IsNullOrEmpty(parentSymbolName)) {
				return symbolItem.SymbolName;
			}
			return parentSymbolName + ItemManager.ITEM_SEPARATOR + symbolItem.SymbolName;
		}

		/// <summary>
		/// 対象PCLinkServerとシンボル名を指定してシンボル情報を取得する。
		/// </summary>
		/// <param name="targetItem"></param>
		/// <returns>取得したシンボル情報</returns>
		public static ItemManager[] ReadNpxSymbols(ItemManager targetItem, bool readAllChildren) {
			ISymbol symbolItem = targetItem as ISymbol;
			if (symbolItem == null)
				return new ItemManager[]{};
			
			Machine machine = targetItem.GetMachine();
			if (machine == null) return new ItemManager[]{};
			
			string nodeMachineName = machine.GetFullName();
			
			NPX_SymbolInformationEX[] updatedSymbolInformation = new NPX_SymbolInformationEX[]{};

			// GetSymbolCount adds one to the member count, and the loop below starts at index 1,
			// so entry 0 is never turned into an item.
			int symbolCount=GetSymbolCount(nodeMachineName, symbolItem.FullSymbolName);
			if (symbolCount>0) {
				updatedSymbolInformation = ProEasyAPI.GetSymbolInformationEX(nodeMachineName, symbolItem.FullSymbolName,symbolCount);
			}
			
			System.Collections.ArrayList result = new System.Collections.ArrayList();
			for (int i = 1; i < updatedSymbolInformation.Length; i++) {
				ItemManager item = CreateInstance(updatedSymbolInformation[i],targetItem);
				SymbolTagGroup symbolGroupItem = item as SymbolTagGroup;
				// Groups are filled recursively only when readAllChildren is set. The new items
				// are returned to the caller, with targetItem passed to each as its parent.
				if (readAllChildren && symbolGroupItem != null) {
					ItemManager[] grandchildItems = ReadNpxSymbols(symbolGroupItem, true);
					symbolGroupItem.AddRange(grandchildItems);
				}
				result.Add(item);
			}
			return(ItemManager[])result.ToArray(typeof(ItemManager));
		}
		
		public static int GetSymbolCount(string nodeMachineName,string SymbolName){
			// Returns one more than the member count ProEasyAPI reports; ReadNpxSymbols requests
			// that many entries.
			return ProEasyAPI.GetCountOfSymbolMember(nodeMachineName,SymbolName)+1;
		}
	}
}
