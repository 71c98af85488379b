/*
 * Keeps the widths of the error list's columns, one slot per ErrorListCol value, and gives the
 * Location and Description columns named properties that read and write the base indexer at that
 * column's enum position.
 */
using System;

namespace DalmeVik.Config.Tool
{
    public class ErrorListColsSize: ColsSize
    {
        /// <summary>
        /// One width slot per ErrorListCol value; XmlSerializer needs this constructor.
        /// </summary>
        public ErrorListColsSize(): base(Enum.GetValues(typeof(ErrorListCol)).Length)
        {

        }

        public ErrorListColsSize(int[] colsSize): base(colsSize)
        {

        }

        /// <summary>
        /// Reads and writes the slot at ErrorListCol.Location's numeric value, so reordering that
        /// enum moves the slot.
        /// </summary>
        public int Location
        {
            get
            {
                return base[(int)ErrorListCol.Location];
            }
            set
            {
                base[(int)ErrorListCol.Location] = value;
            }
        }

        public int Description
        {
            get
            {
                return base[(int)ErrorListCol.Description];
            }
            set
            {
                base[(int)ErrorListCol.Description] = value;
            }
        }
    }
}
