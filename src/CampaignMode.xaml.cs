/*
 * Runs one level of a pair-matching card game on a board of four rows by seven columns, whose
 * slots are numbered 1 to 28. On arrival the page sizes the rows and columns for Parameters.level,
 * hides unused slots and shows one balloon per pair. It then deals each pair a distinct picture
 * from one randomly chosen theme onto two free slot grids. A tapped card back flips, and
 * Storyboard_Completed either remembers it as the first of a pair or compares the two pictures by
 * image URI. A match hides both cards and may restore a balloon, and a miss turns them back and
 * hides a balloon; all pairs found or as many net misses as balloons brings up the next-level, win
 * or restart panel, and two tap handlers replay or advance by reloading this page.
 */
namespace TwinsLand
{
    using Microsoft.Phone.Controls;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Threading;
    using Microsoft.Phone.Shell;


    public partial class CampaignMode : PhoneApplicationPage
    {
        /// <summary>
        /// The grid of the card tapped most recently, set by cardBack1_Tap. CurrName holds its
        /// name, which the mismatch callback uses to find its visual state by adding an underscore.
        /// </summary>
        private Grid CurrGrid1 = null;
        /// <summary>
        /// Holds the first card of a pair once its flip has completed. While it is null, the next
        /// completed flip is taken as a first card; it is cleared after a non-final match or by
        /// Storyboard_Completed_1.
        /// </summary>
        private Grid PreviousGrid1 = null;
        private string CurrName = string.Empty;
        private string PrevName = string.Empty;
        /// <summary>
        /// The balloons shown for this level, one per pair, in StackPanelBaloons order. balonsayi
        /// is their count, which is both the number of pairs to match and the number of net misses
        /// that ends the level.
        /// </summary>
        private List<Image> blns = new List<Image>();
        private int balonsayi = 0;
        /// <summary>
        /// dogrutapdi counts matched pairs. yanlistapdi counts misses, less one for each match made
        /// while balonitirmeindexi is above zero.
        /// </summary>
        private int dogrutapdi = 0;
        private int yanlistapdi = 0;
        /// <summary>
        /// Index into blns of the balloon last hidden. It rises on every miss and falls on every
        /// match that restores a balloon, exactly as yanlistapdi does, so the two are always equal.
        /// </summary>
        private int balonitirmeindexi = 0;
        /// <summary>
        /// Player for the match sound. OnNavigatedFrom detaches it and nulls it, so both paths of
        /// OnNavigatedTo build and attach a fresh one.
        /// </summary>
        private MediaElement mediaElementMagic = new MediaElement();

        // Konstruktör
        public CampaignMode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the board for Parameters.level. LayOutBoard must run before FillGrids, because it
        /// marks the hidden slots and fills blns, and balonsayi is read from blns afterwards.
        /// </summary>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Coming back to this page (the app was left and resumed) keeps its board, counts and
            // balloons; only the magic sound's player, removed on leaving, is added again.
            if (blns.Count > 0)
            {
                base.OnNavigatedTo(e);
                this.mediaElementMagic = new MediaElement();
                this.mediaElementMagic.AutoPlay = false;
                this.mediaElementMagic.Source = new Uri("/Twinsland;component/Sounds/magic.mp3", UriKind.Relative);
                LayoutRoot.Children.Add(this.mediaElementMagic);
                return;
            }
            // A fresh board starts visible, with the restart and next-level panels hidden.
            ContentPanel.Visibility = System.Windows.Visibility.Visible;
            StackPanelRestart.Visibility = System.Windows.Visibility.Collapsed;
            StackPanelNextLevel.Visibility = System.Windows.Visibility.Collapsed;
            // Cleared before LayOutBoard, which seeds it with the hidden slots so FillGrids never
            // deals a card into them.
            RandomGrids = new List<int>();
            blns = new System.Collections.Generic.List<System.Windows.Controls.Image>();

