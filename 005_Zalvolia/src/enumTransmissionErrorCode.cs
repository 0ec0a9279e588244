/*
 * Transmission result codes: Success is 1, errors run 128 to 136, Unknown is 160; zero names no
 * member.
 */
namespace Zalvolia
{
    public enum enumTransmissionErrorCode
    {
        Success = 1,

        NoSuchHostKnown = 128,

        Timeout = 129,

        OpenPortError = 130,

        ReadFileError = 131,

        WriteFileError = 132,

        FileNoExist = 133,

        OpenFileError = 134,

        IpNetworkError = 135,

        ServerCommandError=136,

		Unknown = 160
    }
}
