/*
 * Holds shared read-only settings: the main thread name, the log field separator, log and settings
 * file names, a three-second default refresh interval, the exact timestamp pattern and a page
 * limit.
 */
using System;

namespace ELDALIN.LogSharp.Common
{
    public static class Consts
    {
        public static readonly string MainThreadName = "LV_UI";
        public static readonly char LogFieldSeperator = '|';
        public static readonly string LogFileExtension = "log#";
        public static readonly TimeSpan DefaultRefreshInterval = TimeSpan.FromSeconds(3);
        public static readonly string TimeStampFormatString = "yyyy-MM-dd HH-mm-ss,fff";
        /// <summary>
        /// Built from the extension, so it reads "SessionInfo.log#".
        /// </summary>
        public static readonly string SessionInfoFileName = "SessionInfo." + LogFileExtension;
        public static readonly string DefaultLogCategoryName = "Default";

        public static readonly string FavoritesSettingsFileName = "Favorites.xml";
        public static readonly string LayoutSettingsFileName = "Layout.xml";

        public static readonly Int32 MaxLoadedPages = 5;
    }
}
