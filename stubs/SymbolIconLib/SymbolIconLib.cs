// Stand-in for Interop.SymbolIconLib.dll, the interop assembly of the ActiveX control library
// SymbolIconLib (not present here). It declares only the types and members that the wrapper
// AxInterop.SymbolIconLib (folder AxSymbolIconLib) uses. Mono's AxHost cannot create or show ActiveX
// controls, so nothing here is ever backed by a COM object.
namespace SymbolIconLib
{
    public interface _DataTypeTextBox
    {
        bool Enabled { get; set; }
        DataTypeTextBox ControlObject { get; }
        DlgModalType DlgModal { get; set; }
        easyAppKind DataType { get; set; }
        SupportLevelType SupportLevel { get; set; }
    }

    public interface DataTypeTextBox : _DataTypeTextBox
    {
    }

    public interface __DataTypeTextBox
    {
        void OnDataTypeChanged(object sender, System.EventArgs e);
    }

    public enum DlgModalType
    {
    }

    public enum easyAppKind
    {
    }

    public enum SupportLevelType
    {
    }
}
