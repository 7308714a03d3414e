/*
 * Exposes the native clock library's calls for reading and setting the frequency, the performance
 * level and the frequency-scaling state as static P/Invoke methods, alongside two coredll.dll
 * shell calls. The library imports hand their native results straight back to the caller.
 * GetSpecialFolderPath and CreateShortcut wrap the shell calls so callers pass and receive
 * ordinary strings and bools instead of filling StringBuilder buffers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LeoClockGui
{
    /// <summary>
    /// Thin wrapper around the Leo Clock Lib native methods
    /// </summary>
    static class NativeMethods
    {
        #region DLL imports
        [DllImport("LeoClockLib.dll")]
        public static extern bool Initialize();

        [DllImport("LeoClockLib.dll")]
        public static extern bool Deinitialize();

        /// <summary>
        /// The frequency comes back as a raw unsigned value, the same type SetQsd8x50Frequency
        /// takes.
        /// </summary>
        [DllImport("LeoClockLib.dll")]
        public static extern UInt32 GetQsd8x50Frequency();
        
        [DllImport("LeoClockLib.dll")]
        public static extern bool SetQsd8x50Frequency(UInt32 lval);

        [DllImport("LeoClockLib.dll")]
        public static extern bool DisableFrequencyScaling();

        [DllImport("LeoClockLib.dll")]
        public static extern bool EnableFrequencyScaling();

        [DllImport("LeoClockLib.dll")]
        public static extern bool SetPerformanceLevel(UInt32 perfLevel);

        [DllImport("LeoClockLib.dll")]
        public static extern UInt32 GetCurrentPerformanceLevel();
        
        [DllImport("LeoClockLib.dll")]
        public static extern UInt32 GetMaxPerformanceLevel();
        
        [DllImport("LeoClockLib.dll")]
        public static extern UInt32 GetMinPerformanceLevel();

        [DllImport("LeoClockLib.dll")]
        public static extern bool IsFrequencyScalingEnabled();

        /// <summary>
        /// Returns the path of a special folder on the local device.
        /// </summary>
        [DllImport("coredll.dll")]
        static extern int SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder lpszPath, SpecialFolders nFolder, int fCreate);
        /// <summary>
        /// Each member is passed unchanged as the nFolder argument of SHGetSpecialFolderPath, so
        /// its number must be the one the shell expects for that folder.
        /// </summary>
        public enum SpecialFolders
        {
            ProgramFiles = 0x0026,
            /// <summary>\Windows\</summary>
            Windows = 0x0024,
            /// <summary>\Windows\StartUp</summary>
            Startup = 0x0007,
            /// <summary>\Windows\Start Menu </summary>
            Startmenu = 0x000B,
            /// <summary>\Windows\Start Menu\Programs</summary>
            Programs = 0x0002,
            /// <summary>\Windows\Fonts</summary>
            Fonts = 0x0014,
            /// <summary>\Windows\Favorites</summary>
            Favorites = 0x0006,
            /// <summary>\My Documents</summary>
            Personal = 0x0005,
            /// <summary>\My Documents\My Music</summary>
            Music = 0x000D,
            /// <summary>\My Documents\My Pictures</summary>
            Pictures = 0x0027,
            /// <summary>\My Documents\My Videos</summary>
            Videos = 0x000E
        }

        /// <summary>
        /// Kept private; callers go through CreateShortcut, which builds both StringBuilder
        /// arguments from strings.
        /// </summary>
        [DllImport("coredll.dll")]
        static extern int SHCreateShortcut(StringBuilder szShortcut, StringBuilder szTarget);

        /// <summary>
        /// Internally calls the SHGetSpecialFolderPath() native method in coredll.dll.
        /// </summary>
        /// <param name="folder">Specifies the special folder.</param>
        /// <param name="createIfNotExists">If true, create the folder if it does not exist.</param>
        /// <returns>The path of the special folder.</returns>
        public static string GetSpecialFolderPath(SpecialFolders folder, bool createIfNotExists)
        {
            // This is the output buffer the native call writes the path into. Its capacity of 255
            // characters limits how long a returned path can be.
            StringBuilder result = new StringBuilder(255);

            // Make the API call
            SHGetSpecialFolderPath(IntPtr.Zero, result, folder, createIfNotExists ? 1 : 0);

            return result.ToString();
        }

        /// <summary>
        /// Create a shortcut at the given path for the given target.
        /// </summary>
        public static bool CreateShortcut(string shortcutPath, string targetPath)
        {
            StringBuilder szShortcut = new StringBuilder(shortcutPath);
            // The quotes keep a target path that contains spaces together as one target, so a path
            // under Program Files is not split at the space.
            StringBuilder szTarget = new StringBuilder("\"" + targetPath + "\"");
            // Converts the native int to a bool: any result above zero counts as success, and zero
            // or a negative value counts as failure.
            return NativeMethods.SHCreateShortcut(szShortcut, szTarget) > 0;
        }
        #endregion
    }
}
