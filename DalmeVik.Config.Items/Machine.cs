/*
 * Represents one device under a station in the tag configuration. It is built either from live
 * project data read through ProEasyAPI or from one of three deserialized device element types. The
 * live path resolves the protocol driver name and the symbol sheets through the parent Node's
 * name, so it depends on that parent being a Node. The XML path fills symbol sheets, tag groups
 * and tags in a fixed order through Initialize. Every child passes through the overridden
 * InternalAdd, which drops symbol tags, and Verify and CheckTagCapacity turn project lookups and
 * capacity exceptions into configuration errors.
 */
using System.Xml;
using DalmeVik.Config.ProEasy;
using DalmeVik.Config.Schemas.TagConfig;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DalmeVik.Config.Items
{
    public class Machine : ItemManager
    {
        #region Fields

        /// <summary>
        /// Set only by the live-data constructor. The XML constructors leave it null, which
        /// ProtocolName turns into an empty string.
        /// </summary>
        private string _ProtocolName;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Machine"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="machineInfo">The machine info.</param>
        /// <param name="readAllChildren">if set to <c>true</c> [read all children].</param>
        public Machine(Node node, NPX_MachineInformation machineInfo, bool readAllChildren)
            : base(node, machineInfo.MachineName)
        {
            // Node is read from ParentItem. If that is not a Node, the driver name is empty and
            // the API is not called.
            _ProtocolName = GetProtocolDriverName();
            if (readAllChildren)
            {
                // Both global and local sheets are read. The sheets built here carry no tags of
                // their own, because this constructor does not call their GetNPXItems.
                SymbolSheet[] childItems = ReadNpxSymbolSheets(NPX_SymbolSheetTypes.Global | NPX_SymbolSheetTypes.Local);
                AddRange(childItems);
            }
        }

        /// <summary>
        /// The name goes through TagConfigEnumInfo.ToString, as in the tGPDevice constructor, while
        /// tGP3000Device supplies its name directly.
        /// </summary>
        internal Machine(Node node, tProServerEXDevice device)
            : base(node, TagConfigEnumInfo.ToString(device.Name))
        {
            Enable = device.Enable;
            
            // Only the XML constructors call Initialize. The three of them differ only in the
            // element type and in how the name is converted.
            Initialize(device.SymbolSheet, device.TagGroup, device.AnalogTag, device.DigitalTag, device.StringTag);
        }

        internal Machine(Node node, tGP3000Device device)
            : base(node, device.Name)
        {
            Enable = device.Enable;
            
            Initialize(device.SymbolSheet, device.TagGroup, device.AnalogTag, device.DigitalTag, device.StringTag);
        }

        internal Machine(Node node, tGPDevice device)
            : base(node, TagConfigEnumInfo.ToString(device.Name))
        {
            Enable = device.Enable;

            Initialize(device.SymbolSheet, device.TagGroup, device.AnalogTag, device.DigitalTag, device.StringTag);
        }

        #endregion

        #region Property

        /// <summary>
        /// Gets the name of the procotol driver.
        /// </summary>
        /// <value>
        /// The name of the procotol driver.
        /// </value>
        private string ProtocolName
        {
            get
            {
                if (_ProtocolName == null)
                {
                    return string.Empty;
                }
                return _ProtocolName;
            }
        }



        /// <summary>
        /// 機器の説明
        /// </summary>
        public override string Description
        {
            // The description is the driver name, and assignments are discarded. A machine loaded
            // from XML therefore describes itself with an empty string.
            get { return ProtocolName; }
            set
            {
            }
        }

        /// <summary>
        /// 親ステーションへの参照
        /// </summary>
        public Node Node
        {
            get
            {
                // Null when the parent is not a Node. The members below check for this before they
                // use Node.Name.
                return ParentItem as Node;
            }
        }
             /// <summary>
        /// Gets the type of the item.
        /// </summary>
        /// <value>
        /// The type of the item.
        /// </value>
        public override ItemType ItemType
        {
            get { return ItemType.Machine; }
        }
        
        #endregion

        /// <summary>
        /// Initializes the specified t symbol sheets.
        /// </summary>
        /// <param name="tSymbolSheets">The t symbol sheets.</param>
        /// <param name="tLvl1TagGroups">The t LVL1 tag groups.</param>
        /// <param name="tAnalogTags">The t analog tags.</param>
        /// <param name="tDigitalTags">The t digital tags.</param>
        /// <param name="tStringTags">The t string tags.</param>
        private void Initialize(
            tSymbolSheet[] tSymbolSheets,
            tLevel1TagGroup[] tLvl1TagGroups,
            tAnalogTag[] tAnalogTags,
            tDigitalTag[] tDigitalTags,
            tStringTag[] tStringTags)
        {
            // Children are added in a fixed order: symbol sheets, tag groups, then analog, digital
            // and string tags. A null array or a null entry is skipped, so a device element with
            // no children gives an empty machine.
            if (tSymbolSheets != null)
            {
                foreach (tSymbolSheet xmlSymbolSheet in tSymbolSheets)
                {
                    if (xmlSymbolSheet == null) continue;

                    SymbolSheet symbolSheet = new SymbolSheet(this, xmlSymbolSheet);
                    InternalAdd(symbolSheet);
                }
            }
            if (tLvl1TagGroups != null)
            {
                foreach (tLevel1TagGroup xmlTagGroup in tLvl1TagGroups)
                {
                    if (xmlTagGroup == null) continue;

                    TagGroup tagGroup = new TagGroup(this, xmlTagGroup);
                    InternalAdd(tagGroup);
                }
            }
            if (tAnalogTags != null)
            {
                foreach (tAnalogTag xmlAnalogTag in tAnalogTags)
                {
                    if (xmlAnalogTag == null) continue;

                    Tag tag = new Tag(this, xmlAnalogTag);
                    InternalAdd(tag);
                }
            }
            if (tDigitalTags != null)
            {
                foreach (tDigitalTag xmlDigitalTag in tDigitalTags)
                {
                    if (xmlDigitalTag == null) continue;

                    Tag tag = new Tag(this, xmlDigitalTag);
                    InternalAdd(tag);
                }
            }
            if (tStringTags != null)
            {
                foreach (tStringTag xmlStringTag in tStringTags)
                {
                    if (xmlStringTag == null) continue;

                    Tag tag = new Tag(this, xmlStringTag);
                    InternalAdd(tag);
                }
            }
        }
        
        /// <summary>
        /// Converts to proserverstring.
        /// </summary>
        /// <returns></returns>
        public override string ToProServerString()
        {
            // For a machine named Dev1 with an empty driver name, this gives "Dev1 " with a
            // trailing space.
            return Name + " " + ProtocolName;
        }

        #region Private Method
        /// <summary>
        /// Gets the name of the protocol driver.
        /// </summary>
        /// <returns></returns>
        private string GetProtocolDriverName()
        {
            if (Node == null)
            {
                return string.Empty;
            }
            return ProEasyAPI.GetProtoclDriverInfo(Node.Name, Name).ProtoclDriverName;
        }

        private int GetSymbolSheetCount(NPX_SymbolSheetTypes sheetTypes)
        {
            if (Node == null)
            {
                return 0;
            }
            return ProEasyAPI.GetCountOfSymbolSheet(Node.Name, Name, sheetTypes);
        }

        private SymbolSheet[] ReadNpxSymbolSheets(NPX_SymbolSheetTypes sheetTypes)
        {
            ArrayList items = new ArrayList();
            if (Node != null)
            {
                // The count bounds the range requested from index 0. When it is zero or negative,
                // no info request is made and an empty array is returned.
                int count = GetSymbolSheetCount(sheetTypes);
                if (count > 0)
                {
                    NPX_SymbolSheetInformation[] infos = ProEasyAPI.GetSymbolSheetInfos(Node.Name, Name, sheetTypes, 0, count);
                    for (int index = 0; index < infos.Length; ++index)
                    {
                        SymbolSheet sheet = new SymbolSheet(this, infos[index]);
                        items.Add(sheet);
                    }
                }
            }
            // The result is never null; with no Node parent it is an empty array.
            return (SymbolSheet[])items.ToArray(typeof(SymbolSheet));
        }
        #endregion
        #region Method
        /// <summary>
        /// Gets the NPX items.
        /// </summary>
        /// <param name="readAllChildren">if set to <c>true</c> [read all children].</param>
        /// <returns></returns>
        public override ItemManager[] GetNPXItems(bool readAllChildren)
        {
            // The sheets are returned to the caller and are not added to this machine. With
            // readAllChildren, each sheet is first filled with its own NPX items through AddRange.
            SymbolSheet[] sheets = ReadNpxSymbolSheets(NPX_SymbolSheetTypes.Global | NPX_SymbolSheetTypes.Local);
            if (readAllChildren && sheets != null)
            {
                foreach (SymbolSheet sheet in sheets)
                {
                    if (sheet == null) continue;

                    ItemManager[] childItems = sheet.GetNPXItems(true);
                    sheet.AddRange(childItems);
                }
            }
            return sheets;
        }

        /// <summary>
        /// Intervals the add.
        /// </summary>
        /// <param name="newItem">The new item.</param>
        internal override void InternalAdd(ItemManager newItem)
        {
            // Symbol tags are dropped silently. AddRange routes through this method too, so symbol
            // tags are not kept by either path.
            if (newItem.IsSymbolTag)
            {
                return;
            }
            base.InternalAdd(newItem);
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="items">The items.</param>
        public override void AddRange(ItemManager[] items)
        {
            // A null array is ignored, and each item passes the symbol-tag filter in InternalAdd.
            if (items == null) return;

            foreach (ItemManager item in items)
            {
                InternalAdd(item);
            }
        }

        /// <summary>
        /// Gets the full name.
        /// </summary>
        /// <returns></returns>
        public string GetFullName()
        {
            if (Node == null)
            {
                return Name;
            }
            // Gives the station-qualified name that SymbolSheet.Verify passes to TagUtility.
            // Without a Node parent, only the machine name is returned.
            return Node.Name + ITEM_SEPARATOR + Name;
        }

        /// <summary>
        /// Toes the internal XML element.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <returns></returns>
        protected override XmlElement ToInternalXmlElement(XmlDocument config)
        {
            // Only the Device element with its Name and Enable attributes is built here; child
            // items are not written by this method.
            XmlElement element = config.CreateElement(null, "Device", TagConfig.XML_NS_TAGCONFIG);
            element.SetAttribute("Name", Name);
            element.SetAttribute("Enable", XmlConvert.ToString(Enable));

            return element;
        }

        /// <summary>
        /// Verifies this instance.
        /// </summary>
        /// <returns></returns>
        public override TagConfigurationError Verify()
        {
            TagConfigurationError error = null;

            Node node = Node;
            if (node == null)
            {
                error = new NodeNotFoundError(this);
            }
            else
            {
                // The call is made only for the exceptions it can raise, and its result is unused.
                // Other exception types propagate to the caller, and a null return means the
                // device was found.
                try
                {
                    ProEasyAPI.GetMachineInfoFromMachineName(node.Name, Name);
                }
                catch (NodeNotFoundException)
                {
                    error = new NodeNotFoundError(this);    
                }
                catch (MachineNotFoundException)
                {
                    error = new MachineNotFoundError(this);
                }
            }

            return error;
        }

        protected override TagConfigurationError AfterVerify()
        {
            return CheckTagCapacity();
        }

        internal TagConfigurationError CheckTagCapacity()
        {

            try
            {
                // Each check runs only when the item has no error yet or already has an error of
                // the same kind. An unrelated error such as MachineNotFoundError skips both checks
                // and returns null. If the size check throws, the count check is not reached and
                // CacheSizeError is returned.
                if (Error == null || Error is CacheSizeError)
                {
                    CheckTagsSize();
                }
                if (Error == null || Error is CacheRecordCountError)
                {
                    CheckTagsCount();
                }
            }
            catch (TagsSizeException)
            {
                return new CacheSizeError(this);
            }
            catch (TagsCountException)
            {
                return new CacheRecordCountError(this);
            }
            return null;
        }
        #endregion
    }
}