            if (Parameters.level == 2)
            {
                ContentPanel.Visibility = System.Windows.Visibility.Visible;
                int row0_Height = 0;
                int row1_Height = 0;
                int row2_Height = 111;
                int row3_Height = 111;
                int column0_width = 0;
                int column1_width = 111;
                int column2_width = 111;
                int column3_width = 111;
                int column4_width = 111;
                int column5_width = 111;
                int column6_width = 111;
                int GridsHeight = 100;
                int GridsWidth = 100;
                // Of the 28 slots, rows 0 and 1 (14) and column 0 of rows 2 and 3 (2 more) are
                // hidden, leaving 12 cards: 6 pairs and 6 balloons.
                var collapsedRows = new List<int> { 0, 1 };
                var collapsedCols = new List<int>() { 0 };
                LayOutBoard(row0_Height, row1_Height, row2_Height,
                    row3_Height, column0_width, column1_width,
                    column2_width, column3_width, column4_width,
                    column5_width, column6_width, GridsHeight,
                    GridsWidth, collapsedRows, collapsedCols);
                FillGrids();
                // Read after LayOutBoard has filled blns; FillGrids does not change it.
                balonsayi = blns.Count;
            }
            else if (Parameters.level == 3)
            {
                ContentPanel.Visibility = System.Windows.Visibility.Visible;
                int row0_Height = 0;
                int row1_Height = 110;
                int row2_Height = 110;
                int row3_Height = 110;
                int column0_width = 110;
                int column1_width = 110;
                int column2_width = 110;
                int column3_width = 110;
                int column4_width = 110;
                int column5_width = 110;
                int column6_width = 0;
                int GridsHeight = 105;
                int GridsWidth = 105;
                // Row 0 (7 slots) and column 6 of rows 1 to 3 (3 more) are hidden, leaving 18
                // cards: 9 pairs.
                var collapsedRows = new List<int> { 0 };
                var collapsedCols = new List<int>() { 6 };
                LayOutBoard(row0_Height, row1_Height, row2_Height,
                row3_Height, column0_width, column1_width,
                column2_width, column3_width, column4_width,
                column5_width, column6_width, GridsHeight,
                GridsWidth, collapsedRows, collapsedCols);
                FillGrids();
                balonsayi = blns.Count;
            }
            else if (Parameters.level == 4)
            {
                ContentPanel.Visibility = System.Windows.Visibility.Visible;
                int row0_Height = 95;
                int row1_Height = 95;
                int row2_Height = 95;
                int row3_Height = 95;
                int column0_width = 95;
                int column1_width = 95;
                int column2_width = 95;
                int column3_width = 95;
                int column4_width = 95;
                int column5_width = 95;
                int column6_width = 95;
                int GridsHeight = 90;
                int GridsWidth = 90;
                // Nothing is hidden, so all 28 slots are dealt: 14 pairs and 14 balloons.
                var collapsedRows = new List<int> { };
                var collapsedCols = new List<int>() { };
                LayOutBoard(row0_Height, row1_Height, row2_Height,
                row3_Height, column0_width, column1_width,
                column2_width, column3_width, column4_width,
                column5_width, column6_width, GridsHeight,
                GridsWidth, collapsedRows, collapsedCols);
                FillGrids();
                balonsayi = blns.Count;
            }
            else if (Parameters.level == 1)
            {
                ContentPanel.Visibility = System.Windows.Visibility.Visible;
                Parameters.level = 1;
                int row0_Height = 0;
                int row1_Height = 0;
                int row2_Height = 150;
                int row3_Height = 150;
                int column0_width = 0;
                int column1_width = 150;
                int column2_width = 150;
                int column3_width = 150;
                int column4_width = 0;
                int column5_width = 0;
                int column6_width = 0;
                int GridsHeight = 140;
                int GridsWidth = 140;
                // Rows 0 and 1 (14) and columns 0, 4, 5 and 6 of rows 2 and 3 (8 more) are hidden,
                // leaving a three by two block of 6 cards: 3 pairs.
                var collapsedRows = new List<int> { 0, 1 };
                var collapsedCols = new List<int>() { 0, 4, 5, 6 };
                LayOutBoard(row0_Height, row1_Height, row2_Height,
                    row3_Height, column0_width, column1_width,
                    column2_width, column3_width, column4_width,
                    column5_width, column6_width, GridsHeight,
                    GridsWidth, collapsedRows, collapsedCols);
                FillGrids();
                balonsayi = blns.Count;

            }
            else
            {
                // Any other level, such as 5 reached through Image_Tap after level 4, or 0, gets
                // level 1's layout and stores 1, so later increments count up from there.
                ContentPanel.Visibility = System.Windows.Visibility.Visible;
                Parameters.level = 1;
                int row0_Height = 0;
                int row1_Height = 0;
                int row2_Height = 150;
                int row3_Height = 150;
                int column0_width = 0;
                int column1_width = 150;
                int column2_width = 150;
                int column3_width = 150;
                int column4_width = 0;
                int column5_width = 0;
                int column6_width = 0;
                int GridsHeight = 140;
                int GridsWidth = 140;
                var collapsedRows = new List<int> { 0, 1 };
                var collapsedCols = new List<int>() { 0, 4, 5, 6 };
                LayOutBoard(row0_Height, row1_Height, row2_Height,
                    row3_Height, column0_width, column1_width,
                    column2_width, column3_width, column4_width,
                    column5_width, column6_width, GridsHeight,
                    GridsWidth, collapsedRows, collapsedCols);
                FillGrids();
                balonsayi = blns.Count;


            }



