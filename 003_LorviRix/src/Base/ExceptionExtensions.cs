/*
 * Exception extensions that classify failures by comparing the Win32 error code inside HResult
 * against fixed values.
 */
using System;

namespace LorviRix.Base
{
    public static class ExceptionExtensions
    {
        public static bool IsDiskFull(this Exception ex)
        {
            var error = ex.GetWin32ErrorCode();

            return error == 39 || error == 112;
        }

        public static bool IsHandleInvalid(this Exception ex)
        {
            var error = ex.GetWin32ErrorCode();

            return error == 6;
        }

        public static bool IsGenericDeviceFailure(this Exception ex)
        {
            var error = ex.GetWin32ErrorCode();

            return error == 31;
        }

        private static int GetWin32ErrorCode(this Exception e)
        {
            // Keeps the low 16 bits of HResult without checking the facility. For example,
            // 0x80070070 gives 0x70 = 112, which IsDiskFull accepts.
            return e.HResult & 0xFFFF;
        }
    }
}
