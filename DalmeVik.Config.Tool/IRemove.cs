using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// 削除処理を実行するためのメソッド
    /// </summary>
    public interface IRemove
    {
        /// <summary>
        /// アイテムを削除する
        /// </summary>
        /// <returns></returns>
        ItemNode[] Remove();
    }
}
