/*
 * Holds a whole tag configuration: a root item whose children are one node category per NodeType,
 * plus the NPX information, and moves it to and from XML. An instance is either built fresh, with
 * every category filled from the current NPX nodes, or loaded by deserializing a file against the
 * schema, with each category filled from the matching schema array while a progress value is
 * reported. Saving refreshes the NPX information, writes the NPX data and then every node in the
 * fixed NodeCategoriesOrder, and clears Changed. Verification, merging, error collection and
 * scan-cycle updates are delegated to the root item.
 */
using System;
using System.Xml;

using DalmeVik.Config.Xml;
using DalmeVik.Config.Schemas;
using DalmeVik.Config.Schemas.TagConfig;
using DalmeVik.Config.IO;

namespace DalmeVik.Config.Items
{
	/// <summary>
	/// タグ設定を表すクラス。
	/// </summary>
	public class TagConfig
	{
		public static readonly string XML_NS_SCHEMA = "http://www.w3.org/2001/XMLSchema";
		public static readonly string XML_NS_SCHEMA_INSTANCE = "http://www.w3.org/2001/XMLSchema-instance";
		public static readonly string XML_NS_TAGCONFIG = "http://Peltetro/DalmeVik/2006/TagConfig";
		/// <summary>
		/// Schema path relative to the application base directory. Load puts that directory in
		/// front of it.
		/// </summary>
		private static readonly string XML_TAGCONGIG_SCHEMA = "Schemas\\DalmeVik_TagConfig.xsd";
		/// <summary>
		/// Sets the order in which categories are written on save and returned by
		/// GetNodeCategoriesOrder. This order differs from the order the loading constructor adds
		/// the categories in.
		/// </summary>
		private static readonly NodeType[] NodeCategoriesOrder = new NodeType[]{
			NodeType.ProServerEX ,
			NodeType.ST6X,
			NodeType.WinGP,
			NodeType.SP5X ,
			NodeType.GP4X ,
			NodeType.AGP ,
			NodeType.GP
		};
		/// <summary>
		/// 新しいタグ設定の初期化。
		/// </summary>
		public TagConfig()
		{
			// Reading RootItem creates the root on first access, so the categories below are added
			// to it.
			Root root = this.RootItem;
			this._NPXInfo = new NPXInformation();
			Node[] npxNodes = this._NPXInfo.GetNodes(true);
			foreach (NodeType type in System.Enum.GetValues(typeof(NodeType))) {
				NodeCategory nodeCategory = new NodeCategory(type);
				// Every category receives the full node list returned by GetNodes(true).
				nodeCategory.AddRange(npxNodes);
				root.InternalAdd(nodeCategory);
			}
			// Adding the initial categories does not count as an edit, so Changed is cleared after
			// building.
			this.Changed = false;
		}
		
