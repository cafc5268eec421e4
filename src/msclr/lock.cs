using System.Threading;

namespace msclr
{
	public enum lock_when
	{
		lck_allow_multiple_block
	}

	/// <summary>
	/// A lock on an object that is taken by acquire and given back by release.
	/// </summary>
	public class @lock
	{
		private readonly object m_object;

		/// <summary>
		/// Keeps the object; the lock is not taken until acquire.
		/// </summary>
		public @lock(object _object, lock_when lockWhen)
		{
			m_object = _object;
		}

		public void acquire()
		{
			Monitor.Enter(m_object);
		}

		public void release()
		{
			if (Monitor.IsEntered(m_object))
			{
				Monitor.Exit(m_object);
			}
		}
	}
}