            // Reached only for a fresh board; the sound setup is the same as on the resume path.
            base.OnNavigatedTo(e);
            this.mediaElementMagic = new MediaElement();
            this.mediaElementMagic.AutoPlay = false;
            this.mediaElementMagic.Source = new Uri("/Twinsland;component/Sounds/magic.mp3", UriKind.Relative);
            LayoutRoot.Children.Add(this.mediaElementMagic);
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Stops the match sound and takes its player out of LayoutRoot while the page is not
            // shown.
            base.OnNavigatedFrom(e);
            this.mediaElementMagic.Stop();
            LayoutRoot.Children.Remove(this.mediaElementMagic);
            this.mediaElementMagic = null;
        }

        /// <summary>
        /// Slot numbers 1 to 28 that are hidden or already dealt. Both slot draw loops in FillGrids
        /// retry until they draw a number not in this list.
        /// </summary>
        private List<int> RandomGrids = new List<int>();
        /// <summary>
        /// One theme is used for the whole board. Each pass draws an unused picture number and two
        /// unused slot numbers, then gives both slots' grids one shared ImageBrush, so
        /// Storyboard_Completed can recognise the pair by its image URI.
        /// </summary>
        private void FillGrids()
        {
            List<string> usedNumbers = new List<string>();
            // Every Grid under ContentPanel. The pass count below is this total less count, the
            // number of hidden card backs.
            var AllGrids = GetLogicalChildCollection<Grid>(ContentPanel);
            string theme = "";
            Random themeRandom = new Random();
            // Picks 1 to 8. Each branch then replaces themeValue with the exclusive upper bound
            // of that theme's image numbers.
            int themeValue = themeRandom.Next(1, 9);
            if (themeValue == 1)
            {
                themeValue = 21;
                theme = "Football";
            }
            else if (themeValue == 2)
            {
                themeValue = 18;
                theme = "GameHeros";
            }
            else if (themeValue == 3)
            {
                themeValue = 18;
                theme = "SuperHeros";
            }
            else if (themeValue == 4)
            {
                themeValue = 19;
                theme = "Movies";
            }
            else if (themeValue == 5)
            {
                themeValue = 21;
                theme = "Symbols";
            }
            else if (themeValue == 6)
            {
                themeValue = 20;
                theme = "SeaAnimals";
            }
            else if (themeValue == 7)
            {
                themeValue = 20;
                theme = "Butterflies";
            }
            else if (themeValue == 8)
            {
                themeValue = 21;
                theme = "Logos";
            }

            // i steps by 2, so each pass deals one pair. With 12 to deal, i takes the values 0, 2
            // and so on up to 10, which is six passes; an odd total would round up to one extra
            // pass.
            for (int i = 0; i < (AllGrids.Count - count); i += 2)
            {
                Random rnd = new Random();
                int number;
                while (true)
                {
                    // Gives 1 to themeValue - 1. usedNumbers keeps every pair's image distinct.
                    // A theme with fewer images than pairs would never leave this loop. Level 4
                    // needs 14, and the smallest range is 1 to 17.
                    number = rnd.Next(1, themeValue);

                    if (!usedNumbers.Contains(number.ToString()))
                    {
                        usedNumbers.Add(number.ToString());
                        break;
                    }
                }
                int num;
                while (true)
                {
                    // Gives 1 to 28, the numbers in the grid names. Hidden slots are already in
                    // RandomGrids, so only visible slots not yet dealt are accepted.
                    num = rnd.Next(1, 29);
                    if (!RandomGrids.Contains(num))
                    {
                        RandomGrids.Add(num);
                        break;
                    }
                }
                ImageBrush front = new ImageBrush();
                // The theme folder plus the picture number. For example Movies and 7 give
                // ImagesForCards/Movies/7.png, and this URI is the string Storyboard_Completed
                // compares.
                front.ImageSource = new BitmapImage(new Uri("/Twinsland;component/ImagesForCards/" + theme + "/" + number + ".png", UriKind.Relative));
                front.Stretch = Stretch.Fill;
                Grid gridni = FindName("grid" + num) as Grid;
                gridni.Background = front;

                int anotherNum;
                while (true)
                {
                    anotherNum = rnd.Next(1, 29);

                    if (!RandomGrids.Contains(anotherNum))
                    {
                        RandomGrids.Add(anotherNum);
                        break;
                    }
                }
                Grid anotherGridni = FindName("grid" + anotherNum) as Grid;
                // The same brush object goes to both slots, so both hold one BitmapImage with one
                // UriSource.
                anotherGridni.Background = front;
                // Waits a millisecond before the next pass creates its own time-seeded Random.
                // Repeated draws are rejected by the retry loops in any case.
                Thread.Sleep(1);

            }
        }