		internal TagConfig(DalmeVik.Config.Schemas.TagConfig.TagConfiguration config)
		{
			
			// Each category gets a quarter of ProgressReporter.Rate, split evenly over its schema
			// entries. With Rate 100 and five ProServerEX entries, each entry adds 5, so after
			// three entries the value is StartValue + 15. The running sum is truncated to int on
			// each update.
			float totalIncreaseRate = ProgressReporter.Rate/4f;
			int totalStartValue = ProgressReporter.StartValue;
			float totalProgressValue = 0;
			NodeCategory nodes =null;
			Root root = this.RootItem;
			this._NPXInfo = new NPXInformation(config.NPXInformation);
			
			nodes = new NodeCategory(NodeType.ProServerEX);
			root.InternalAdd(nodes);
			if (config.ProServerEX != null) {
				float rate = totalIncreaseRate / (float)config.ProServerEX.Length;
				foreach (tProServerEX unit in config.ProServerEX) {
					// Null entries are skipped without advancing progress, so a category that
					// contains nulls finishes below its full share.
					if (unit == null) {
						continue;
					}
					
					nodes.InternalAdd(new Node(unit));
					totalProgressValue += rate;
					ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
				}
			}
			else {
				// A missing array still advances progress by the whole category share, so later
				// categories continue from the same point.
				totalProgressValue += totalIncreaseRate;
				ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
			}
			
			// ST6000Series entries go into the ST6X category. The arrays below map the same way:
			// SP5000Series to SP5X, GP4000Series to GP4X, GP3000Series to AGP, GPSeries to GP and
			// WinGP to WinGP.
			nodes = new NodeCategory(NodeType.ST6X);
			root.InternalAdd(nodes);
			if (config.ST6000Series != null) {
				float rate = totalIncreaseRate / (float)config.ST6000Series.Length;
				foreach (tST6000Series unit in config.ST6000Series) {
					if (unit == null) {
						continue;
					}
					
					nodes.InternalAdd(new Node(unit));
					totalProgressValue += rate;
					ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
				}
			}
			else {
				totalProgressValue += totalIncreaseRate;
				ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
			}
			 
			nodes = new NodeCategory(NodeType.SP5X);
			root.InternalAdd(nodes);
			if (config.SP5000Series != null) {
				float rate = totalIncreaseRate / (float)config.SP5000Series.Length;
				foreach (tSP5000Series unit in config.SP5000Series) {
					if (unit == null) {
						continue;
					}
					
					nodes.InternalAdd(new Node(unit));
					totalProgressValue += rate;
					ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
				}
			}
			else {
				totalProgressValue += totalIncreaseRate;
				ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
			}
			 
			nodes = new NodeCategory(NodeType.GP4X);
			root.InternalAdd(nodes);
			if (config.GP4000Series != null) {
				float rate = totalIncreaseRate / (float)config.GP4000Series.Length;
				foreach (tGP4000Series unit in config.GP4000Series) {
					if (unit == null) {
						continue;
					}
					
					nodes.InternalAdd(new Node(unit));
					totalProgressValue += rate;
					ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
				}
			}
			else {
				totalProgressValue += totalIncreaseRate;
				ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
			}
			 
			nodes = new NodeCategory(NodeType.AGP);
			root.InternalAdd(nodes);
			if (config.GP3000Series != null) {
				float rate = totalIncreaseRate / (float)config.GP3000Series.Length;
				foreach (tGP3000Series unit in config.GP3000Series) {
					if (unit == null) {
						continue;
					}
					
					nodes.InternalAdd(new Node(unit));
					totalProgressValue += rate;
					ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
				}
			}
			else {
				totalProgressValue += totalIncreaseRate;
				ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
			}
		
			nodes = new NodeCategory(NodeType.GP);
			root.InternalAdd(nodes);
			if (config.GPSeries != null) {
				float rate = totalIncreaseRate / (float)config.GPSeries.Length;
				foreach (tGPSeries unit in config.GPSeries) {
					if (unit == null) {
						continue;
					}
					
					nodes.InternalAdd(new Node(unit));
					totalProgressValue += rate;
					ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
				}
			}
			else {
				totalProgressValue += totalIncreaseRate;
				ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
			}
			
			nodes = new NodeCategory(NodeType.WinGP);
			root.InternalAdd(nodes);
			if (config.WinGP != null) {
				float rate = totalIncreaseRate / (float)config.WinGP.Length;
				foreach (tWinGP unit in config.WinGP) {
					if (unit == null) {
						continue;
					}
					
					nodes.InternalAdd(new Node(unit));
					totalProgressValue += rate;
					ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
				}
			}else {
				totalProgressValue += totalIncreaseRate;
				ProgressReporter.ProgressValue = (int)(totalStartValue + totalProgressValue);
			}
			
			// Loading is not an edit, so the loaded configuration starts as unchanged.
			this.Changed = false;
		}
		
		private NPXInformation _NPXInfo = null;
		/// <summary>
		/// NPX 情報。
		/// </summary>
		public NPXInformation NPXInfo { get { return this._NPXInfo; } }
		
		/// <summary>
		/// ルートの直下に含まれているアイテム。
		/// </summary>
		public ItemManager[] Items { get { return this.RootItem.Items; } }
		private Root _RootItem = null;
		/// <summary>
		/// ルートを返します。
		/// </summary>
		public Root RootItem {
			get {
				// The root is created on first access with a localized name and then reused.
				if (this._RootItem == null)
					this._RootItem = new Root(this,GetStringResource("Root") );
				return this._RootItem;
			}
		}
		
		private bool _Changed = false;
		/// <summary>
		/// タグ設定の変更を通知する。
		/// </summary>
		public bool Changed{
			get{
				return this._Changed;
			}
			set{
				this._Changed = value;
			}
		}
		
		/// <summary>
		/// Looks each category up by its name under the root. It throws if a category is missing or
		/// is some other item type, so a save fails rather than silently leaving a category out.
		/// </summary>
		public NodeCategory[] GetNodeCategoriesOrder() {
			System.Collections.ArrayList result = new System.Collections.ArrayList();
			
			foreach (NodeType type in NodeCategoriesOrder) {
				
				string categoryName =NodeCategory.GetCategoryName(type);
				ItemManager category = this.RootItem.GetNormalItem(categoryName);
				if (category == null) {
					throw new DalmeVikException(new Exception(string.Format(GetStringResource("NodeCategoryNotFound"),categoryName)));
				}
				NodeCategory nodeCategory = category as NodeCategory;
				if (nodeCategory==null) {
					throw new DalmeVikException(new Exception(string.Format(GetStringResource("NotNodeCategory"),categoryName)));
				}
				result.Add(nodeCategory);
			}
			return (NodeCategory[])result.ToArray(typeof(NodeCategory));
		}
		
