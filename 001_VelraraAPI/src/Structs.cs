namespace Velrara.API
{
    /// <summary>
    /// Holds decoder parameter index and associate value.
    /// </summary>
    public struct DecodeParam
    {
        /// <summary>
        /// Field order and 32-bit types fix the 8-byte layout passed to the native array calls.
        /// </summary>
        public int index;
        public int val;
    } //End of public struct DecodeParam


    /// <summary>
    /// Contains the minimum and maximum values a device will accept for parameter requests.
    /// </summary>
    public struct DecodeParamLimit
    {
        /// <summary>
        /// Three ints, 12 bytes per element. The order must match the native layout.
        /// </summary>
        public int index;
        public int min;
        public int max;
    } //End of public struct DecodeParamLimit
} // End of namespace Velrara.API
