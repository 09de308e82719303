/*
 * Checks that Localize takes the UI culture from the STUDIO_LANGUAGE environment variable, except
 * for English, and restores both the variable and the thread's UI culture afterwards.
 */
using System;
using System.Globalization;
using System.Threading;
using Studio.Libraries.Globalization;
using Xunit;

namespace Studio.Libraries.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void LocalizeTakesStudiosLanguageUnlessItIsEnglish()
        {
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Starting from the invariant culture makes an unchanged culture visible after the
                // en-GB call.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                Environment.SetEnvironmentVariable("STUDIO_LANGUAGE", "en-GB");
                Localization.Localize();
                Assert.Equal(CultureInfo.InvariantCulture, Thread.CurrentThread.CurrentUICulture);

                Environment.SetEnvironmentVariable("STUDIO_LANGUAGE", "de-DE");
                Localization.Localize();
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                // Cleared in finally so other tests on this process don't see the variable.
                Environment.SetEnvironmentVariable("STUDIO_LANGUAGE", null);
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }
    }
}
