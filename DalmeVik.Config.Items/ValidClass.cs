/*
 * Holds the valid-value definitions of one named class, read from a tValidClass, and decides which
 * ValidValue applies to a tag parameter. The constructor sets Name first, because the lazily
 * created ValidValueTable takes the name. It then fills that table and a display-order list from
 * each kind of definition in Default, and finally registers the swap targets. A swap target lets
 * the valid value of one parameter depend on the current enum value of another parameter of the
 * same tag. InternalGetValidValue tries that route first and falls back to the plain table entry,
 * and static helpers pick the ValidClass through TagValidValues by the tag's data type name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DalmeVik.Config.Schemas.ValidValues;
using DalmeVik.Config.OpcConfiguration;

namespace DalmeVik.Config.Items
{
	public class ValidClass
	{
		private string _Name;
		private ValidValueTable _ValidItems;
		/// <summary>
		/// Dictionary whose indexer throws DalmeVikException for an unknown name instead of
		/// KeyNotFoundException.
		/// </summary>
		private class SwapTargetParametererTable : Dictionary<string, SwapTargetParameter>
		{
			/// <summary>
			/// Reads through a SwapTargetParametererTable reference use this getter; reads through
			/// a plain Dictionary reference reach the base indexer and throw KeyNotFoundException
			/// instead.
			/// </summary>
			public SwapTargetParameter this[string name]
			{
				get
				{
					if (!this.ContainsKey(name))
					{
						throw new DalmeVikException(
							new Exception(string.Format(GetStringResource("NotRegistered"), name))
						);
					}
					return base[name];
				}
			}
			private string GetStringResource(string resourceName)
			{
				return ConfigResourceManager.GetString(this.GetType(), resourceName);
			}
		}
		private SwapTargetParametererTable _SwapParams;
		/// <summary>
		/// Keyed by each definition's DispOrder, so GetParamNames returns names in ascending
		/// display order; SortedList.Add throws ArgumentException when two definitions share a
		/// DispOrder.
		/// </summary>
		private class DispOrderList : SortedList<int, string>
		{
		}
		private DispOrderList _DispOrder;


		/// <summary>
		/// validClass.Default must not be null, because SetValidParams reads its members directly.
		/// Null swap entries are skipped, and two swap entries with the same name throw
		/// ArgumentException from Dictionary.Add.
		/// </summary>
		public ValidClass(tValidClass validClass)
		{
			this.Name = validClass.Name;
			this.SetValidParams(this.ValidValues, validClass.Default);

			SwapTargetParametererTable swaps = this.SwapParams;
			if (validClass.Swap != null)
			{
				foreach (tTargetParameter targetParam in validClass.Swap)
				{
					if (targetParam == null)
						continue;
					SwapTargetParameter swapTargetParam = new SwapTargetParameter(targetParam);
					swaps.Add(swapTargetParam.Name, swapTargetParam);
				}
			}
		}

		/// <summary>
		/// Returns an empty string instead of null, so the table that ValidValues builds never gets
		/// a null name.
		/// </summary>
		public string Name
		{
			get
			{
				if (_Name == null)
				{
					return string.Empty;
				}
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		/// <summary>
		/// Created on first use with the current Name, which is why the constructor assigns Name
		/// before calling SetValidParams.
		/// </summary>
		private ValidValueTable ValidValues
		{
			get
			{
				if (_ValidItems == null)
				{
					_ValidItems = new ValidValueTable(this.Name);
				}
				return _ValidItems;
			}
		}

		private DispOrderList DispOrder
		{
			get
			{
				if (_DispOrder == null)
				{
					_DispOrder = new DispOrderList();
				}
				return _DispOrder;
			}
		}

		private SwapTargetParametererTable SwapParams
		{
			get
			{
				if (_SwapParams == null)
				{
					_SwapParams = new SwapTargetParametererTable();
				}
				return _SwapParams;
			}
		}

		/// <summary>
		/// Copies the SortedList values, which come in ascending key order: definitions with
		/// DispOrder 2 "B" and 1 "A" give ["A", "B"]. With no definitions, the result is an empty
		/// array.
		/// </summary>
		public string[] GetParamNames()
		{
			DispOrderList dispOrder = this.DispOrder;
			string[] paramNames = new string[dispOrder.Values.Count];
			dispOrder.Values.CopyTo(paramNames, 0);
			return paramNames;
		}
		public static string[] GetParamNames(TagParameter tagParam)
		{
			return TagValidValues.GetValidClass(tagParam.DataType.ToString()).GetParamNames();
		}

		/// <summary>
		/// Each kind of definition is added in this fixed order, but a name's position in
		/// GetParamNames depends only on its DispOrder.
		/// </summary>
		private void SetValidParams(ValidValueTable table, tValidValues validValues)
		{
			this.SetEnumType(table, validValues.Enum);
			this.SetNumericType(table, validValues.Numeric);
			this.SetFixedDecimalPointType(table, validValues.FixedDecimalPoint);
			this.SetRangeLowType(table, validValues.RangeLow);
			this.SetRangeHighType(table, validValues.RangeHigh);
			this.SetBoolType(table, validValues.Bool);
			this.SetStringType(table, validValues.String);
			this.SetRefScanCycleType(table, validValues.RefScanCycle);
		}

		private void SetEnumType(ValidValueTable table, tEnumType[] enumTypes)
		{
			if (enumTypes == null)
				return;
			foreach (tEnumType enumType in enumTypes)
			{
				ValidEnumValue validEnum = new ValidEnumValue(enumType);
				table.Add(validEnum.Name, validEnum);
				this.DispOrder.Add(enumType.DispOrder, validEnum.Name);
			}
		}
		private void SetNumericType(ValidValueTable table, tNumericType[] numericTypes)
		{
			if (numericTypes == null)
				return;
			foreach (tNumericType numericType in numericTypes)
			{
				ValidNumericValue validNumeric = new ValidNumericValue(numericType);
				table.Add(validNumeric.Name, validNumeric);
				this.DispOrder.Add(numericType.DispOrder, numericType.Name);
			}
		}
		private void SetFixedDecimalPointType(ValidValueTable table, tFixedDecimalPointType[] fixedTypes)
		{
			if (fixedTypes == null)
				return;
			foreach (tFixedDecimalPointType fixedType in fixedTypes)
			{
				ValidFixedDecimalPoint validFixedDecimalPoint = new ValidFixedDecimalPoint(fixedType);
				table.Add(validFixedDecimalPoint.Name, validFixedDecimalPoint);
				this.DispOrder.Add(fixedType.DispOrder, fixedType.Name);
			}
		}
		private void SetRangeLowType(ValidValueTable table, tRangeLowType[] lowTypes)
		{
			if (lowTypes == null)
				return;
			foreach (tRangeLowType lowType in lowTypes)
			{
				ValidRangeLow low = new ValidRangeLow(lowType);
				table.Add(low.Name, low);
				this.DispOrder.Add(lowType.DispOrder, lowType.Name);
			}
		}
		private void SetRangeHighType(ValidValueTable table, tRangeHighType[] highTypes)
		{
			if (highTypes == null)
				return;
			foreach (tRangeHighType highType in highTypes)
			{
				ValidRangeHigh high = new ValidRangeHigh(highType);
				table.Add(high.Name, high);
				this.DispOrder.Add(highType.DispOrder, highType.Name);
			}
		}
		private void SetBoolType(ValidValueTable table, tBoolType[] boolTypes)
		{
			if (boolTypes == null)
				return;
			foreach (tBoolType boolType in boolTypes)
			{
				ValidBoolValue validBool = new ValidBoolValue(boolType);
				table.Add(validBool.Name, validBool);
				this.DispOrder.Add(boolType.DispOrder, boolType.Name);
			}
		}
		private void SetStringType(ValidValueTable table, tStringType[] stringTypes)
		{
			if (stringTypes == null)
				return;
			foreach (tStringType stringType in stringTypes)
			{
				ValidStringValue validString = new ValidStringValue(stringType);
				table.Add(validString.Name, validString);
				this.DispOrder.Add(stringType.DispOrder, stringType.Name);
			}
		}
		private void SetRefScanCycleType(ValidValueTable table, tRefScanCycle[] refScanCycles)
		{
			if (refScanCycles == null)
				return;
			foreach (tRefScanCycle refScanCycle in refScanCycles)
			{
				// Every entry registers the same shared OpcConfig.ValidScanCycles object under its
				// own name, instead of building a value from the entry.
				ValidEnumValue validRef = OpcConfig.ValidScanCycles;
				table.Add(refScanCycle.Name, validRef);
				this.DispOrder.Add(refScanCycle.DispOrder, refScanCycle.Name);
			}
		}

		/// <summary>
		/// Finds the ValidClass named by the text of the tag's DataType and asks it which
		/// ValidValue applies to targetParamName.
		/// </summary>
		internal static ValidValue GetValidValue(TagParameter tagParam, string targetParamName)
		{
			return TagValidValues.GetValidClass(tagParam.DataType.ToString()).InternalGetValidValue(tagParam, targetParamName);
		}
		/// <summary>
		/// Suppose targetParamName has a swap whose relation parameter is an enum, and the tag
		/// currently holds a value that enum contains. That value is turned into its enum name, and
		/// the swap supplies the item for that name. The plain table entry is used instead when
		/// there is no swap, the relation is not an enum, the value is not in the enum, or the swap
		/// gives null.
		/// </summary>
		private ValidValue InternalGetValidValue(TagParameter tagParam, string targetParamName)
		{
			SwapTargetParameter swapTargetParam = this.GetSwapTargetParameter(targetParamName);
			ValidValue validItem = null;
			if (swapTargetParam != null)
			{
				string relationParamName = swapTargetParam.RelationParamName;
				// Throws DalmeVikException if the relation parameter is not registered in this class.
				ValidValue relationValidItem = this.GetValidValue(relationParamName);
				if (relationValidItem is ValidEnumValue)
				{
					ValidEnumValue relationEnumItem = (ValidEnumValue)relationValidItem;
					object value = tagParam.GetValue(relationParamName);
					if (relationEnumItem.Contains(value))
					{
						string enumName = relationEnumItem.ToName(value);
						validItem = swapTargetParam.GetSwapValidItem(enumName);
					}
				}
			}
			if (validItem == null)
			{
				validItem = this.GetValidValue(targetParamName);
			}
			return validItem;
		}

		/// <summary>
		/// Throws DalmeVikException for an unregistered name rather than returning null.
		/// </summary>
		public ValidValue GetValidValue(string paramName)
		{
			return this.ValidValues[paramName];
		}

		/// <summary>
		/// Checks ContainsKey first, so a parameter without a swap yields null instead of the
		/// exception that the table's indexer throws.
		/// </summary>
		private SwapTargetParameter GetSwapTargetParameter(string paramName)
		{
			SwapTargetParametererTable swapTargetParams = this.SwapParams;
			if (swapTargetParams == null)
				return null;
			if (!swapTargetParams.ContainsKey(paramName))
				return null;
			return swapTargetParams[paramName];
		}
	}
}
