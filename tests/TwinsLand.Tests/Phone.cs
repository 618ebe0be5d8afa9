using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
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
    }
}