        /// <summary>
        /// Sets the row heights and column widths, then shows every card back at GridsWidth by
        /// GridsHeight. It hides the backs in collapsedRows or collapsedCols and records their slot
        /// numbers in RandomGrids and count. Finally it shows one balloon per remaining pair and
        /// adds each one to blns.
        /// </summary>
        public void LayOutBoard(int row0_Height, int row1_Height,
            int row2_Height, int row3_Height, int column0_width, int column1_width,
            int column2_width, int column3_width, int column4_width,
            int column5_width, int column6_width, int GridsHeight,
            int GridsWidth, List<int> collapsedRows, List<int> collapsedCols)
        {
            row0.Height = new GridLength(row0_Height);
            row1.Height = new GridLength(row1_Height);
            row2.Height = new GridLength(row2_Height);
            row3.Height = new GridLength(row3_Height);
            column0.Width = new GridLength(column0_width);
            column1.Width = new GridLength(column1_width);
            column2.Width = new GridLength(column2_width);
            column3.Width = new GridLength(column3_width);
            column4.Width = new GridLength(column4_width);
            column5.Width = new GridLength(column5_width);
            column6.Width = new GridLength(column6_width);
            var AllCardBacks = GetLogicalChildCollection<Image>(ContentPanel);
            foreach (var item in AllCardBacks)
            {
                item.Height = GridsHeight;
                item.Width = GridsWidth;
                item.Visibility = System.Windows.Visibility.Visible;
                int row = (int)item.GetValue(Grid.RowProperty);
                int col = (int)item.GetValue(Grid.ColumnProperty);
                if (collapsedRows.Contains(row))
                {
                    item.Visibility = System.Windows.Visibility.Collapsed;
                    // Takes the characters after the eight letters of "cardBack", so cardBack17
                    // gives 17, the same number as grid17.
                    string num = item.Name.Substring(8);
                    if (!RandomGrids.Contains(Convert.ToInt32(num)))
                    {
                        RandomGrids.Add(Convert.ToInt32(num));
                        count++;
                    }

                }
                if (collapsedCols.Contains(col))
                {
                    item.Visibility = System.Windows.Visibility.Collapsed;
                    string num = item.Name.Substring(8);
                    // A slot in both a hidden row and a hidden column is already listed when it
                    // gets here, so count grows once per slot. At level 1, the slot in row 0,
                    // column 0 is counted only by the row check.
                    if (!RandomGrids.Contains(Convert.ToInt32(num)))
                    {
                        RandomGrids.Add(Convert.ToInt32(num));
                        count++;
                    }
                }
            }
            var AllGrids = GetLogicalChildCollection<Grid>(ContentPanel);
            foreach (var item in AllGrids)
            {
                item.Height = GridsHeight;
                item.Width = GridsWidth;

            }

            var AllBalloons = GetLogicalChildCollection<Image>(StackPanelBaloons);
            // Shows (card backs − hidden) / 2 balloons; at level 1, 28 backs with 22 hidden give
            // 3. Balloons past that index keep whatever visibility they already had.
            for (int i = 0; i < ((AllCardBacks.Count - count) / 2); i++)
            {
                AllBalloons[i].Visibility = System.Windows.Visibility.Visible;
                blns.Add(AllBalloons[i]);
            }
        }



