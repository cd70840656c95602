/*
 * Lists send outcomes: success, or failure at connect, write or read.
 */
namespace LorviRix.Comm.LegacyRPC
{
    public enum SendStatus
    {
        Success = 0,
        FailedConnect = 1,
        FailedWrite = 2,
        FailedRead = 3
    }
}
