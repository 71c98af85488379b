/*
 * Pairs an item that failed during ItemManager.Import with the message of the exception it raised;
 * both values are fixed at construction because the setters are private.
 */
namespace DalmeVik.Config.Items
{
	public class ImportErrorInfo
	{
		//-----------------------------------------------
		// 동적 설정 변수
		//-----------------------------------------------
		private ItemManager _ErrorItem;
		private string _Message;

		public ImportErrorInfo( ItemManager item, string message )
		{
			this.ErrorItem = item;
			this.Message = message;
		}
		public ItemManager ErrorItem
		{
			get
			{
				return this._ErrorItem;
			}
			private set
			{
				this._ErrorItem = value;
			}
		}
		public string Message
		{
			get
			{
				return this._Message;
			}
			private set
			{
				this._Message = value;
			}
		}
	}
}
