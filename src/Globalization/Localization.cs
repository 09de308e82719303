/*
 * Reads the current language name from a native toolkit and, unless it is empty or contains "en",
 * makes it the UI culture of the calling thread.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;

namespace Studio.Libraries.Globalization
{
    public static class Localization
    {

        [DllImport("StudioToolkit.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr UNGetCurrentLanguage(IntPtr pszLang, int len);

        private static String GetCurrentLanguage()
        {
            int n = 21;
            // Allocates room for 21 UTF-16 characters (42 bytes) for the native call to fill, then
            // frees it after copying the text out.
            IntPtr pszString = Marshal.AllocCoTaskMem(n * 2);
            UNGetCurrentLanguage(pszString, n);
            String language = Marshal.PtrToStringUni(pszString);
            Marshal.FreeCoTaskMem(pszString);
            return language;
        }

        public static void Localize()
        {
            String language = GetCurrentLanguage();
            // For example, "en-GB" or an empty result leaves the culture unchanged, while "de-DE"
            // sets it.
            if (language.Length > 0 && !language.ToLower().Contains("en"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
            }
        }
    }
}
