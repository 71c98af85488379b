/*
 * Represents a symbol sheet under a machine. It is built either from live sheet information, which
 * gives an empty sheet, or from a deserialized sheet element holding symbol tag groups and symbol
 * tags. As an ISymbol, its symbol name is its item name. Only ISymbol items are admitted as
 * children, live children come from TagUtility, and Verify and ExistsNPX ask TagUtility whether
 * the sheet still exists in the project.
 */
using DalmeVik.Config.ProEasy;
using DalmeVik.Config.Schemas.TagConfig;
using System.Xml;

namespace DalmeVik.Config.Items
{
    public class SymbolSheet : ItemManager,ISymbol
    {
        #region Constructor
        /// <summary>
        /// No children are read here; they come later from GetNPXItems when a caller requests them.
        /// </summary>
        public SymbolSheet(Machine machine, NPX_SymbolSheetInformation sheetInfo)
            : base(machine, sheetInfo.SymbolSheetName)
        {
            
        }

        internal SymbolSheet(Machine machine, tSymbolSheet tSymbolSheet)
            : base(machine, tSymbolSheet.Name)
        {
            Enable = tSymbolSheet.Enable;
            // Groups are added before analog, digital and string tags. Null arrays and null
            // entries are skipped.
            if (tSymbolSheet.TagGroup != null)
            {
                foreach (tLevel1SymbolTagGroup xmlTagGroup in tSymbolSheet.TagGroup)
                {
                    if (xmlTagGroup == null) continue;

                    SymbolTagGroup tagGroup = new SymbolTagGroup(this, xmlTagGroup);
                    InternalAdd(tagGroup);
                }
            }
            if (tSymbolSheet.AnalogTag != null)
            {
                foreach (tAnalogSymbolTag xmlTag in tSymbolSheet.AnalogTag)
                {
                    if (xmlTag == null) continue;

                    SymbolTag tag = new SymbolTag(this, xmlTag);
                    InternalAdd(tag);
                }
            }
            if (tSymbolSheet.DigitalTag != null)
            {
                foreach (tDigitalSymbolTag xmlTag in tSymbolSheet.DigitalTag)
                {
                    if (xmlTag == null) continue;

                    SymbolTag tag = new SymbolTag(this, xmlTag);
                    InternalAdd(tag);
                }
            }
            if (tSymbolSheet.StringTag != null)
            {
                foreach (tStringSymbolTag xmlTag in tSymbolSheet.StringTag)
                {
                    if (xmlTag == null) continue;

                    SymbolTag tag = new SymbolTag(this, xmlTag);
                    InternalAdd(tag);
                }
            }
        }

        #endregion


        #region Property
        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        /// <value>
        /// The type of the item.
        /// </value>
        public override ItemType ItemType
        {
            get { return ItemType.SymbolSheet; }
        }
        #endregion
        
        /// <summary>
        /// Intervals the add.
        /// </summary>
        /// <param name="newItem">The new item.</param>
        internal override void InternalAdd(ItemManager newItem)
        {
            // Anything that does not implement ISymbol is dropped silently. The symbol groups and
            // tags built by the constructor are kept only if their types implement it.
            if (!(newItem is ISymbol))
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
            // A null array is ignored, and each item goes through the ISymbol filter.
            if (items == null) return;

            foreach (ItemManager item in items)
            {
                InternalAdd(item);
            }
        }

        /// <summary>
        /// Toes the internal XML element.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <returns></returns>
        protected override XmlElement ToInternalXmlElement(XmlDocument config)
        {
            // Only Name and Enable are written; child items are not part of this element.
            XmlElement element = config.CreateElement(null, "SymbolSheet", TagConfig.XML_NS_TAGCONFIG);
            element.SetAttribute("Name", Name);
            element.SetAttribute("Enable", XmlConvert.ToString(Enable));

            return element;
        }

        #region Method
        /// <summary>
        /// NpXデータのみを対象にアイテムを取得する
        /// </summary>
        /// <param name="readAllChildren">trueの場合、すべてのサブノードを取得する</param>
        /// <returns>
        /// NpXデータ
        /// </returns>
        public override ItemManager[] GetNPXItems(bool readAllChildren)
        {
            // Returns TagUtility's result without adding it to this sheet. Machine.GetNPXItems
            // adds it through AddRange.
            return TagUtility.ReadNpxSymbols(this, readAllChildren);
        }

        /// <summary>
        /// Verifies this instance.
        /// </summary>
        /// <returns></returns>
        public override TagConfigurationError Verify()
        {
            TagConfigurationError error = null;

            // When GetMachine returns null, MachineNotFoundError is set without calling
            // TagUtility.
            Machine machine = GetMachine();
            if (machine == null)
            {
                error = new MachineNotFoundError(this);
            }
            else
            {
                try
                {
                    // Only the exceptions matter here: each lookup failure maps to the matching
                    // error, and other exceptions propagate. A null return means the sheet was
                    // found.
                    TagUtility.GetSymbolCount(machine.GetFullName(), Name);
                }
                catch (NodeNotFoundException)
                {
                    error = new NodeNotFoundError(this);
                }
                catch (MachineNotFoundException)
                {
                    error = new MachineNotFoundError(this);
                }
                catch (InvalidSymbolOrDeviceException)
                {
                    error = new SymbolSheetNotFoundError(this);
                }
            }

            return error;
        }

        /// <summary>
        /// Existses the NPX.
        /// </summary>
        /// <param name="nodeMachineName">Name of the node machine.</param>
        /// <param name="symbolSheetName">Name of the symbol sheet.</param>
        /// <returns></returns>
        public static bool ExistsNPX(string nodeMachineName, string symbolSheetName)
		{
			// Any exception counts as absence. A name that resolves to something other than a
			// symbol sheet also returns false.
			try
			{
				NPX_SymbolInformationEX info = TagUtility.GetSymbolInformation(nodeMachineName, symbolSheetName);
				if (info.AppKind == ProEasyDataType.SymbolSheet)
				{
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
        #endregion


        public string SymbolName
        {
            get { return Name; }
            set { Name = value; }
        }

        public string FullSymbolName
        {
            // Always equal to SymbolName, with no machine or station prefix.
            get { return SymbolName; }
        }
    }
}
