/*
 * Combinable bit values; SND_SYNC equals zero, meaning no other bit is set.
 */
namespace Zalvolia
{
    public enum enumSoundFlags
    {
        SND_SYNC = 0,
        SND_ASYNC = 1,
        SND_LOOP = 8,
        SND_FILENAME = 131072
    }
}
