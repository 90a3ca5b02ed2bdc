/*
 * Bit flags for privileged actions; combine them with OR and pass them to IScope.Demand.
 */
using System;

namespace Produire
{
	[Flags]
	public enum RequireActions
	{
		None = 0,
		SystemFileAccess = 1,
		SystemControl = 2,
		UseExtention = 4,
		NetworkAccess = 8,
		LaunchProgram = 16,
	}
}
