/*
 * Ranks debug severity from 1 for Log up to 4 for Exception.
 */
using System;

namespace CoreSystem.Assistant
{
	public enum DebugLevel
	{
		Log = 1,
		Warning = 2,
		Error = 3,
		Exception = 4
	}
}
