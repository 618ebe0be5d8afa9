using System;
using System.Threading;
using System.Windows.Controls;
using WindowsPhone;
using Xunit;

namespace TwinsLand.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartShowsTheSplashThenTheMenuInAzerbaijani()
        {
            Phone.Start(splashShown: false);
            Assert.Equal(new[] { "LayoutRoot", "img /ImagesForApp/Sponsor.png" }, Phone.Shown());

            // A garbage collection during the splash must not stop its timer.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.True(Host.WaitForWork(10000));
            Host.RunQueue();

            Assert.Equal(new[] { "LayoutRoot", "ContentPane", "Path_1", "TextBlockLang Parametrlər", "Path_0", "TextBlockPlay Oyna",
                "Path", "TextBlockTutorial Öyrədici", "TextBlockAbout Haqqımızda" }, Phone.Shown());
        }
    }
}
