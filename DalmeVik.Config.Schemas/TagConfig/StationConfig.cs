using System.Xml.Serialization;

namespace DalmeVik.Config.Schemas.TagConfig {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://Peltetro/DalmeVik/2006/TagConfig")]
    [XmlInclude(typeof(tGP4000Series))]
    [XmlInclude(typeof(tST6000Series))]
    [XmlInclude(typeof(tSP5000Series))]
    [XmlInclude(typeof(tWinGP))]
    [XmlInclude(typeof(tGP3000Series))]
    [XmlInclude(typeof(tProServerEX))]
    [XmlInclude(typeof(tGPSeries))]
    public abstract partial class tStationBase {

        private string nameField;

        private bool enableField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://Peltetro/DalmeVik/2006/TagConfig")]
    [XmlInclude(typeof(tGP3000Device))]
    [XmlInclude(typeof(tProServerEXDevice))]
    [XmlInclude(typeof(tGPDevice))]
    public abstract partial class tDeviceBase {

        private tLevel1TagGroup[] tagGroupField;

        private tAnalogTag[] analogTagField;

        private tDigitalTag[] digitalTagField;

        private tStringTag[] stringTagField;

        private tSymbolSheet[] symbolSheetField;

        private bool enableField;

        [System.Xml.Serialization.XmlElementAttribute("TagGroup")]
        public tLevel1TagGroup[] TagGroup {
            get {
                return this.tagGroupField;
            }
            set {
                this.tagGroupField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AnalogTag")]
        public tAnalogTag[] AnalogTag {
            get {
                return this.analogTagField;
            }
            set {
                this.analogTagField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DigitalTag")]
        public tDigitalTag[] DigitalTag {
            get {
                return this.digitalTagField;
            }
            set {
                this.digitalTagField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("StringTag")]
        public tStringTag[] StringTag {
            get {
                return this.stringTagField;
            }
            set {
                this.stringTagField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("SymbolSheet")]
        public tSymbolSheet[] SymbolSheet {
            get {
                return this.symbolSheetField;
            }
            set {
                this.symbolSheetField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
    }
}

namespace DalmeVik.Config.Schemas.TagConfig {
    public class TagConfigEnumInfo {
        private static TagConfigEnumInfo _Instance = null;
        private SchemaEnumInfo _EnumInfo = null;

        private TagConfigEnumInfo() {
            System.Collections.ArrayList targetArray = new System.Collections.ArrayList();
            targetArray.Add(typeof(eAnalogDataType));
            targetArray.Add(typeof(eAnalogSimulation));
            targetArray.Add(typeof(eDigitalDataType));
            targetArray.Add(typeof(eDigitalSimulation));
            targetArray.Add(typeof(eGPLocalDevice));
            targetArray.Add(typeof(eInverse));
            targetArray.Add(typeof(eProServerEXLocalDevice));
            targetArray.Add(typeof(eSignalCondition));
            targetArray.Add(typeof(eStringDataType));
            targetArray.Add(typeof(eStringSimulation));
            this._EnumInfo = new SchemaEnumInfo(((System.Type[])(targetArray.ToArray(typeof(System.Type)))));
        }

        private static TagConfigEnumInfo Instance {
            get {
                TagConfigEnumInfo.Create();
                return TagConfigEnumInfo._Instance;
            }
        }

        private SchemaEnumInfo SchemaEnumInfo {
            get {
                return this._EnumInfo;
            }
        }

        public static void Create() {
            if ((TagConfigEnumInfo._Instance == null)) {
                TagConfigEnumInfo._Instance = new TagConfigEnumInfo();
            }
        }

        public static string ToString(System.Enum enumeration) {
            return TagConfigEnumInfo.Instance.SchemaEnumInfo.GetEnumNameInfo(enumeration.GetType())[enumeration];
        }
    }
}
