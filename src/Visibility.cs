/*
 * Marker attributes that control where Produire members and types are shown. 非表示Attribute records
 * a VisibilityTarget, defaulting to All, and 非生成Attribute fixes it to FormDesigner for methods,
 * properties and events only. 長音ゆらぎAttribute and 除外Attribute carry no data, so only their presence
 * matters. AllowMultiple is false throughout, so each may appear once per target.
 */
using System;

namespace Produire
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class 長音ゆらぎAttribute : Attribute
	{
		public 長音ゆらぎAttribute()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event | AttributeTargets.Interface, AllowMultiple = false)]
	public class 非表示Attribute : Attribute
	{
		/// <summary>
		/// Read back through HiddenTarget and not settable after construction.
		/// </summary>
		VisibilityTarget target;
		/// <summary>
		/// 対象を表示しません。
		/// </summary>
		public 非表示Attribute()
			: this(VisibilityTarget.All)
		{
		}
		/// <summary>
		/// 指定した対象に対して非表示を指定します。
		/// </summary>
		public 非表示Attribute(VisibilityTarget target)
		{
			this.target = target;
		}
		/// <summary>
		/// 非表示する対象を取得します。
		/// </summary>
		public VisibilityTarget HiddenTarget { get { return this.target; } }
	}

	/// <summary>
	/// フォームのデザイナ画面のみ対象外とします。
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event, AllowMultiple = false)]
	public sealed class 非生成Attribute : 非表示Attribute
	{
		/// <summary>
		/// フォームのデザイナ画面のみ対象外とします。
		/// </summary>
		public 非生成Attribute()
			: base(VisibilityTarget.FormDesigner)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event | AttributeTargets.Interface, AllowMultiple = false)]
	public sealed class 除外Attribute : Attribute
	{
		/// <summary>
		/// どこからも表示しません。
		/// </summary>
		public 除外Attribute()
		{
		}
	}
}
