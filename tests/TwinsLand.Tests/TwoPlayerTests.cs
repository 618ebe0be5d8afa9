/*
 * Plays the two-player game: StartGame starts the app with two players, opens the theme chooser
 * through Path_0 and picks the Football theme. The turn is read from the yellow foreground of a
 * player's name and the scores from the two score blocks. A match scores and keeps the turn, while
 * a miss passes it, so the order of Phone.Match and Phone.Miss decides the score; for example,
 * seven matches, a miss and seven more give a draw.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using WindowsPhone;
using Xunit;

namespace TwinsLand.Tests
{
    public class TwoPlayerTests
    {
        /// <summary>
        /// Written to the output when a player wins with the sound on.
        /// </summary>
        private const string Clap = "♪ /Sounds/Clap.mp3";

        private static System.IO.StringWriter StartGame(string lang = null, string sound = null)
        {
            var output = Phone.Start(lang: lang, players: 2, sound: sound);
            Host.Tap("Path_0");
            Host.Tap("ImageFootball");
            return output;
        }

        private static string Text(string name) => Phone.Find<TextBlock>(name).Text;

        /// <summary>
        /// The player whose turn it is has the name drawn in yellow.
        /// </summary>
        private static bool Highlighted(string name) => ((SolidColorBrush)Phone.Find<TextBlock>(name).Foreground).Color.Equals(Colors.Yellow);

        [Fact]
        public void EachThemePictureOpensTheGameWithThatThemesPairs()
        {
            Phone.Start(players: 2);
            Host.Tap("Path_0");
            // On the theme page every tappable element is a theme picture, and there must be
            // eight.
            var themes = Host.Screen().Where(s => s.Tappable).Select(s => ((Image)s.Element).Name).ToList();
            Assert.Equal(8, themes.Count);
            foreach (string theme in themes)
            {
                Assert.True(Host.Tap(theme));
                var cards = Phone.Cards();
                Assert.Equal(28, cards.Count);
                Assert.All(cards.GroupBy(c => c.Face), pair => Assert.Equal(2, pair.Count()));
                // Substring(5) drops "Image", so ImageFootball must deal only faces from the
                // Football folder.
                Assert.All(cards, c => Assert.StartsWith("/Twinsland;component/ImagesForCards/" + theme.Substring(5) + "/", c.Face));
                Host.Back();
            }
        }

        [Fact]
        public void AMatchScoresAndKeepsTheTurnAndAMissPassesIt()
        {
            var output = StartGame(lang: "Aze");
            Assert.Equal("Oyunçu 1", Text("TextBlockPlayer1Name"));
            Assert.Equal("Oyunçu 2", Text("TextBlockPlayer2Name"));
            Assert.True(Highlighted("TextBlockPlayer1Name"));

            Phone.Match();
            Assert.Equal("1", Text("TextBlockPLayer1"));
            Assert.Contains("♪ /Sounds/Magic.mp3", output.ToString());
            Assert.Equal(26, Phone.Cards().Count);
            var dealt = Phone.Cards();
            Host.SwitchAwayAndBack();
            // The same cards, with the same faces, must be dealt after leaving the app and coming
            // back.
            Assert.Equal(dealt, Phone.Cards());

            var turned = Phone.Cards()[0].Back;
            Host.Tap(turned);
            Assert.False(Host.Tap(turned));
            // Picks a card whose face differs from the turned one, so the pair misses and the turn
            // passes.
            Host.Tap(Phone.Cards().First(c => c.Face != Host.Picture(Phone.Find<Grid>("grid" + turned.Name.Substring(8)))).Back);
            // A miss turns both cards face down again, leaving the 26 cards that were there
            // before.
            Assert.Equal(26, Phone.Cards().Count);
            Assert.True(Highlighted("TextBlockPlayer2Name"));
            Assert.False(Highlighted("TextBlockPlayer1Name"));

            Phone.Match();
            Assert.Equal("1", Text("TextBlockPLayer2"));

            Host.Back();
            Assert.IsType<ChooseTheme>(Host.Page);
            Host.Back();
            Assert.IsType<MainPage>(Host.Page);
        }

        [Fact]
        public void APlayerWithMorePairsWinsWithTheClap()
        {
            var output = StartGame(lang: "Eng");
            // Matches keep the turn, so player 1 takes all 14 pairs.
            for (int i = 0; i < 14; i++)
                Phone.Match();

            Assert.Contains("TextBlockWinner Player 1", Phone.Shown());
            Assert.Contains(Clap, output.ToString());
        }

        [Fact]
        public void SevenPairsEachIsADrawAndSoundOffPlaysNothing()
        {
            var output = StartGame(sound: "Off");
            for (int i = 0; i < 7; i++)
                Phone.Match();
            // The miss passes the turn, so player 2 takes the last seven pairs, for seven each.
            Phone.Miss();
            for (int i = 0; i < 7; i++)
                Phone.Match();

            Assert.Equal("Player 2", Text("TextBlockPlayer2Name"));
            Assert.Contains("Draw", Phone.Shown());
            Assert.DoesNotContain("TextBlockWinner", string.Join("\n", Phone.Shown()));
            // With the sound off nothing at all is written to the output.
            Assert.Equal("", output.ToString());
        }

        [Fact]
        public void ReplayDealsAnewFaceDownFromNilToNilWithPlayerOneToPlay()
        {
            StartGame(lang: "Aze");
            // The opening miss hands the turn to player 2, who then takes all 14 pairs and wins.
            Phone.Miss();
            for (int i = 0; i < 14; i++)
                Phone.Match();
            Assert.Contains("TextBlockWinner Oyunçu 2", Phone.Shown());

            Assert.True(Host.Tap((Image)Phone.Find<StackPanel>("StackPanelWhoWin").Children[1]));
            Assert.DoesNotContain("TextBlockWinner Oyunçu 2", Phone.Shown());
            var cards = Phone.Cards();
            Assert.Equal(28, cards.Count);
            Assert.All(cards.GroupBy(c => c.Face), pair => Assert.Equal(2, pair.Count()));
            // Replay resets both scores to "0" and gives the first turn to player 1.
            Assert.Equal(("0", "0"), (Text("TextBlockPLayer1"), Text("TextBlockPLayer2")));
            Assert.True(Highlighted("TextBlockPlayer1Name"));
            Assert.False(Highlighted("TextBlockPlayer2Name"));
            Phone.Match();
            Assert.Equal("1", Text("TextBlockPLayer1"));
        }
    }
}
