/*
 * Provides an assertion helper that can log a failure and throw EnsureFailed.
 */
using System;

namespace Common
{
    public static class Ensure
    {
        /// <summary>
        /// Only a non-null true passes; null counts as failure. Logging needs both a logger and a
        /// non-blank message. With throwException false, a failure returns quietly after any
        /// logging.
        /// </summary>
        public static void IsTrue(bool? boolValue, string errorMessage = null, bool throwException = true, LogManagerType logManager = null)
        {
            if (boolValue.HasValue && boolValue.Value)
            {
                return;
            }
            else
            {
                if (logManager != null &&
                    !string.IsNullOrWhiteSpace(errorMessage))
                {
                    LogManagerType.LogError(logManager, errorMessage);
                }

                if (throwException)
                {
                    throw new EnsureFailed(errorMessage);
                }
            }
        }
    }

    [Serializable]
    public class EnsureFailed : Exception
    {
        public EnsureFailed()
        {
        }

        public EnsureFailed(string errorMessage)
            : base(errorMessage)
        {
        }

        public EnsureFailed(string errorMessage, Exception ex)
            : base(errorMessage, ex)
        {
        }
    }
}
