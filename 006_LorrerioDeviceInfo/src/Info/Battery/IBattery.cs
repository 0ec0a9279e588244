namespace Lorrerio.DeviceInfo.Info.Battery
{
    /// <summary>
    /// A battery level source for one terminal model.
    /// </summary>
    public interface IBattery
    {
        /// <summary>
        /// Zwraca wartość w %
        /// </summary>
        int Value();
    }
}
