/*
 * Walks an exception and its inner exceptions, at most ten levels deep, looking for signs of
 * memory exhaustion. It matches an OutOfMemoryException, a COMException with either out-of-memory
 * HRESULT, or a Win32Exception with either matching native error code. An AggregateException is
 * searched across all of its inner exceptions, not just the first.
 */
using System;

namespace Foundation.Telemetry
{
    /// <summary>
    ///     Detects exceptions that indicate the host ran out of memory.
    /// </summary>
    public static class ResourceExhaustionClassifier
    {
        private const uint HResultNotEnoughMemory = 0x80070008u; // HRESULT_FROM_WIN32(ERROR_NOT_ENOUGH_MEMORY)
        private const uint HResultOutOfMemory = 0x8007000Eu; // HRESULT_FROM_WIN32(ERROR_OUTOFMEMORY)
        private const int Win32NotEnoughMemory = 8; // ERROR_NOT_ENOUGH_MEMORY
        private const int Win32OutOfMemory = 14; // ERROR_OUTOFMEMORY
        private const int MaxChainDepth = 10;

        public static bool IsResourceExhaustion(Exception exception)
        {
            return IsResourceExhaustion(exception, 0);
        }

        /// <summary>
        /// depth counts levels below the exception given to the public method. A null exception or
        /// reaching MaxChainDepth yields false, so anything deeper than ten levels is not examined.
        /// </summary>
        private static bool IsResourceExhaustion(Exception exception, int depth)
        {
            if (exception == null || depth >= MaxChainDepth)
            {
                return false;
            }

            if (exception is OutOfMemoryException)
            {
                return true;
            }

            var com = exception as System.Runtime.InteropServices.COMException;
            if (com != null)
            {
                // HResult is a signed int, so 0x8007000E arrives as a negative number; the
                // unchecked cast reinterprets the same bits for comparison with the uint
                // constants.
                var hResult = unchecked((uint) com.HResult);
                if (hResult == HResultNotEnoughMemory || hResult == HResultOutOfMemory)
                {
                    return true;
                }
            }

            var win32 = exception as System.ComponentModel.Win32Exception;
            if (win32 != null)
            {
                if (win32.NativeErrorCode == Win32NotEnoughMemory || win32.NativeErrorCode == Win32OutOfMemory)
                {
                    return true;
                }
            }

            var aggregate = exception as AggregateException;
            if (aggregate != null)
            {
                foreach (var inner in aggregate.InnerExceptions)
                {
                    if (IsResourceExhaustion(inner, depth + 1))
                    {
                        return true;
                    }
                }

                // Once every inner exception has been searched, the method stops here instead of
                // also following InnerException, which for an AggregateException is its first
                // inner exception.
                return false;
            }

            return IsResourceExhaustion(exception.InnerException, depth + 1);
        }
    }
}
