/*
 * Drives single-player play through Phone and Host: each test sets Parameters by starting the app,
 * taps Path_0 to open the game, then checks the dealt cards, the visible balloons and the sound
 * lines written to the returned output. Parameters, Host and the page are static and shared, so
 * each test starts the app again and the tests run one at a time. Matches and misses go through
 * Phone.Match and Phone.Miss, which choose cards by the picture under each back.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WindowsPhone;
using Xunit;

namespace TwinsLand.Tests
{
    public class CampaignTests
    {
        /// <summary>
        /// Sound lines are counted by comparing each trimmed output line with this text, so three
        /// matches in level one must give exactly three.
        /// </summary>
        private const string Magic = "♪ /Twinsland;component/Sounds/magic.mp3";

        /// <summary>
        /// A lost balloon stays in the panel but is hidden, so the count takes only visible
        /// children.
        /// </summary>
        private static int Balloons() => Phone.Find<StackPanel>("StackPanelBaloons").Children.Count(b => b.Visibility == Visibility.Visible);

        [Fact]
        public void PlayOpensLevelOneWhosePairsLeadToTheNextLevel()
        {
            var output = Phone.Start();
            Host.Tap("Path_0");
            Assert.IsType<CampaignMode>(Host.Page);
            Assert.Equal(6, Phone.Cards().Count);
            Assert.Equal(3, Balloons());

            for (int i = 0; i < 3; i++)
                Phone.Match();
            // Splitting on '\n' and trimming each line lets a line still equal this text when the
            // newline was "\r\n".
            Assert.Equal(3, output.ToString().Split('\n').Count(l => l.Trim() == Magic));
            Assert.Contains("Next Level", Phone.Shown());

            // The second child of the panel is the button that is tapped; Tap returns false when
            // the tap reaches nothing.
            Assert.True(Host.Tap((Image)Phone.Find<StackPanel>("StackPanelNextLevel").Children[1]));
            Assert.Equal(2, Parameters.level);
            Assert.Equal(12, Phone.Cards().Count);

            Host.Back();
            Assert.IsType<MainPage>(Host.Page);
            Host.Back();
            Assert.True(Host.Exited);
        }

        /// <summary>
        /// Levels one to four deal 6, 12, 18 and 28 cards; level seven deals 6, as level one does.
        /// </summary>
        [Theory]
        [InlineData(1, 6)]
        [InlineData(2, 12)]
        [InlineData(3, 18)]
        [InlineData(4, 28)]
        [InlineData(7, 6)]
        public void EachLevelDealsItsCardsInPairsOfOneThemeWithABalloonAPair(int level, int cards)
        {
            Phone.Start(level: level);
            Host.Tap("Path_0");

            var dealt = Phone.Cards();
            Assert.Equal(cards, dealt.Count);
            Assert.Equal(cards / 2, Balloons());
            Assert.All(dealt.GroupBy(c => c.Face), pair => Assert.Equal(2, pair.Count()));
            // A face such as "/Twinsland;component/ImagesForCards/Football/x.png" splits into "",
            // "Twinsland;component", "ImagesForCards", "Football" and so on, so index 3 is the
            // theme folder, and only one theme may appear.
            Assert.Single(dealt.Select(c => c.Face.Split('/')[3]).Distinct());
            if (cards == 6)
            {
                Assert.Equal(1, Parameters.level);
                // Substring(8) drops "cardBack", so cardBack16 gives 16; for levels one and seven
                // the cards must sit in these six slots, and Parameters.level must read 1.
                Assert.Equal(new[] { 16, 17, 18, 23, 24, 25 }, dealt.Select(c => int.Parse(c.Back.Name.Substring(8))).OrderBy(n => n));
            }
        }

        [Fact]
        public void AMissCostsABalloonAndTheNextMatchGivesItBack()
        {
            var output = Phone.Start(sound: "Off");
            Host.Tap("Path_0");
            var cards = Phone.Cards();

            Phone.Miss();
            // The deal must survive leaving the app and coming back: six cards, with the miss
            // still costing a balloon.
            Host.SwitchAwayAndBack();
            Assert.Equal(6, Phone.Cards().Count);
            Assert.Equal(2, Balloons());

            Host.Tap(cards[0].Back);
            // A card already turned cannot be tapped again.
            Assert.False(Host.Tap(cards[0].Back));
            Host.Tap(cards.Last(c => c.Face == cards[0].Face).Back);
            Assert.Equal(3, Balloons());
            Assert.DoesNotContain("♪", output.ToString());
        }

        [Fact]
        public void LosingEveryBalloonShowsTryAgainWhoseReplayDealsTheSameLevelAnew()
        {
            Phone.Start(level: 1);
            Host.Tap("Path_0");
            // Each miss costs one of the three balloons, so three misses end the level.
            for (int i = 0; i < 3; i++)
                Phone.Miss();

            Assert.Empty(Phone.Cards());
            Assert.Contains("Try Again", Phone.Shown());
            Assert.True(Host.Tap((Image)Phone.Find<StackPanel>("StackPanelRestart").Children[1]));
            Assert.Equal(1, Parameters.level);
            Assert.Equal(6, Phone.Cards().Count);
            Assert.Equal(3, Balloons());
        }

        [Fact]
        public void WinningLevelFourShowsYouWinWhoseReplayStartsLevelOne()
        {
            Phone.Start(level: 4);
            Host.Tap("Path_0");
            // Fourteen matches clear all 28 cards of level four.
            for (int i = 0; i < 14; i++)
                Phone.Match();

            Assert.Contains("You Win!", Phone.Shown());
            Assert.DoesNotContain("Next Level", Phone.Shown());
            Assert.True(Host.Tap((Image)Phone.Find<StackPanel>("stackPanelWin").Children[1]));
            Assert.Equal(1, Parameters.level);
            Assert.Equal(6, Phone.Cards().Count);
        }
    }
}
