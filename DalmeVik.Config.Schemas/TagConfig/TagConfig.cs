using System.Xml.Serialization;

namespace DalmeVik.Config.Schemas.TagConfig {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    [XmlInclude(typeof(tAnalogSymbolTag))]
    public partial class tAnalogTag : tTagBase {
        private double lowEUField;
        
        private double highEUField;
        
        private ushort decimalPointField;
        
        private string engineeringUnitField;
        
        private float deadBandField;
        
        private eSignalCondition signalConditionField;
        
        private double lowInstrumentRangeField;
        
        private double highInstrumentRangeField;
        
        private eAnalogSimulation simulationField;
        
        private string deviceAddressField;
        
        private eAnalogDataType dataTypeField;
        
        private ushort dataCountField;
        
        private ushort scanCycleField;
        
        [XmlAttribute]
        public double LowEU {
            get {
                return this.lowEUField;
            }
            set {
                this.lowEUField = value;
            }
        }
        
        [XmlAttribute]
        public double HighEU {
            get {
                return this.highEUField;
            }
            set {
                this.highEUField = value;
            }
        }
        
        [XmlAttribute]
        public ushort DecimalPoint {
            get {
                return this.decimalPointField;
            }
            set {
                this.decimalPointField = value;
            }
        }
        
        [XmlAttribute]
        public string EngineeringUnit {
            get {
                return this.engineeringUnitField;
            }
            set {
                this.engineeringUnitField = value;
            }
        }
        
        [XmlAttribute]
        public float DeadBand {
            get {
                return this.deadBandField;
            }
            set {
                this.deadBandField = value;
            }
        }
        
        [XmlAttribute]
        public eSignalCondition SignalCondition {
            get {
                return this.signalConditionField;
            }
            set {
                this.signalConditionField = value;
            }
        }
        
        [XmlAttribute]
        public double LowInstrumentRange {
            get {
                return this.lowInstrumentRangeField;
            }
            set {
                this.lowInstrumentRangeField = value;
            }
        }
        
        [XmlAttribute]
        public double HighInstrumentRange {
            get {
                return this.highInstrumentRangeField;
            }
            set {
                this.highInstrumentRangeField = value;
            }
        }
        
        [XmlAttribute]
        public eAnalogSimulation Simulation {
            get {
                return this.simulationField;
            }
            set {
                this.simulationField = value;
            }
        }
        
        [XmlAttribute]
        public string DeviceAddress {
            get {
                return this.deviceAddressField;
            }
            set {
                this.deviceAddressField = value;
            }
        }
        
        [XmlAttribute]
        public eAnalogDataType DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        [XmlAttribute]
        public ushort DataCount {
            get {
                return this.dataCountField;
            }
            set {
                this.dataCountField = value;
            }
        }
        
        [XmlAttribute]
        public ushort ScanCycle {
            get {
                return this.scanCycleField;
            }
            set {
                this.scanCycleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tAnalogTag))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tAnalogSymbolTag))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tStringTag))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tStringSymbolTag))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tDigitalTag))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tDigitalSymbolTag))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public abstract partial class tTagBase {
        
        private string nameField;
        
        private string descriptionField;
        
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
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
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
    [XmlInclude(typeof(tStringSymbolTag))]
    public partial class tStringTag : tTagBase {
        
        private bool nullTerminationField;
        
        private eStringSimulation simulationField;
        
        private string deviceAddressField;
        
        private eStringDataType dataTypeField;
        
        private ushort dataCountField;
        
        private ushort scanCycleField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool NullTermination {
            get {
                return this.nullTerminationField;
            }
            set {
                this.nullTerminationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eStringSimulation Simulation {
            get {
                return this.simulationField;
            }
            set {
                this.simulationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeviceAddress {
            get {
                return this.deviceAddressField;
            }
            set {
                this.deviceAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eStringDataType DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort DataCount {
            get {
                return this.dataCountField;
            }
            set {
                this.dataCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort ScanCycle {
            get {
                return this.scanCycleField;
            }
            set {
                this.scanCycleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    [XmlInclude(typeof(tDigitalSymbolTag))]
    public partial class tDigitalTag : tTagBase {
        
        private string openLabelField;
        
        private string closeLabelField;
        
        private eInverse inverseField;
        
        private eDigitalSimulation simulationField;
        
        private string deviceAddressField;
        
        private eDigitalDataType dataTypeField;
        
        private ushort dataCountField;
        
        private ushort scanCycleField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OpenLabel {
            get {
                return this.openLabelField;
            }
            set {
                this.openLabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CloseLabel {
            get {
                return this.closeLabelField;
            }
            set {
                this.closeLabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eInverse Inverse {
            get {
                return this.inverseField;
            }
            set {
                this.inverseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eDigitalSimulation Simulation {
            get {
                return this.simulationField;
            }
            set {
                this.simulationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeviceAddress {
            get {
                return this.deviceAddressField;
            }
            set {
                this.deviceAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eDigitalDataType DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort DataCount {
            get {
                return this.dataCountField;
            }
            set {
                this.dataCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort ScanCycle {
            get {
                return this.scanCycleField;
            }
            set {
                this.scanCycleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    [XmlInclude(typeof(tLevel1SymbolTagGroup))]
    [XmlInclude(typeof(tLevel2SymbolTagGroup))]
    public abstract partial class tSymbolGroupBase : tGroupBase {
        
        private string symbolNameField;
        
        private string descriptionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SymbolName {
            get {
                return this.symbolNameField;
            }
            set {
                this.symbolNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    [XmlInclude(typeof(tSymbolGroupBase))]
    [XmlInclude(typeof(tLevel1TagGroup))]
    [XmlInclude(typeof(tLevel2TagGroup))]
    [XmlInclude(typeof(tLevel1SymbolTagGroup))]
    [XmlInclude(typeof(tLevel2SymbolTagGroup))]
    public abstract partial class tGroupBase {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tLevel2TagGroup : tGroupBase {
        private tAnalogTag[] analogTagField;

        private tDigitalTag[] digitalTagField;

        private tStringTag[] stringTagField;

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tLevel1TagGroup : tGroupBase {
        private tLevel2TagGroup[] tagGroupField;

        private tAnalogTag[] analogTagField;

        private tDigitalTag[] digitalTagField;

        private tStringTag[] stringTagField;

        [System.Xml.Serialization.XmlElementAttribute("TagGroup")]
        public tLevel2TagGroup[] TagGroup {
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
    }
}
