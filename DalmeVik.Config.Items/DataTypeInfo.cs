/*
 * Describes each value of the DataType enum with a localized display string and a valid
 * element-count range, and keeps one shared registry of them. ProServerDataType builds, on first
 * use, a DataTypeInfo for every enum value and stores it in two Hashtables, one keyed by the
 * display string and one by the enum value, so callers can resolve a type either way. Sizes and
 * the maximum count come from ProEasyAPI, which receives the enum's numeric value.
 */
using System;
using System.Collections;

using DalmeVik.Config.ProEasy;

namespace DalmeVik.Config.Items
{
	/// <summary>
	/// データ型情報を表すクラスです。
	/// </summary>
	public class DataTypeInfo
	{
		/// <summary>
		/// Localized display text. ToString returns it, and ProServerDataType uses it as the key
		/// for name-based lookups.
		/// </summary>
		private string _TypeString = null;
		internal DataTypeInfo(DataType dataType,string typeString) {
			this.DataType = dataType;
			this._TypeString = typeString;
			this.MinCount = 0;
			// DataType must already be assigned here, because the maximum count is looked up for
			// the current type. Every instance starts with a minimum of 0.
			this.MaxCount = this.GetMaxDataCount();
		}
		private DataType _DataType = DataType.SignedWord;
		/// <summary>
		/// データ型。
		/// </summary>
		public DataType DataType {
			get {
				return this._DataType;
			}
			private set {
				this._DataType = value;
			}
		}
		
		public override string ToString() {
			return this._TypeString;
		}
		
		private int _MinCount;
		public int MinCount {
			get {
				return this._MinCount;
			}
			private set {
				this._MinCount = value;
			}
		}
		private int _MaxCount;
		public int MaxCount {
			get {
				return this._MaxCount;
			}
			private set {
				this._MaxCount = value;
			}
		}
		
		/// <summary>
		/// Returns the byte size ProEasyAPI reports for dataCount elements of this type. Both the
		/// type and the count are passed as UInt16.
		/// </summary>
		public int GetDataSize(int dataCount) {
			return ProEasyAPI.GetSizeofBinData((UInt16)this.DataType,(UInt16)dataCount);
		}
		
		public int GetMaxDataCount() {
			return GetMaxDataCount(this.DataType);
		}
		
		public static int GetMaxDataCount(DataType dataType) {
			// Values that are not declared members of the enum, such as a cast integer, are
			// rejected here with a localized message before any call to ProEasyAPI.
			if (!Enum.IsDefined(typeof(DataType),dataType)) {
				throw new DalmeVikException(new Exception(string.Format(GetStringResource("UnknownDataType"),dataType)));
			}
			return ProEasyAPI.GetDeviceAccessMaxFormAppkind((UInt16)dataType);
		}

		private static string GetStringResource(string resourceName) {
			return ConfigResourceManager.GetString(typeof(DataTypeInfo), resourceName);
		}
	}
	
	/// <summary>
	/// DalmeVik Pro サーバで扱えるデータ型を表すクラスです。
	/// このクラスのインスタンスは作成することが出来ません。
	/// </summary>
	public class ProServerDataType
	{
		private static ProServerDataType _Instance = null;
		private readonly Hashtable _DataTypeStrings;
		private readonly Hashtable _DataTypes;
		/// <summary>
		/// Runs once, from Create. Hashtable.Add throws on a repeated key, so two enum values
		/// sharing the same display string would make construction fail.
		/// </summary>
		private ProServerDataType() {
			this._DataTypeStrings = new Hashtable();
			this._DataTypes = new Hashtable();
			foreach (DataType value in Enum.GetValues(typeof(DataType))) {
				DataTypeInfo info = new DataTypeInfo(value,GetStringResource(value.ToString()));
				this._DataTypeStrings.Add(info.ToString(),info);
				this._DataTypes.Add(info.DataType,info);
				
			}
		}
		
		private string GetStringResource(string resourceName)  {
			return ConfigResourceManager.GetString(this.GetType(), resourceName);
		}
		
		private static ProServerDataType Instance{
			get {
				Create();
				return _Instance;
			}
		}
		
		/// <summary>
		/// Builds the shared instance lazily. The Instance getter calls this, so every static
		/// lookup works without an explicit Create first.
		/// </summary>
		public static void Create(){
			if (_Instance == null) {
				_Instance = new ProServerDataType();
			}
		}
		/// <summary>
		/// 指定したインデックスが存在するかどうかを調べる。
		/// </summary>
		/// <param name="dataType">調べるインデックス。</param>
		/// <returns>指定したインデックスが存在する場合は true 。</returns>
		public static bool Contains(DataType dataType) {
			return Instance._DataTypes.Contains(dataType);
		}
		/// <summary>
		/// 指定したキーが存在するかどうかを調べる。
		/// </summary>
		/// <param name="dataTypeName">調べるキーのって型情報名。</param>
		/// <returns>指定したキーが存在する場合はtrue。</returns>
		public static bool Contains(string dataTypeName) {
			return Instance._DataTypeStrings.Contains(dataTypeName);
		}
		
		/// <summary>
		/// 指定した列挙型の登録されているデータ型情報を返します。
		/// </summary>
		/// <param name="dataType">列挙型。</param>
		/// <returns>データ型情報。</returns>
		public static DataTypeInfo GetDataType(DataType dataType) {
			if (!Contains(dataType)) {
				throw new DalmeVikException(new Exception(string.Format(Instance.GetStringResource("DataTypeNotRegistered"),dataType.ToString())));
			}
			return (DataTypeInfo)Instance._DataTypes[dataType];
		}
		
		/// <summary>
		///  指定したデータ型の文字列の登録されているデータ型情報を返します。
		/// </summary>
		/// <param name="dataTypeName">文字列。</param>
		/// <returns>データ型情報。</returns>
		public static DataTypeInfo GetDataType(string dataTypeName) {
			if (!Contains(dataTypeName)) {
				throw new DalmeVikException(new Exception(string.Format(Instance.GetStringResource("DataTypeNotRegistered"),dataTypeName)));
			}
			return (DataTypeInfo)Instance._DataTypeStrings[dataTypeName];
		}
	}
}
