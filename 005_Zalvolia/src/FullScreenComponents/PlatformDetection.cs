/*
 * Compares the string from PInvoke.GetPlatformType against fixed names; each call queries it again
 * and nothing is cached.
 */
using System; 
using System.Windows.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.FullScreenComponents
{
	class PlatformDetection
	{
		public static Boolean IsSmartphone()
	    {
	        return PInvoke.GetPlatformType() == "SmartPhone";
	    }

	    public static Boolean IsPocketPC()
	    {
	        return PInvoke.GetPlatformType() == "PocketPC";
	    }
	}
}
