using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// メニュー項目の ID を定義する列挙型です。
    /// </summary>
    public enum MenuID
    {
        /// <summary>
        /// 削除
        /// </summary>
        Delete,

        /// <summary>
        /// 名前の変更
        /// </summary>
        Rename,

        /// <summary>
        /// プロパティ
        /// </summary>
        Modify,

        /// <summary>
        /// タググループ追加
        /// </summary>
        AddTagGroup,

        /// <summary>
        /// タグを追加
        /// </summary>
        AddTag,

        /// <summary>
        /// 検索
        /// </summary>
        Find,

        /// <summary>
        /// NPXのシンボル情報をインポート
        /// </summary>
        NPXSymbolImport,

        /// <summary>
        /// 有効
        /// </summary>
        Enable,
    }

    /// <summary>
    /// メニュー項目が使用可能かどうかを返します
    /// </summary>
    public interface IMenu
    {
        /// <summary>
        /// メニュー項目が使用可能かどうかを返します
        /// </summary>
        /// <returns></returns>
        MenuEnabledDictionary GetMenusEnabled();
    }
}
