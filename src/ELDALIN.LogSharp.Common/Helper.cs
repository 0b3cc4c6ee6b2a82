/*
 * Static guard and parsing helpers: a null check that throws ArgumentNullException with a
 * formatted message, a probe for whether a file can be opened exclusively, and two exact-format
 * timestamp parsers that differ only in how they handle failure.
 */
using System;
using System.IO;

namespace ELDALIN.LogSharp.Common
{
    public static class Helper
    {
        public static void AssertNotNull(object pObj)
        {
            AssertNotNull(pObj, "Object is null");
        }

        /// <summary>
        /// The message is formatted only when pObj is null, and then placeholders that do not match
        /// pArgs raise FormatException instead.
        /// </summary>
        public static void AssertNotNull(object pObj, string pMessage, params object[] pArgs)
        {
            if (pObj != null)
                return;

            string msg = string.Format(pMessage, pArgs);

            throw new ArgumentNullException(null, msg);
        }

        /// <summary>
        /// Throws when the name is null or the file is missing; returns true only when an exclusive
        /// read-write open fails with IOException, while other exceptions, such as access denial,
        /// propagate.
        /// </summary>
        public static bool IsFileLocked(string pFileName)
        {
            if (pFileName == null)
                throw new ArgumentNullException("pFileName");

            if (!File.Exists(pFileName))
                throw new ApplicationException("File does not exist: " + pFileName);

            FileInfo file = new FileInfo(pFileName);
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                // Closing here releases the probe's own handle, so the check leaves the file
                // unlocked.
                if (stream != null)
                    stream.Close();
            }

            return false;
        }

        public static DateTime ParseTimeStampMustExist(String pString, String pFormat)
        {
            DateTime dateTime;
            bool parseSuccess = DateTime.TryParseExact(pString, pFormat, null, System.Globalization.DateTimeStyles.None, out dateTime);

            if (!parseSuccess)
            {
                String errorString = String.Format("Not a legal timestamp format: {0}. Format should be {1}", pString, pFormat);
                throw new ApplicationException(errorString);
            }
            
            return dateTime;
        }

        /// <summary>
        /// Same parsing as ParseTimeStampMustExist, but DateTime.MinValue marks failure, so callers
        /// compare against it rather than catch.
        /// </summary>
        public static DateTime ParseTimeStamp(String pString, String pFormat)
        {
            DateTime dateTime;
            bool parseSuccess = DateTime.TryParseExact(pString, pFormat, null, System.Globalization.DateTimeStyles.None, out dateTime);
            if (!parseSuccess)
            {
                return DateTime.MinValue;
            }
            return dateTime;
        }
    }
}
