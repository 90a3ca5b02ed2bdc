namespace Produire
{
	/// <summary>
	/// ドライバーが用いる構造です。
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[非表示]
	public class ClassWarpper<T> : IProduireClass, IPDriverType
	{
		protected T baseObject;

		[除外]
		public T BaseObject
		{
			get { return this.baseObject; }
		}

		/// <summary>
		/// Only the first non-null object (for a value type, the first that is not its default) is
		/// kept and later calls are ignored, so the wrapped object cannot be replaced once set. A
		/// mismatched type throws InvalidCastException.
		/// </summary>
		public virtual void SetBaseObject(object baseObject)
		{
			if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.baseObject, default(T))) return;
			this.baseObject = (T)baseObject;
		}
	}
}
