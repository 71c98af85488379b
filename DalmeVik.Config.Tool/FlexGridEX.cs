namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// The tool's grid: a C1FlexGrid that also finds a row by the object kept in its UserData.
    /// </summary>
    public class FlexGridEX : C1.Win.C1FlexGrid.C1FlexGrid
    {
        /// <summary>
        /// Returns the first row whose UserData is the given object, or null.
        /// </summary>
        /// <param name="userData"></param>
        /// <returns></returns>
        public C1.Win.C1FlexGrid.Row FindRow(object userData)
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].UserData == userData)
                {
                    return Rows[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The UserData of the cursor row, or null when the cursor is on a fixed row or past the data rows.
        /// </summary>
        public object CursorUserData
        {
            get { return Row >= Rows.Fixed && Row < Rows.Count ? Rows[Row].UserData : null; }
        }
    }
}
