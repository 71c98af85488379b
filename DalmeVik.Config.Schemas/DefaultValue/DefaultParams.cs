namespace DalmeVik.Config.Schemas.DefaultValue {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tDigitalParam {
        private string openLabelField;
        
        private string closeLabelField;
        
        private eInverse inverseField;
        
        private eDigitalSimulation simulationField;
        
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
    public partial class tStringParam {
        private bool nullTerminationField;
        
        private eStringSimulation simulationField;
        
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
}
