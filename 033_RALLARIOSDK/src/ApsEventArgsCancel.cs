/*
 * Adds a Cancel flag to ApsEventArgs that handlers can set; it starts false.
 */
namespace RALLARIO.SDK
{
	public class ApsEventArgsCancel<T> : ApsEventArgs<T>
	{

		private bool _cancel = false;
		public bool Cancel
		{
			get
			{
				return this._cancel;
			}
			set
			{
				this._cancel = value;
			}
		}
		public ApsEventArgsCancel(T item) : base(item)
		{
			
		}

	}
}
