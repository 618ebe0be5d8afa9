using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WindowsPhone;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TwinsLand.Tests
{
    /// <summary>
    /// Starts the app on the stand-in as the phone does, from the settings a test asks for.
    /// </summary>
    internal static class Phone
    {
        public static StringWriter Start(string lang = null, int players = 0, string sound = null, int level = 0, bool splashShown = true)
        {
            Parameters.lang = lang;
            Parameters.spormp = players;
            Parameters.sound = sound;
            Parameters.level = level;
            Parameters.Sponsor_or_Not = splashShown;
            var output = new StringWriter();
            Host.Output = output;
            Host.Start(new App());
            return output;
        }

        public static T Find<T>(string name) => (T)Host.Page.FindName(name);

        /// <summary>
        /// What the screen shows: each element's name, text and picture.
        /// </summary>
        public static List<string> Shown() => Host.Screen()
            .Select(s => string.Join(" ", new[] { (s.Element as FrameworkElement).Name, Host.Text(s.Element), Host.Picture(s.Element) }.Where(w => w != null)))
            .ToList();

        /// <summary>
        /// The face-down cards that a tap reaches, each with the picture under it.
        /// </summary>
        public static List<(Image Back, string Face)> Cards() => Host.Screen()
            .Where(s => s.Tappable && s.Element is Image image && image.Name?.StartsWith("cardBack") == true)
            .Select(s => ((Image)s.Element, Host.Picture(Find<UIElement>("grid" + ((Image)s.Element).Name.Substring(8)))))
            .ToList();

        public static void Match()
        {
            var pair = Cards().GroupBy(c => c.Face).First(g => g.Count() == 2).ToList();
            Host.Tap(pair[0].Back);
            Host.Tap(pair[1].Back);
        }

        public static void Miss()
        {
            var cards = Cards();
            Host.Tap(cards[0].Back);
            Host.Tap(cards.First(c => c.Face != cards[0].Face).Back);
        }
    }
}
