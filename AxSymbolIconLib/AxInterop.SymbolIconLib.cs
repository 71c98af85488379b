namespace AxSymbolIconLib
{
    
    
    /// <summary>
    /// Ax wrapper class for the ActiveX control DataTypeTextBox
    ///   from the SymbolIconLib type library.
    ///</summary>
    [System.ComponentModel.DefaultEvent("OnDataTypeChanged")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{5b44e9c7-b2a7-4ce1-a58d-3a53ac096437}")]
    public class AxDataTypeTextBox : System.Windows.Forms.AxHost
    {
        
        /// <summary>
        /// Null until AttachInterfaces runs and succeeds; every property checks it before
        /// forwarding to the COM object.
        /// </summary>
        private SymbolIconLib._DataTypeTextBox ocx;
        
        /// <summary>
        /// Holds the sink object alive for as long as the connection point is advised.
        /// </summary>
        private AxDataTypeTextBoxEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The string must match the ClsidAttribute GUID on the class; AxHost uses it to create the
        /// COM control.
        /// </summary>
        public AxDataTypeTextBox() : 
                base("5b44e9c7-b2a7-4ce1-a58d-3a53ac096437")
        {
        }
        
        /// <summary>
        /// Gets or sets property Enabled
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027075)]
        public virtual bool CtlEnabled
        {
            // The property is exposed as CtlEnabled, leaving the name Enabled to the Windows Forms
            // Control.Enabled property the wrapper inherits.
            get
            {
                // The ocx is only set once AxHost has created the control and called
                // AttachInterfaces; before that, or if attaching failed, access throws rather than
                // returning a default.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Enabled;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Enabled = value;
            }
        }
        
        /// <summary>
        /// Gets property ControlObject
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027074)]
        public virtual SymbolIconLib.DataTypeTextBox ControlObject
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ControlObject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the COM object itself, so calls made through it skip the null checks
                // this wrapper performs.
                return this.ocx.ControlObject;
            }
        }
        
        /// <summary>
        /// Gets or sets property DlgModal
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027073)]
        public virtual SymbolIconLib.DlgModalType DlgModal
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlgModal", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DlgModal;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlgModal", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DlgModal = value;
            }
        }
        
        /// <summary>
        /// Gets or sets property DataType
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027072)]
        public virtual SymbolIconLib.easyAppKind DataType
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DataType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DataType;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DataType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DataType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets property SupportLevel
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027076)]
        public virtual SymbolIconLib.SupportLevelType SupportLevel
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SupportLevel", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SupportLevel;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SupportLevel", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SupportLevel = value;
            }
        }
        
        /// <summary>
        /// Occurs when a data type is changed
        /// </summary>
        public event System.EventHandler OnDataTypeChanged;
        
        /// <summary>
        /// Creates the sink connection(s).
        /// </summary>
        protected override void CreateSink()
        {
            // Any failure while connecting events is swallowed, so a control without the event
            // interface still loads; eventMulticaster may then be set while cookie stays null.
            try
            {
                this.eventMulticaster = new AxDataTypeTextBoxEventMulticaster(this);
                // The sink is advised on the ocx obtained in AttachInterfaces; if that cast
                // failed, ocx is null here and the failure is swallowed, so the control runs
                // without raising OnDataTypeChanged.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SymbolIconLib.__DataTypeTextBox));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Detaches the sink connection(s).
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // Throws if CreateSink never set the cookie; the catch keeps teardown going in
                // that case.
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Called when the control's properties are initialized first.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // Any cast or retrieval failure is swallowed, leaving ocx null, so every property
                // below then throws InvalidActiveXStateException instead of failing here.
                this.ocx = ((SymbolIconLib._DataTypeTextBox)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Called from the multicaster on the COM event; sender and arguments are passed through
        /// unchanged, and nothing happens when no handler is attached.
        /// </summary>
        internal void RaiseOnOnDataTypeChanged(object sender, System.EventArgs e)
        {
            // Checked against null so a COM notification with no subscribers does not throw.
            if ((this.OnDataTypeChanged != null))
            {
                this.OnDataTypeChanged(sender, e);
            }
        }
    }
    
    /// <summary>
    /// This class contains the implementation of the
    ///   appropriate COM event interface. COM event interfaces cannot be used
    ///   directly as .Net event delegates so the class [AxDataTypeTextBox]
    ///   uses this proxy class.
    ///</summary>
    internal class AxDataTypeTextBoxEventMulticaster : SymbolIconLib.__DataTypeTextBox
    {
        
        /// <summary>
        /// The parent wrapper that receives forwarded events; set once in the constructor.
        /// </summary>
        private AxDataTypeTextBox parent;
        
        public AxDataTypeTextBoxEventMulticaster(AxDataTypeTextBox parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// Raises the ax event based on a event from the ocx.
        /// </summary>
        public virtual void OnDataTypeChanged(object sender, System.EventArgs e)
        {
            // Forwards the COM notification to the wrapper so it surfaces as the .NET
            // OnDataTypeChanged event.
            this.parent.RaiseOnOnDataTypeChanged(sender, e);
        }
    }
    
    /// <summary>
    /// Ax wrapper class for the ActiveX control NumericUpDown
    ///   from the SymbolIconLib type library.
    ///</summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{7c2c9d26-4f47-46b0-b161-1c76fd1b1f59}")]
    public class AxNumericUpDown : System.Windows.Forms.AxHost
    {
        
        public AxNumericUpDown() : 
                base("7c2c9d26-4f47-46b0-b161-1c76fd1b1f59")
        {
        }
    }
    
    /// <summary>
    /// Ax wrapper class for the ActiveX control MachineListBox
    ///   from the SymbolIconLib type library.
    ///</summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{766686fd-45cd-4278-bc1e-19a6b319ff1a}")]
    public class AxMachineListBox : System.Windows.Forms.AxHost
    {
        
        public AxMachineListBox() : 
                base("766686fd-45cd-4278-bc1e-19a6b319ff1a")
        {
        }
    }
    
    /// <summary>
    /// Ax wrapper class for the ActiveX control NodeListBox
    ///   from the SymbolIconLib type library.
    ///</summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{173f80fc-f993-4e08-95d7-e44be889b95c}")]
    public class AxNodeListBox : System.Windows.Forms.AxHost
    {
        
        public AxNodeListBox() : 
                base("173f80fc-f993-4e08-95d7-e44be889b95c")
        {
        }
    }
    
    /// <summary>
    /// Ax wrapper class for the ActiveX control SymbolTreeBox
    ///   from the SymbolIconLib type library.
    ///</summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{241be9cb-4225-49cc-9e1c-f5d16afd0562}")]
    public class AxSymbolTreeBox : System.Windows.Forms.AxHost
    {
        
        public AxSymbolTreeBox() : 
                base("241be9cb-4225-49cc-9e1c-f5d16afd0562")
        {
        }
    }
}
