/*
 * Defines the configuration exceptions, each of which passes an error code from ConfigErrorCodes
 * to the DalmeVikException base. The parameter-based ones also carry a name and insert it into the
 * base message. ItemManager raises the size and count exceptions from its limit checks,
 * GroupArrayAppendException from Add, and NameExistException from InternalAdd and Rename.
 */
using System;

namespace DalmeVik.Config.Items
{
	public class InvalidParameterException : DalmeVikException
	{
		private string _ParamName;

		public InvalidParameterException( string paramName ) :
			base( ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_PARAMETER )
		{
			this.ParameterName = paramName;
		}

		/// <summary>
		/// Subclasses use this constructor to pick their own error code while keeping the
		/// parameter-name formatting of Message.
		/// </summary>
		protected InvalidParameterException( string paramName , int errorCode )
			: base ( errorCode )
		{
			this.ParameterName = paramName;
		}

		/// <summary>
		/// A null name reads as an empty string, so Message never formats with null.
		/// </summary>
		public string ParameterName
		{
			get
			{
				if ( this._ParamName == null )
				{
					return String.Empty;
				}

				return this._ParamName;
			}
			protected set
			{
				 this._ParamName = value;
			}
		}

		/// <summary>
		/// string.Format substitutes ParameterName for {0} in the base message. A message with no
		/// placeholder comes back unchanged.
		/// </summary>
		public override string Message
		{
			get
			{
				//오류 코드에는 %1로 Formatter를 배치한다.
				return string.Format( base.Message , this.ParameterName );
			}
		}
	}

	public class GroupArrayAppendException : InvalidParameterException
	{
		public GroupArrayAppendException( string itemName )
			: base( itemName , ConfigErrorCodes.TERRCODE_OPC_TOOL_CONTAINS_GROUPARRAY )
		{
			base.ParameterName = itemName;
		}
	}

	/// <summary>
	/// Thrown by the parameterless CheckTagsSize when the machine is already over the limit.
	/// CheckTagsSizeException is used instead when an incoming item would push it over.
	/// </summary>
	public class TagsSizeException : DalmeVikException
	{
		public TagsSizeException() :
			base( ConfigErrorCodes.TERRCODE_OPC_TOOL_TAGS_SIZE_OVER )
		{
		}
	}

	/// <summary>
	/// Thrown by the parameterless CheckTagsCount. CheckTagsCountException is used when an incoming
	/// item would exceed the count.
	/// </summary>
	public class TagsCountException : DalmeVikException
	{
		public TagsCountException() :
			base( ConfigErrorCodes.TERRCODE_OPC_TOOL_TAGS_COUNT_OVER )
		{
		}
	}

	public class CheckTagsSizeException : DalmeVikException
	{
		public CheckTagsSizeException() :
			base( ConfigErrorCodes.TERRCODE_OPC_TOOL_CHECK_TAGS_SIZE )
		{
		}
	}

	public class CheckTagsCountException : DalmeVikException
	{
		public CheckTagsCountException() :
			base( ConfigErrorCodes.TERRCODE_OPC_TOOL_CHECK_TAGS_COUNT )
		{
		}
	}

	/// <summary>
	/// Raised by Import when an existing item and an imported item share a name but differ in
	/// ItemType.
	/// </summary>
	public class ItemTypeMachedExcepotion : DalmeVikException
	{
		public ItemTypeMachedExcepotion() :
			base( ConfigErrorCodes.TERRCODE_OPC_TOOL_IMPORT_ITEMTYPE_UNMATCH )
		{
		}
	}

	public class NameExistException : InvalidParameterException
	{
		public NameExistException( string itemName ) :
			base( itemName , ConfigErrorCodes.TERRCODE_OPC_TOOL_ITEMNAME_EXIST )
		{
			base.ParameterName = itemName;
		}
	}

}
