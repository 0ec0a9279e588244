namespace Device
{
    /// <summary>
    /// Only Velrara, Motorola, Honeywell, HoneywellWEH and Honeywell60S have wrappers; every
    /// other value gets a device that never reads.
    /// </summary>
    public enum DeviceType
    {
        Unknown,
        Velrara,
        /// <summary>
        /// Symbol SE 7500 REAL WORLD
        /// </summary>
        Motorola,
        Cipherlab,
        Unitech,


        Honeywell,
        Opticon7000,
        WinMobile,
        Casio,
        HoneywellWEH,
        Honeywell60S,
        Noname
    }
}