		private static string GetBaseDirectory() {
			return AppDomain.CurrentDomain.BaseDirectory;
		}
		
		public static TagConfig Load(String fileName) {
			
			// Deserializes using the schema file under the application base directory, then builds
			// the item tree through the internal constructor.
			TagConfiguration unitTags = ConfigSerializer.Deserialize(typeof(TagConfiguration), fileName, GetBaseDirectory() +"\\"+XML_TAGCONGIG_SCHEMA) as TagConfiguration;

			return new TagConfig(unitTags);
		}
		
		private System.Xml.XmlDocument GetXmlDocument() {
			XmlDocument config = new XmlDocument();
			
			XmlElement root = config.CreateElement("TagConfiguration", XML_NS_TAGCONFIG);
			config.AppendChild(root);
			// Declares the xsi prefix explicitly, then writes schemaLocation in that namespace
			// with the tag-configuration namespace as its value.
			root.SetAttribute("xmlns:xsi",XML_NS_SCHEMA_INSTANCE);
			root.SetAttribute("schemaLocation",XML_NS_SCHEMA_INSTANCE,XML_NS_TAGCONFIG);
			
			XmlElement npxInfo = this.NPXInfo.GetXmlElement(config);
			root.AppendChild(npxInfo);
			
			NodeCategory[] nodeCategories = GetNodeCategoriesOrder();
			foreach (NodeCategory category in nodeCategories) {
				// Node elements are appended directly under the root element; the categories
				// themselves produce no XML element.
				var nodes = category.NormalItems;
				foreach (Node node in nodes) {
					root.AppendChild(node.GetXmlElement(config));
				}
			}
			return config;
		}
		
		private string GetStringResource(string resourceName) {
			return ConfigResourceManager.GetString(this.GetType(), resourceName);
		}
		
		public void Save(string fileName) {
			NPXInformation info= this.NPXInfo;
			// The NPX information is refreshed first so the emptiness check sees current data. An
			// empty set throws before any file is touched.
			info.Update();
			if (info.IsEmpty) {
				throw new EmptyNPXSaveExcepotion();
			}
			XmlDocument config = GetXmlDocument();
			// The XML is fully built before the existing file is backed up and overwritten, so a
			// failure while building leaves the file as it was. Changed is cleared only after
			// serialization returns.
			FileBackup.Backup(fileName);
			ConfigSerializer.Serialize(config,fileName);
			this.Changed = false;
		}
		
		public TagConfigurationError[]  Verify() {
			Root root = this.RootItem;
			// Spreads ProgressReporter.Rate evenly over all items. With Rate 100 and 400 items,
			// each verified item adds 0.25.
			ProgressReporter.IncreaseRate = (float)ProgressReporter.Rate/(float)root.AllItemCount;
			return root.VerifyAllItems();
		}
		
		public void Merge(TagConfig config) {
			// A null configuration is ignored. Otherwise each top-level item of the other
			// configuration is handed to Root.Merge in turn.
			if (config == null) return;
			Root root = this.RootItem;
			foreach (ItemManager item in config.RootItem.Items) {
				root.Merge(item);
			}
		}
		
		/// <summary>
		/// すべてのエラーを返す。
		/// </summary>
		/// <returns></returns>
		public TagConfigurationError[] GetErrors() {
			return this.RootItem.GetErrors(true);
		}
		
		/// <summary>
		/// ラッチ信号タグで指定されているスキャン周期で変更があった場合、
		/// 対応するラッチ対象タグのスキャン周期編集する。 
		/// </summary>
		/// <param name="chagedValues"></param>
		public void ChangesScanCycle(OpcConfiguration.ChangedScanCycleValueTable chagedValues) {
			this.RootItem.ChangesScanCycle(chagedValues,true);
		}

		
	}
	
	/// <summary>
	/// NPX情報が無い状態で、保存しようとした時に発生する。
	/// </summary>
	public class EmptyNPXSaveExcepotion:DalmeVikException
	{
		/// <summary>
		/// Carries the save-empty-NPX error code, so callers can tell this failure apart from other
		/// DalmeVikExceptions.
		/// </summary>
		public EmptyNPXSaveExcepotion():base(ConfigErrorCodes.TERRCODE_OPC_TOOL_SAVE_EMPTY_NPX) {
		}
	}
}
