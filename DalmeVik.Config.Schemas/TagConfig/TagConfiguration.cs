namespace DalmeVik.Config.Schemas.TagConfig {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig", IsNullable=false)]
    public partial class TagConfiguration {
        private tNPXInformation nPXInformationField;
        
        private tProServerEX[] proServerEXField;
        
        private tST6000Series[] sT6000SeriesField;
        
        private tSP5000Series[] sP5000SeriesField;
        
        private tGP4000Series[] gP4000SeriesField;
        
        private tGP3000Series[] gP3000SeriesField;
        
        private tGPSeries[] gPSeriesField;
        
        private tWinGP[] winGPField;
        
        public tNPXInformation NPXInformation {
            get {
                return this.nPXInformationField;
            }
            set {
                this.nPXInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ProServerEX")]
        public tProServerEX[] ProServerEX {
            get {
                return this.proServerEXField;
            }
            set {
                this.proServerEXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ST6000Series")]
        public tST6000Series[] ST6000Series {
            get {
                return this.sT6000SeriesField;
            }
            set {
                this.sT6000SeriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SP5000Series")]
        public tSP5000Series[] SP5000Series {
            get {
                return this.sP5000SeriesField;
            }
            set {
                this.sP5000SeriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GP4000Series")]
        public tGP4000Series[] GP4000Series {
            get {
                return this.gP4000SeriesField;
            }
            set {
                this.gP4000SeriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GP3000Series")]
        public tGP3000Series[] GP3000Series {
            get {
                return this.gP3000SeriesField;
            }
            set {
                this.gP3000SeriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GPSeries")]
        public tGPSeries[] GPSeries {
            get {
                return this.gPSeriesField;
            }
            set {
                this.gPSeriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("WinGP")]
        public tWinGP[] WinGP {
            get {
                return this.winGPField;
            }
            set {
                this.winGPField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tNPXInformation {
        private string baseFileNameField;
        
        private uint builedNumberField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BaseFileName {
            get {
                return this.baseFileNameField;
            }
            set {
                this.baseFileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint BuiledNumber {
            get {
                return this.builedNumberField;
            }
            set {
                this.builedNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tProServerEX : tStationBase {
        private tProServerEXDevice deviceField;
        
        [System.Xml.Serialization.XmlElementAttribute("Device")]
        public tProServerEXDevice Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tGPSeries : tStationBase {
        private tGPDevice deviceField;
        
        [System.Xml.Serialization.XmlElementAttribute("Device")]
        public tGPDevice Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tGP3000Series : tStationBase {
        private tGP3000Device[] deviceField;
        
        [System.Xml.Serialization.XmlElementAttribute("Device")]
        public tGP3000Device[] Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tST6000Series : tStationBase {
        private tGP3000Device[] deviceField;
        
        [System.Xml.Serialization.XmlElementAttribute("Device")]
        public tGP3000Device[] Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tGP4000Series : tStationBase {
        private tGP3000Device[] deviceField;
        
        [System.Xml.Serialization.XmlElementAttribute("Device")]
        public tGP3000Device[] Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tSP5000Series : tStationBase {
        private tGP3000Device[] deviceField;
        
        [System.Xml.Serialization.XmlElementAttribute("Device")]
        public tGP3000Device[] Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tWinGP : tStationBase {
        private tGP3000Device[] deviceField;
        
        [System.Xml.Serialization.XmlElementAttribute("Device")]
        public tGP3000Device[] Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tGP3000Device : tDeviceBase {
        private string nameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tProServerEXDevice : tDeviceBase {
        private eProServerEXLocalDevice nameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eProServerEXLocalDevice Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tGPDevice : tDeviceBase {
        private eGPLocalDevice nameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eGPLocalDevice Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tSymbolSheet {
        private tLevel1SymbolTagGroup[] tagGroupField;
        
        private tAnalogSymbolTag[] analogTagField;
        
        private tDigitalSymbolTag[] digitalTagField;
        
        private tStringSymbolTag[] stringTagField;
        
        private string nameField;
        
        private bool enableField;
        
        [System.Xml.Serialization.XmlElementAttribute("TagGroup")]
        public tLevel1SymbolTagGroup[] TagGroup {
            get {
                return this.tagGroupField;
            }
            set {
                this.tagGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AnalogTag")]
        public tAnalogSymbolTag[] AnalogTag {
            get {
                return this.analogTagField;
            }
            set {
                this.analogTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DigitalTag")]
        public tDigitalSymbolTag[] DigitalTag {
            get {
                return this.digitalTagField;
            }
            set {
                this.digitalTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("StringTag")]
        public tStringSymbolTag[] StringTag {
            get {
                return this.stringTagField;
            }
            set {
                this.stringTagField = value;
            }
        }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tLevel1SymbolTagGroup : tSymbolGroupBase {
        private tLevel2SymbolTagGroup[] tagGroupField;
        
        private tAnalogSymbolTag[] analogTagField;
        
        private tDigitalSymbolTag[] digitalTagField;
        
        private tStringSymbolTag[] stringTagField;
        
        [System.Xml.Serialization.XmlElementAttribute("TagGroup")]
        public tLevel2SymbolTagGroup[] TagGroup {
            get {
                return this.tagGroupField;
            }
            set {
                this.tagGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AnalogTag")]
        public tAnalogSymbolTag[] AnalogTag {
            get {
                return this.analogTagField;
            }
            set {
                this.analogTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DigitalTag")]
        public tDigitalSymbolTag[] DigitalTag {
            get {
                return this.digitalTagField;
            }
            set {
                this.digitalTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("StringTag")]
        public tStringSymbolTag[] StringTag {
            get {
                return this.stringTagField;
            }
            set {
                this.stringTagField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tLevel2SymbolTagGroup : tSymbolGroupBase {
        private tAnalogSymbolTag[] analogTagField;
        
        private tDigitalSymbolTag[] digitalTagField;
        
        private tStringSymbolTag[] stringTagField;
        
        [System.Xml.Serialization.XmlElementAttribute("AnalogTag")]
        public tAnalogSymbolTag[] AnalogTag {
            get {
                return this.analogTagField;
            }
            set {
                this.analogTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DigitalTag")]
        public tDigitalSymbolTag[] DigitalTag {
            get {
                return this.digitalTagField;
            }
            set {
                this.digitalTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("StringTag")]
        public tStringSymbolTag[] StringTag {
            get {
                return this.stringTagField;
            }
            set {
                this.stringTagField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tAnalogSymbolTag : tAnalogTag {
        private string symbolNameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SymbolName {
            get {
                return this.symbolNameField;
            }
            set {
                this.symbolNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tDigitalSymbolTag : tDigitalTag {
        private string symbolNameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SymbolName {
            get {
                return this.symbolNameField;
            }
            set {
                this.symbolNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tStringSymbolTag : tStringTag {
        private string symbolNameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SymbolName {
            get {
                return this.symbolNameField;
            }
            set {
                this.symbolNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eAnalogDataType {
        SIGNEDWORD,
        
        UNSIGNEDWORD,
        
        HEXWORD,
        
        BCDWORD,
        
        SIGNEDDWORD,
        
        UNSIGNEDDWORD,
        
        HEXDWORD,
        
        BCDDWORD,
        
        FLOAT,
        
        DOUBLE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eDigitalDataType {
        BIT,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eStringDataType {
        STRING,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eSignalCondition {
        NONE,
        
        [System.Xml.Serialization.XmlEnumAttribute("8Bit Binary")]
        BINARY8BIT,
        
        [System.Xml.Serialization.XmlEnumAttribute("12Bit Binary")]
        BINARY12BIT,
        
        [System.Xml.Serialization.XmlEnumAttribute("13Bit Binary")]
        BINARY13BIT,
        
        [System.Xml.Serialization.XmlEnumAttribute("15Bit Binary")]
        BINARY15BIT,
        
        LINEAR,
        
        SQRT,
        
        [System.Xml.Serialization.XmlEnumAttribute("3BCD")]
        BCD3,
        
        [System.Xml.Serialization.XmlEnumAttribute("4BCD")]
        BCD4,
        
        BCD,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eInverse {
        FALSE,
        
        TRUE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eAnalogSimulation {
        NONE,
        
        INCREMENT,
        
        RANDOM,
        
        SIN,
        
        COS,
        
        CSV,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eDigitalSimulation {
        NONE,
        
        CSV,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eStringSimulation {
        NONE,
        
        CSV,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eGPLocalDevice {
        LOCAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eProServerEXLocalDevice {
        LOCAL,
    }
}
