namespace Zalvolia
{
    /// <summary>
    /// Bit flags that may be combined with OR, for example HideTaskbar | HideSipButton gives 10.
    /// Each Show and Hide pair should not be set together.
    /// </summary>
    public enum enumFullScreenFlags
    {
        /*
         * The taskbar is displayed. 
         */
        ShowTaskbar = 1,

        HideTaskbar = 2,

        /*
         * The Soft Input Panel (SIP) button in the taskbar is visible and its layout is left to right. Use this style with SHFS_HIDESTARTICON and SHFS_HIDESIPBUTTON to hide the Start menu icon and SIP button at the same time for a cleaner layout. This way, the taskbar is only used for notifications and would not have any buttons. 
         */
        ShowSipButton = 4,

        HideSipButton = 8,

        ShowStartIcon = 16,
        HideStartIcon = 32
    }
}
