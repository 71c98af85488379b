/*
 * Stores a width for each tag parameter column on top of ColsSize. Each named property reads or
 * writes the base indexer at its TagParamCol value cast to int.
 */
using System;

namespace DalmeVik.Config.Tool
{
    public class TagParameterColsSize: ColsSize
    {
        /// <summary>
        /// Sizes the base with one slot per TagParamCol member, counted through Enum.GetValues, so
        /// adding an enum member adds a slot.
        /// </summary>
        public TagParameterColsSize(): base(Enum.GetValues(typeof(TagParamCol)).Length)
        {

        }

        /// <summary>
        /// Passes an existing array of sizes straight to the base. Properties index it by
        /// TagParamCol value, so a shorter array leaves some columns out of range.
        /// </summary>
        public TagParameterColsSize(int[] colsSize): base(colsSize)
        {

        }
        /// <summary>
        /// For example, ItemID reads and writes base[(int)TagParamCol.ItemID]. The other properties
        /// follow the same pattern, each with its own enum value.
        /// </summary>
        public int ItemID
        {
            get
            {
                return base[(int)TagParamCol.ItemID];
            }
            set
            {
                base[(int)TagParamCol.ItemID] = value;
            }
        }

        public int Name
        {
            get
            {
                return base[(int)TagParamCol.Name];
            }
            set
            {
                base[(int)TagParamCol.Name] = value;
            }
        }

        public int DeviceAddress
        {
            get
            {
                return base[(int)TagParamCol.DeviceAddress];
            }
            set
            {
                base[(int)TagParamCol.DeviceAddress] = value;
            }
        }

        public int DataType
        {
            get
            {
                return base[(int)TagParamCol.DataType];
            }
            set
            {
                base[(int)TagParamCol.DataType] = value;
            }
        }


        public int Description
        {
            get
            {
                return base[(int)TagParamCol.Description];
            }
            set
            {
                base[(int)TagParamCol.Description] = value;
            }
        }
    }
}
