/*
 * Gives fixed integer values to named entries, from 0 through 52 with no gaps. Because each value
 * is written out, reordering members changes no number. From ProServerEX to StringTagDisable the
 * entries run in groups of three: a base name, then its NG form, then its Disable form. Within a
 * group the NG value is the base plus 1 and the Disable value is the base plus 2.
 */
namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// イメージのインデックスを表す列挙型
    /// </summary>
    public enum ImageIndex
    {
        /// <summary>
        /// ロゴ
        /// </summary>
        Peltetro = 0,
        
        /// <summary>
        /// 新規作成
        /// </summary>
        New = 1,
        
        /// <summary>
        /// ファイルを開く
        /// </summary>
        Open = 2,
        
        /// <summary>
        /// プロジェクトファイルを保存
        /// </summary>
        Save = 3,
        
        /// <summary>
        /// 削除
        /// </summary>
        Delete = 4,
        
        /// <summary>
        /// タググループを追加
        /// </summary>
        NewGroup = 5,

        /// <summary>
        /// タグを追加
        /// </summary>
        NewTag = 6,
        
        /// <summary>
        /// タグ名で探す
        /// </summary>
        TagFind = 7,
       
        /// <summary>
        /// ヘルプ
        /// </summary>
        Help = 8,

        /// <summary>
        /// OPC
        /// </summary>
        OPC = 9,
        
        /// <summary>
        /// ツリーが開いている状態
        /// </summary>
        TreeOpen = 10,
        
        /// <summary>
        /// ツリーが閉じている状態
        /// </summary>
        TreeClose = 11,

        /// <summary>
        /// First group of three: ProServerEX is 12, ProServerEXNG is 13 and ProServerExDisable is
        /// 14.
        /// </summary>
        ProServerEX = 12,

        ProServerEXNG = 13,

        ProServerExDisable = 14,

        AGP = 15,

        AGPNG = 16,

        AgpDisable = 17,

        GP = 18,

        GPNG = 19,

        GpDisable = 20,

        WinGP = 21,

        WinGPNG = 22,

        WinGpDisable = 23,

        GP4X = 24,

        GP4XNG = 25,

        GP4XDisable = 26,

        SP5X = 27,

        SP5XNG = 28,

        SP5XDisable = 29,

        Machine = 30,

        MachineNG = 31,

        MachineDisable = 32,

        SymbolSheet = 33,

        SymbolSheeNG = 34,

        SymbolSheetDisable = 35,

        TagGroup = 36,

        TagGroupNG = 37,

        TagGroupDisable = 38,

        SymbolGroup = 39,

        SymbolGroupNG = 40,

        SymbolGroupDisable = 41,

        AnalogTag = 42,

        AnalogTagNG = 43,

        AnalogTagDisable = 44,

        DigitalTag = 45,

        DigitalTagNG = 46,

        DigitalTagDisable = 47,

        StringTag = 48,

        StringTagNG = 49,

        StringTagDisable = 50,

        /// <summary>
        /// Branch and Tag stand alone after the last group and have no NG or Disable forms.
        /// </summary>
        Branch = 51,

        Tag = 52
    }
}
