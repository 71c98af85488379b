using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// Editable list of the details parameters of one TagParameter, in display order: the title
    /// (fixed column 0) and the value (column 1). Each row's UserData is the parameter name. An edit is
    /// written back through TagParameter.SetValue, which verifies it; a refused value is reported and
    /// not kept. Enums and bools are chosen from their valid values; an enum shows its valid name.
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
                Rows[i][1] = GetDisplayValue(names[i]);
            }
        }

        /// <summary>
        /// The value of a parameter, by its valid name when it is one of a list.
        /// </summary>
        object GetDisplayValue(string name)
        {
            object value = _TagParameter.GetValue(name);
            ValidEnumValue validEnum = _TagParameter.GetValidValue(name) as ValidEnumValue;
            return validEnum != null && validEnum.Contains(value) ? validEnum.ToName(value) : value;
        }

        /// <summary>
        /// Bools and enums are edited in a list of their valid values, the rest as text.
        /// </summary>
        protected override void OnBeforeEdit(RowColEventArgs e)
        {
            base.OnBeforeEdit(e);
            string name = (string)Rows[e.Row].UserData;
            ValidValue valid = _TagParameter.GetValidValue(name);
            string list = null;
            if (valid is ValidBoolValue)
            {
                list = bool.TrueString + "|" + bool.FalseString;
            }
            else if (valid is ValidEnumValue)
            {
                // The names of the rule in their order; for a scan cycle number they are the
                // server's scan cycles.
                list = string.Join("|", ((ValidEnumValue)valid).Names);
            }
            Cols[e.Col].ComboList = list;
        }

        /// <summary>
        /// Sets the edited text, which SetValue verifies and converts; a refused value is reported
        /// and the edit cancelled.
        /// </summary>
        protected override void OnValidateEdit(RowColEventArgs e)
        {
            base.OnValidateEdit(e);
            try
            {
                _TagParameter.SetValue((string)Rows[e.Row].UserData, Editor.Text);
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
            Rows[e.Row][e.Col] = GetDisplayValue((string)Rows[e.Row].UserData);
        }
    }
}
