/*
 * Defines an attribute for classes, methods and properties that stores the SecureLevel given to
 * its constructor.
 */
using System;

namespace Produire {
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property)]
	public sealed class セキュリティAttribute : Attribute {
		private SecureLevel level;
		public セキュリティAttribute(SecureLevel level) {
			this.level = level;
		}
	}
}
