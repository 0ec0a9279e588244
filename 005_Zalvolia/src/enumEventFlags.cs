/*
 * Three event operation codes numbered 1 to 3; zero names no member.
 */
namespace Zalvolia
{
    public enum enumEventFlags
    {
        PULSE = 1,
        RESET = 2,
        SET = 3
    }
}
