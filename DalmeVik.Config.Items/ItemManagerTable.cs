using System.Collections.Generic;

namespace DalmeVik.Config.Items
{
    /// <summary>
    /// Name으로 소팅하는 ItemManager Table
    /// </summary>
    public class ItemManagerTable : System.Collections.Generic.SortedDictionary<string, ItemManager>
    {
    }
}
