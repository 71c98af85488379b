namespace DalmeVik.Config.Schemas.ValidValues {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig", IsNullable=false)]
    public partial class ValidValues {
        private tValidClass[] validClassField;
        
        [System.Xml.Serialization.XmlElementAttribute("ValidClass")]
        public tValidClass[] ValidClass {
            get {
                return this.validClassField;
            }
            set {
                this.validClassField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tValidClass {
        private tValidValues defaultField;
        
        private tTargetParameter[] swapField;
        
        private string nameField;
        
        public tValidValues Default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Swap")]
        public tTargetParameter[] Swap {
            get {
                return this.swapField;
            }
            set {
                this.swapField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tValidValues {
        private tEnumType[] enumField;
        
        private tNumericType[] numericField;
        
        private tFixedDecimalPointType[] fixedDecimalPointField;
        
        private tRangeLowType[] rangeLowField;
        
        private tRangeHighType[] rangeHighField;
        
        private tBoolType[] boolField;
        
        private tStringType[] stringField;
        
        private tRefScanCycle[] refScanCycleField;
        
        [System.Xml.Serialization.XmlElementAttribute("Enum")]
        public tEnumType[] Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Numeric")]
        public tNumericType[] Numeric {
            get {
                return this.numericField;
            }
            set {
                this.numericField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FixedDecimalPoint")]
        public tFixedDecimalPointType[] FixedDecimalPoint {
            get {
                return this.fixedDecimalPointField;
            }
            set {
                this.fixedDecimalPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RangeLow")]
        public tRangeLowType[] RangeLow {
            get {
                return this.rangeLowField;
            }
            set {
                this.rangeLowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RangeHigh")]
        public tRangeHighType[] RangeHigh {
            get {
                return this.rangeHighField;
            }
            set {
                this.rangeHighField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Bool")]
        public tBoolType[] Bool {
            get {
                return this.boolField;
            }
            set {
                this.boolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("String")]
        public tStringType[] String {
            get {
                return this.stringField;
            }
            set {
                this.stringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RefScanCycle")]
        public tRefScanCycle[] RefScanCycle {
            get {
                return this.refScanCycleField;
            }
            set {
                this.refScanCycleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tTargetParameter {
        private tCondition[] conditionField;
        
        private string nameField;
        
        private string relationParamNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("Condition")]
        public tCondition[] Condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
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
        public string RelationParamName {
            get {
                return this.relationParamNameField;
            }
            set {
                this.relationParamNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tCondition {
        private tEnumType enumField;
        
        private tNumericType numericField;
        
        private tFixedDecimalPointType fixedDecimalPointField;
        
        private tRangeLowType rangeLowField;
        
        private tRangeHighType rangeHighField;
        
        private tBoolType boolField;
        
        private tStringType stringField;
        
        private string valueField;
        
        public tEnumType Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }
        
        public tNumericType Numeric {
            get {
                return this.numericField;
            }
            set {
                this.numericField = value;
            }
        }
        
        public tFixedDecimalPointType FixedDecimalPoint {
            get {
                return this.fixedDecimalPointField;
            }
            set {
                this.fixedDecimalPointField = value;
            }
        }
        
        public tRangeLowType RangeLow {
            get {
                return this.rangeLowField;
            }
            set {
                this.rangeLowField = value;
            }
        }
        
        public tRangeHighType RangeHigh {
            get {
                return this.rangeHighField;
            }
            set {
                this.rangeHighField = value;
            }
        }
        
        public tBoolType Bool {
            get {
                return this.boolField;
            }
            set {
                this.boolField = value;
            }
        }
        
        public tStringType String {
            get {
                return this.stringField;
            }
            set {
                this.stringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public abstract partial class tValidValueBase {
        private string nameField;
        
        private int dispOrderField;
        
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
        public int DispOrder {
            get {
                return this.dispOrderField;
            }
            set {
                this.dispOrderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tEnumType : tValidValueBase {
        private tEnumItem[] itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public tEnumItem[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tEnumItem {
        private string nameField;
        
        private int valueField;
        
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
        public int Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tNumericType : tValidValueBase {
        private eType typeField;
        
        private double minValueField;
        
        private double maxValueField;
        
        private bool minExclusiveField;
        
        private bool minExclusiveFieldSpecified;
        
        private bool maxExclusiveField;
        
        private bool maxExclusiveFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool MinExclusive {
            get {
                return this.minExclusiveField;
            }
            set {
                this.minExclusiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinExclusiveSpecified {
            get {
                return this.minExclusiveFieldSpecified;
            }
            set {
                this.minExclusiveFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool MaxExclusive {
            get {
                return this.maxExclusiveField;
            }
            set {
                this.maxExclusiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxExclusiveSpecified {
            get {
                return this.maxExclusiveFieldSpecified;
            }
            set {
                this.maxExclusiveFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tFixedDecimalPointType : tNumericType {
        private int decimalDigitsField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DecimalDigits {
            get {
                return this.decimalDigitsField;
            }
            set {
                this.decimalDigitsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tRangeLowType : tValidValueBase {
        private eType typeField;
        
        private double minValueField;
        
        private string maxValueItemField;
        
        private bool minExclusiveField;
        
        private bool minExclusiveFieldSpecified;
        
        private bool maxExclusiveField;
        
        private bool maxExclusiveFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaxValueItem {
            get {
                return this.maxValueItemField;
            }
            set {
                this.maxValueItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool MinExclusive {
            get {
                return this.minExclusiveField;
            }
            set {
                this.minExclusiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinExclusiveSpecified {
            get {
                return this.minExclusiveFieldSpecified;
            }
            set {
                this.minExclusiveFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool MaxExclusive {
            get {
                return this.maxExclusiveField;
            }
            set {
                this.maxExclusiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxExclusiveSpecified {
            get {
                return this.maxExclusiveFieldSpecified;
            }
            set {
                this.maxExclusiveFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tRangeHighType : tValidValueBase {
        private eType typeField;
        
        private string minValueItemField;
        
        private double maxValueField;
        
        private bool minExclusiveField;
        
        private bool minExclusiveFieldSpecified;
        
        private bool maxExclusiveField;
        
        private bool maxExclusiveFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MinValueItem {
            get {
                return this.minValueItemField;
            }
            set {
                this.minValueItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool MinExclusive {
            get {
                return this.minExclusiveField;
            }
            set {
                this.minExclusiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinExclusiveSpecified {
            get {
                return this.minExclusiveFieldSpecified;
            }
            set {
                this.minExclusiveFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool MaxExclusive {
            get {
                return this.maxExclusiveField;
            }
            set {
                this.maxExclusiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxExclusiveSpecified {
            get {
                return this.maxExclusiveFieldSpecified;
            }
            set {
                this.maxExclusiveFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tBoolType : tValidValueBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tStringType : tValidValueBase {
        private long minValueField;
        
        private long maxValueField;
        
        private string invalidCharsField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InvalidChars {
            get {
                return this.invalidCharsField;
            }
            set {
                this.invalidCharsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public partial class tRefScanCycle : tValidValueBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Peltetro/DalmeVik/2006/TagConfig")]
    public enum eType {
        [System.Xml.Serialization.XmlEnumAttribute("System.Int16")]
        Int16,
        
        [System.Xml.Serialization.XmlEnumAttribute("System.UInt16")]
        UInt16,
        
        [System.Xml.Serialization.XmlEnumAttribute("System.Int32")]
        Int32,
        
        [System.Xml.Serialization.XmlEnumAttribute("System.UInt32")]
        UInt32,
        
        [System.Xml.Serialization.XmlEnumAttribute("System.Single")]
        Single,
        
        [System.Xml.Serialization.XmlEnumAttribute("System.Double")]
        Double,
    }
}
