/*
 * Names zero-based column positions for the tag parameter and error list tables.
 */
namespace DalmeVik.Config.Tool
{
    internal enum TagParamCol
    {
        ItemID,
        Name,
        DeviceAddress,
        DataType,
        Description
    }

    internal enum ErrorListCol
    {
        Location,
        Description
    }
}
