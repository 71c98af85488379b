using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// Editable list of the details parameters of one TagParameter, in display order: the title
    /// (fixed column 0) and the value (column 1). Each row's UserData is the parameter name. An edit is
    /// written back through TagParameter.SetValue, which verifies it; a refused value is reported and
    /// not kept. Enums and bools are chosen from their valid values.
    /// </summary>
    public class DetailsParamGrid : FlexGridEX
    {
        TagParameter _TagParameter;

        /// <summary>
        /// 「DetailsParamGrid」クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DetailsParamGrid()
        {
            Rows.Fixed = 0;
            Rows.Count = 0;
            Cols.Count = 2;
            Cols.Fixed = 1;
            Cols[0].Width = 120;
            ExtendLastCol = true;
        }

        /// <summary>
        /// The parameter shown, with the edits made in the grid; null when nothing is shown.
        /// </summary>
        public TagParameter TagParameter
        {
            get
            {
                FinishEditing(false);
                return _TagParameter;
            }
        }

        /// <summary>
        /// Shows one row per parameter of p; null clears the grid.
        /// </summary>
        /// <param name="p"></param>
        public void ShowDetailsParameter(TagParameter p)
        {
            FinishEditing(true);
            _TagParameter = p;
            Rows.Count = 0;
            if (p == null)
            {
                return;
            }

            // GetParamNames returns the names in display order.
            string[] names = p.GetParamNames();
            Rows.Count = names.Length;
            for (int i = 0; i < names.Length; i++)
            {
                Rows[i].UserData = names[i];
                Rows[i][0] = p.GetValidValue(names[i]).LocalName;
                Rows[i][1] = p.GetValue(names[i]);
            }
        }

        /// <summary>
        /// Bools and enums are edited in a list of their valid values, the rest as text.
        /// </summary>
        protected override void OnBeforeEdit(RowColEventArgs e)
        {
            base.OnBeforeEdit(e);
            string name = (string)Rows[e.Row].UserData;
            object value = _TagParameter.GetValue(name);
            ValidValue valid = _TagParameter.GetValidValue(name);
            string list = null;
            if (valid is ValidBoolValue)
            {
                list = bool.TrueString + "|" + bool.FalseString;
            }
            else if (value is Enum)
            {
                ValidEnumValue validEnum = valid as ValidEnumValue;
                List<string> names = new List<string>();
                foreach (object member in Enum.GetValues(value.GetType()))
                {
                    if (validEnum == null || validEnum.Contains(member))
                    {
                        names.Add(member.ToString());
                    }
                }
                list = string.Join("|", names.ToArray());
            }
            Cols[e.Col].ComboList = list;
        }

        /// <summary>
        /// Sets the edited value; a value SetValue refuses is reported and the edit cancelled.
        /// </summary>
        protected override void OnValidateEdit(RowColEventArgs e)
        {
            base.OnValidateEdit(e);
            string name = (string)Rows[e.Row].UserData;
            try
            {
                object value = _TagParameter.GetValue(name);
                object newValue = Editor.Text;
                if (value is Enum)
                {
                    newValue = Enum.Parse(value.GetType(), Editor.Text);
                }
                else if (value != null && _TagParameter.GetValidValue(name) is ValidEnumValue)
                {
                    newValue = Convert.ChangeType(Editor.Text, value.GetType());
                }
                _TagParameter.SetValue(name, newValue);
            }
            catch (Exception ex)
            {
                Form form = FindForm();
                ExceptionMessage.Show(ex, form == null ? null : form.Text);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows the value as the parameter now holds it.
        /// </summary>
        protected override void OnAfterEdit(RowColEventArgs e)
        {
            base.OnAfterEdit(e);
            Rows[e.Row][e.Col] = _TagParameter.GetValue((string)Rows[e.Row].UserData);
        }
    }
}