        /// <summary>
        /// Only zeroed when the page is constructed, so LayOutBoard runs once per page instance.
        /// </summary>
        private int count = 0;//collapsed image sayisi
        private void Storyboard_Completed(object sender, EventArgs e)
        {
            // Taps were turned off by cardBack1_Tap and come back on here, so the next card can be
            // tapped.
            this.ContentPanel.IsHitTestVisible = true;

            if (PreviousGrid1 != null)
            {
                ImageBrush background1 = CurrGrid1.Background as ImageBrush;
                // The casts rely on both backgrounds being the ImageBrush with a BitmapImage
                // source that FillGrids set. Picture numbers within a board are distinct, so the
                // URIs match only for the two grids of one pair.
                string name1 = ((BitmapImage)background1.ImageSource).UriSource.ToString();
                ImageBrush background2 = PreviousGrid1.Background as ImageBrush;
                string name2 = ((BitmapImage)background2.ImageSource).UriSource.ToString();
                if (name1 == name2)
                {
                    dogrutapdi++;
                    // The sound plays unless Parameters.sound is exactly "Off".
                    if (Parameters.sound != "Off")
                        mediaElementMagic.Play();
                    CurrGrid1.Visibility = System.Windows.Visibility.Collapsed;
                    PreviousGrid1.Visibility = System.Windows.Visibility.Collapsed;

                    // All pairs are found. Level 4 shows the win panel and any other level shows
                    // the next-level panel.
                    if (dogrutapdi == balonsayi)
                    {
                        if (Parameters.level != 4)
                            StackPanelNextLevel.Visibility = System.Windows.Visibility.Visible;
                        else
                        {
                            stackPanelWin.Visibility = System.Windows.Visibility.Visible;
                        }
                        this.IsEnabled = true;
                    }
                    else
                    {
                        // A match cancels one miss: after two misses the index is 2, so blns[2] is
                        // shown again and both counters drop to 1. With no misses, nothing is
                        // restored.
                        if (balonitirmeindexi > 0)
                        {
                            blns[balonitirmeindexi].Visibility = System.Windows.Visibility.Visible;
                            balonitirmeindexi--;
                            yanlistapdi--;
                        }
                        PreviousGrid1 = null;
                    }
                   

                }
                else
                {

                    // The lambda below runs after this handler returns, so the balloon update and
                    // IsEnabled = true that follow it take effect first.
                    this.IsEnabled = false;

                    yanlistapdi++;
                    balonitirmeindexi++;
                    // Holds the UI thread for one second, shows both grids again with their backs
                    // collapsed, and starts the visual states named after each grid plus an
                    // underscore, such as grid5_. It reads PreviousGrid1 and PrevName, so this
                    // branch leaves them set, and Storyboard_Completed_1 clears the held card.
                    this.Dispatcher.BeginInvoke(() =>
                    {
                        this.ContentPanel.IsHitTestVisible = false;

                        Thread.Sleep(1000);
                        PreviousGrid1.Visibility = System.Windows.Visibility.Visible;
                        // Substring(4) strips "grid", so grid12 looks up cardBack12.
                        Image prevnameback = (this.FindName("cardBack" + PreviousGrid1.Name.Substring(4))) as Image;
                        CurrGrid1.Visibility = System.Windows.Visibility.Visible;
                        Image currnameback = (this.FindName("cardBack" + CurrGrid1.Name.Substring(4))) as Image;
                        prevnameback.Visibility = System.Windows.Visibility.Collapsed;
                        currnameback.Visibility = System.Windows.Visibility.Collapsed;

                        VisualState prevs = (this.FindName(PrevName + "_")) as VisualState;
                        prevs.Storyboard.Begin();

                        VisualState currs = (this.FindName(CurrName + "_")) as VisualState;
                        currs.Storyboard.Begin();

                    });
                    // Skipped once the index reaches balonsayi, one past the end of blns. With 3
                    // balloons, misses hide blns[1] and then blns[2]; the third miss hides nothing
                    // but brings yanlistapdi to 3.
                    if (balonitirmeindexi != balonsayi)
                        blns[balonitirmeindexi].Visibility = System.Windows.Visibility.Collapsed;

                    this.IsEnabled = true;
                }
            }
            else
            {
                // First card of a pair: it is kept, with its name, until the second flip
                // completes.
                PreviousGrid1 = CurrGrid1;
                PrevName = CurrName;
            }
           
        }

