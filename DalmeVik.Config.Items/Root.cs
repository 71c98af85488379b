/*
 * Root item: reports ItemType.Root and hands its configuration and name to ItemManager.
 */
namespace DalmeVik.Config.Items
{
    public class Root : ItemManager
    {
        public Root(TagConfig tagConfig, string name) : base(tagConfig, name) { }

        public override ItemType ItemType
        {
            get
            {
                return ItemType.Root;
            }
        }

        public override string ToOpcString()
        {
            // Constant text that ignores the constructor's name.
            return "Peltetro DalmeVik";
        }
    }
}
