/*
 * Checks the menu, the options, the tutorial, the About Us links and the rotation rules, starting
 * the app through Phone.Start and acting through Host. The splash test waits on Host's work queue
 * and runs it by hand, because the splash advances only by a timer. The option tests read the
 * pictures of the six option images, whose file names show which choice is on, and they check that
 * the choices outlast a trip back to the menu.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using WindowsPhone;
using Xunit;

namespace TwinsLand.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// In order, the language pair, the player pair and the sound pair; OptionPictures keeps
        /// this order.
        /// </summary>
        private static readonly string[] Pictures = { "imageAze", "imageEng", "imageOnePlayer", "imageTwoPlayer", "imageOn", "imageOff" };

        /// <summary>
        /// Keeps what follows the first 13 characters of each picture's path, the part the
        /// assertions list.
        /// </summary>
        private static string[] OptionPictures() => Pictures.Select(n => Host.Picture(Phone.Find<Image>(n)).Substring(13)).ToArray();

        [Fact]
        public void StartShowsTheSplashOnceThenTheMenuInAzerbaijaniWhoseBackLeaves()
        {
            Phone.Start(splashShown: false);
            // With the splash not yet shown, the page holds only the root and the sponsor picture.
            Assert.Equal(new[] { "LayoutRoot", "img /ImagesForApp/Sponsor.png" }, Phone.Shown());

            // A garbage collection during the splash must not stop its timer.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Waits up to 10000 for the splash timer to queue work; RunQueue then runs that work
            // on this thread, and the menu replaces the splash.
            Assert.True(Host.WaitForWork(10000));
            Host.RunQueue();

            // A null language shows the menu in Azerbaijani.
            var menu = new[] { "LayoutRoot", "ContentPane", "Path_1", "TextBlockLang Parametrlər", "Path_0", "TextBlockPlay Oyna",
                "Path", "TextBlockTutorial Öyrədici", "TextBlockAbout Haqqımızda" };
            Assert.Equal(menu, Phone.Shown());
            Host.Tap("Path_0");
            Host.Back();
            Assert.Equal(menu, Phone.Shown());
            Host.Back();
            Assert.True(Host.Exited);
        }

        [Fact]
        public void OptionsSettleTheDefaultsAndKeepTheChoicesThatTheMenuFollows()
        {
            Phone.Start();
            Host.Tap("Path_1");
            // Opening the options turns the unset values into their defaults: a null language
            // becomes "Aze", zero players becomes 1, and a null sound becomes "On".
            Assert.Equal(("Aze", 1, "On"), (Parameters.lang, Parameters.spormp, Parameters.sound));
            Assert.Equal(new[] { "Aze.png", "Eng.png", "1oyuncu.png", "2oyuncuoff.png", "on.png", "off.png" }, OptionPictures());

            Host.Tap("imageEng");
            Assert.Equal(new[] { "Aze2.png", "Eng2.png", "1playeron.png", "2playeroff.png", "on.png", "off.png" }, OptionPictures());
            Host.Tap("imageTwoPlayer");
            Host.Tap("imageOff");
            var chosen = new[] { "Aze2.png", "Eng2.png", "1playerOff.png", "2playerOn.png", "on2.png", "off2.png" };
            Assert.Equal(chosen, OptionPictures());

            Host.Back();
            // The menu texts follow the English choice, leading spaces included.
            Assert.Equal(new[] { "    Options", "Play", "Tutorial", "  About Us" },
                new[] { "TextBlockLang", "TextBlockPlay", "TextBlockTutorial", "TextBlockAbout" }.Select(n => Phone.Find<TextBlock>(n).Text));
            Host.Tap("Path_1");
            Assert.Equal(chosen, OptionPictures());
        }

        [Fact]
        public void ThePlayerPicturesFollowTheLanguage()
        {
            Phone.Start(lang: "Eng", players: 2, sound: "Off");
            Host.Tap("Path_1");
            Host.Tap("imageAze");
            // With Azerbaijani chosen the player pictures use the "oyuncu" names, while English
            // uses "player"; the chosen side ends in on or On.
            Assert.Equal(new[] { "Aze.png", "Eng.png", "1oyuncuOff.png", "2oyuncuon.png", "on2.png", "off2.png" }, OptionPictures());
            Host.Tap("imageOnePlayer");
            Assert.Equal(new[] { "Aze.png", "Eng.png", "1oyuncu.png", "2oyuncuoff.png", "on2.png", "off2.png" }, OptionPictures());
        }

        [Theory]
        [InlineData("Eng", "The game gives you a chance")]
        [InlineData(null, "Oyun sizə öz yaddaşınızı")]
        public void TheTutorialShowsTheRulesInTheChosenLanguage(string lang, string start)
        {
            Phone.Start(lang: lang);
            Host.Tap("Path");
            Assert.StartsWith(start, Phone.Find<TextBlock>("TextBlockAbout").Text);
        }

        [Fact]
        public void EachAboutUsPictureOpensItsAddress()
        {
            var output = Phone.Start();
            Host.Tap("TextBlockAbout");
            foreach (string picture in new[] { "ImageTwitter", "ImageFacebook", "ImageGooglePlus", "ImageLinkedn" })
                Assert.True(Host.Tap(picture));
            // Each tap writes one "browser:" line to the output; RemoveEmptyEntries drops the
            // empty piece after the last newline.
            Assert.Equal(new[] { "browser: twitter.com/sampledeveloper", "browser: facebook.com/sampledeveloper",
                "browser: plus.google.com/000000000000000000000/posts?hl=en", "browser: linkedin.com/pub/sample-developer/00/00/000" },
                output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void TheMenuFollowsEveryOrientationButLandscapeLeft()
        {
            Phone.Start();
            // LandscapeLeft is refused both from Portrait and from LandscapeRight, while the other
            // orientations are followed.
            Host.Rotate(PageOrientation.LandscapeLeft);
            Assert.Equal(PageOrientation.Portrait, Host.Page.Orientation);
            Host.Rotate(PageOrientation.LandscapeRight);
            Assert.Equal(PageOrientation.LandscapeRight, Host.Page.Orientation);
            Host.Rotate(PageOrientation.LandscapeLeft);
            Assert.Equal(PageOrientation.LandscapeRight, Host.Page.Orientation);
            Host.Rotate(PageOrientation.PortraitDown);
            Assert.Equal(PageOrientation.PortraitDown, Host.Page.Orientation);
        }
    }
}