        /// <summary>
        /// Clears the held card and turns taps back on. When net misses reach balonsayi, the board
        /// is hidden and the restart panel is shown; at level 1 this takes three misses that no
        /// match has cancelled.
        /// </summary>
        private void Storyboard_Completed_1(object sender, EventArgs e)
        {
            this.PreviousGrid1 = null;
            this.ContentPanel.IsHitTestVisible = true;
            if (yanlistapdi == balonsayi)
            {
                ContentPanel.Visibility = System.Windows.Visibility.Collapsed;
                StackPanelRestart.Visibility = System.Windows.Visibility.Visible;
                this.IsEnabled = true;
            }
        }
        /// <summary>
        /// Tap handler shared by the card backs. The number after "cardBack" selects both the grid
        /// and the FlipCard visual state with that number, and taps on the board stay off until
        /// Storyboard_Completed turns them on again.
        /// </summary>
        private  void cardBack1_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            this.ContentPanel.IsHitTestVisible = false;
            Image i = sender as Image;
            string num = i.Name.Substring(8);
            CurrGrid1 = (this.FindName("grid" + num)) as Grid;
            CurrName = "grid" + num;

            VisualState flipCard = (this.FindName("FlipCard" + num)) as VisualState;
            flipCard.Storyboard.Begin();
        }
        /// <summary>
        /// Despite its name, walks the visual tree with VisualTreeHelper and collects every
        /// descendant of type T in depth-first order. The parent itself is never added.
        /// </summary>
        public static List<T> GetLogicalChildCollection<T>(object parent) where T : DependencyObject
        {
            List<T> logicalCollection = new List<T>();
            GetLogicalChildCollection<T>(parent as DependencyObject, logicalCollection);
            return logicalCollection;
        }
        private static void GetLogicalChildCollection<T>(DependencyObject parent, List<T> logicalCollection) where T : System.Windows.DependencyObject
        {
            int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childrenCount; i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                if (child == null)
                    continue;
                if (child is T)
                {
                    logicalCollection.Add(child as T);
                }
                // Recurses even into a child that matched, so T elements nested inside other T
                // elements are collected as well.
                GetLogicalChildCollection(child, logicalCollection);
            }
        }

        /// <summary>
        /// Moves to the next level and reloads this page. A level past 4 is reset to 1 by
        /// OnNavigatedTo.
        /// </summary>
        private void Image_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Parameters.onetwo++;
            Parameters.level++;
            ContentPanel.IsHitTestVisible = true;
            // The parity of onetwo switches between two forms of the URI, so consecutive reloads
            // never request the same URI.
            if (Parameters.onetwo % 2 == 0)
                this.NavigationService.Navigate(new Uri("/CampaignMode.xaml?Refresh=true", UriKind.Relative));
            else
                this.NavigationService.Navigate(new Uri("/CampaignMode.xaml", UriKind.Relative));
        }

        private void ImageReplay_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Parameters.onetwo++;
            // Replays the current level. The only exception is a won level 4, which starts play
            // again at level 1.
            if (Parameters.level == 4)
            {
                if (dogrutapdi == balonsayi)
                    Parameters.level = 1;
                else
                    Parameters.level = 4;
            }
            ContentPanel.IsHitTestVisible = true;
            if (Parameters.onetwo % 2 == 0)
                this.NavigationService.Navigate(new Uri("/CampaignMode.xaml?Refresh=true", UriKind.Relative));
            else
                this.NavigationService.Navigate(new Uri("/CampaignMode.xaml", UriKind.Relative));
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // The default back navigation is cancelled and replaced with explicit navigation to
            // MainPage.xaml, whatever page came before.
            e.Cancel = true;
            this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }
        
    }
}
