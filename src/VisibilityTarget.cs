/*
 * Flags for where an item appears; All (3) equals FormDesigner (1) plus CodeAssist (2).
 */
using System;

namespace Produire
{
	[Flags]
	public enum VisibilityTarget
	{
		None = 0,
		FormDesigner = 1,
		CodeAssist =2,
		All=3,
	}
}
