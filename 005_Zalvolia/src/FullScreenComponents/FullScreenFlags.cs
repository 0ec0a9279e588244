/*
 * Bit flags meant to be OR-ed together, each Show/Hide pair on its own bits.
 */
using System;

namespace Zalvolia.FullScreenComponents
{
    [Flags]
	public enum FullScreenFlags
	{
		SwHide = 0,   
		ShowTaskbar = 0x1,
		HideTaskbar = 0x2,
		ShowSipButton = 0x4,
		HideSipButton = 0x8,
		SwRestore = 9,
		ShowStartIcon = 0x10,
		HideStartIcon = 0x20,	
	}
}
