/*
 * Runs a two-player pairs game on a board of face grids hidden under card-back images. FillGrids
 * deals a theme's pictures so that each picture it draws lands on two randomly chosen grids. A tap
 * on a back records that grid for the player whose turn it is and starts that card's flip. When a
 * flip ends, Storyboard_Completed either remembers the first card of the turn or compares the two
 * faces by image URI: a match scores, hides the pair and keeps the turn, while a miss queues a
 * flip-back and hands the turn over. Storyboard_Completed_1 clears the turn state and moves the
 * name highlight, and ImageReplay_Tap redeals and resets the board.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Threading;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO.IsolatedStorage;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace TwinsLand
{
    public partial class GameTimePage : PhoneApplicationPage
    {
        Dictionary<int, string> datas = new Dictionary<int, string>();
        /// <summary>
        /// First card turned in the current turn of player 1, with the next field doing the same
        /// for player 2; it is null while that player's turn has no open card.
        /// </summary>
        Grid PreviousGrid1 = null;
        Grid PreviousGrid2 = null;

        /// <summary>
        /// Grid behind the card most recently tapped, kept per player so that the completion
        /// handler compares it with that same player's first card.
        /// </summary>
        Grid CurrGrid1 = null;
        Grid CurrGrid2 = null;

        /// <summary>
        /// Grid names of the latest and the first tapped card; a miss appends an underscore to them
        /// to find the flip-back states, so "grid5" gives "grid5_".
        /// </summary>
        string CurrName = "";
        string PrevName = "";
        
        /// <summary>
        /// Whose turn it is, 1 or 2; every branch below reads or sets only these two values.
        /// </summary>
        int currplayer = 1;

        public GameTimePage()
        {
            InitializeComponent();

            // Player 1 starts, so its name begins with the bold yellow highlight that
            // Storyboard_Completed_1 and ImageReplay_Tap later move between the players.
            TextBlockPlayer1Name.FontWeight=FontWeights.Bold;
            TextBlockPlayer1Name.Foreground = new SolidColorBrush(Colors.Yellow);
            
        }
        /// <summary>
        /// Stays empty until a Theme query value arrives, which is why OnNavigatedTo can use it as
        /// the already-dealt flag.
        /// </summary>
        string theme=string.Empty;
        string lang = string.Empty;
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Only the first arrival deals; coming back to the page (the app was left and resumed)
            // keeps its cards.
            bool dealt = theme != string.Empty;
            string val;
            // Without a Theme in the query the earlier theme is kept.
            if (NavigationContext.QueryString.TryGetValue("Theme", out val))
            {
                theme = val;
                
            }
            // Only the two recognised language codes change the names; any other value leaves the
            // texts as they were.
            lang = Parameters.lang;
            if (lang == "Aze")
            {
                TextBlockPlayer1Name.Text= "Oyunçu 1";
                TextBlockPlayer2Name.Text = "Oyunçu 2";
            }
            else if (lang == "Eng")
            {
                TextBlockPlayer1Name.Text = "Player 1";
                TextBlockPlayer2Name.Text = "Player 2";
            }
            if (!dealt)
                FillGrids();
        }
        void FillGrids()
        {
            List<int> indexes = new List<int>();
            List<string> rndindexes = new List<string>();
            // Every Grid under ContentPanel is a card face; pairs are dealt over this list,
            // filling two cells per pass of the loop below.
            List<Grid> Grids = GetLogicalChildCollection<Grid>(ContentPanel);
            // Upper bound passed to Random.Next, which excludes it, so Football with 21 draws
            // pictures 1 to 20 and GameHeros with 18 draws pictures 1 to 17.
            int maxrndnumber=0;
            if (theme == "Football") maxrndnumber = 21;
            else if (theme == "GameHeros") maxrndnumber = 18;
            else if (theme == "SuperHeros") maxrndnumber = 18;
            else if (theme == "Movies") maxrndnumber = 19;
            else if (theme == "Symbols") maxrndnumber = 21;
            else if (theme == "SeaAnimals") maxrndnumber = 20;
            else if (theme == "Butterflies") maxrndnumber = 20;
            else if (theme == "Logos") maxrndnumber = 21;
            Random rnd = new Random();
            for(int i=0; i < Grids.Count; i+=2)
            {
                int rndnumber;
                while(true)
                {
                    // Redraws until a picture number not yet dealt comes up, so no picture is used
                    // by more than one pair; the numbers are tracked as strings.
                    rndnumber = rnd.Next(1, maxrndnumber);
                    if (!rndindexes.Contains(rndnumber.ToString()))
                    {
                        rndindexes.Add(rndnumber.ToString());
                        break;
                    }
                }
                
                int r;
                // Picks a free cell for the first copy; indexes records every cell taken, so the
                // two copies never share a cell and no cell is dealt twice.
                while (true)
                {
                    // Cell indexes follow the tree order of the grids.
                    r = rnd.Next(Grids.Count);
                    if (!indexes.Contains(r))
                    {
                        indexes.Add(r);
                        break;
                    }
                }
                // The path is built from the theme folder and the picture number, so theme Movies
                // and number 7 give /Twinsland;component/ImagesForCards/Movies/7.png; both copies
                // use the same string, which is what the match test later compares.
                ImageBrush b1 = new ImageBrush()
                {
                    ImageSource=new BitmapImage(new Uri("/Twinsland;component/ImagesForCards/"+theme+"/"+rndnumber+".png",UriKind.Relative)),
                    Stretch=Stretch.Fill,
                };
                Grids[r].Background = b1;

                // The second copy of the same picture goes to another free cell.
                while (true)
                {
                    r = rnd.Next(Grids.Count);
                    if (!indexes.Contains(r))
                    {
                        indexes.Add(r);
                        break;
                    }
                }
                ImageBrush b2 = new ImageBrush()
                {
                    ImageSource = new BitmapImage(new Uri("/Twinsland;component/ImagesForCards/" + theme + "/" + rndnumber+".png", UriKind.Relative)),
                    Stretch = Stretch.Fill,
                };
                Grids[r].Background = b2;
            }
        }

        /// <summary>
        /// Returns every descendant of type T found by walking the visual tree depth-first with
        /// VisualTreeHelper; the parent itself is never included.
        /// </summary>
        public static List<T> GetLogicalChildCollection<T>(object parent) where T : DependencyObject
        {
            List<T> logicalCollection = new List<T>();
            GetLogicalChildCollection(parent as DependencyObject, logicalCollection);
            return logicalCollection;
        }

        /// <summary>
        /// Recurses into each child whether it matches or not, so elements of type T nested inside
        /// another match are collected right after their ancestor.
        /// </summary>
        private static void GetLogicalChildCollection<T>(DependencyObject parent, List<T> logicalCollection) where T : DependencyObject
        {
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child != null)
                {
                    if (child is T)
                    {
                        logicalCollection.Add(child as T);
                    }
                    GetLogicalChildCollection(child, logicalCollection);
                }
            }
        }
        private void cardBack1_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Taps on the board are blocked while the card turns; Storyboard_Completed turns them
            // back on.
            ContentPanel.IsHitTestVisible = false;
            Image img = sender as Image;
            // Drops the eight-character cardBack prefix, so image cardBack5 maps to grid grid5 and
            // visual state FlipCard5.
            string name = img.Name.Substring(8);
            // The grid is stored for the player whose turn it is, so that the completion handler
            // compares cards within that player's turn.
            if (currplayer == 1)CurrGrid1 = FindName("grid" + name) as Grid;
            else if (currplayer == 2)CurrGrid2 = FindName("grid" + name) as Grid;

            CurrName = "grid" + name;
            var fp = FindName("FlipCard" + name) as VisualState;
            fp.Storyboard.Begin();
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            ContentPanel.IsHitTestVisible = true;
            if(currplayer==1)
            {
                // A null previous grid means the card just shown is the first of the turn;
                // otherwise the two faces are compared.
                if (PreviousGrid1 != null)
                {
                    // Cards match when their backgrounds were loaded from the same image URI,
                    // which FillGrids gives only to the two cells of one pair.
                    string name = ((BitmapImage)((ImageBrush)CurrGrid1.Background).ImageSource).UriSource.ToString();
                    string prevname = ((BitmapImage)((ImageBrush)PreviousGrid1.Background).ImageSource).UriSource.ToString();
                    if (name == prevname)
                    {
                        if (Parameters.sound != "Off")
                        {
                            MediaElementMagic.Play();
                        }
                        TextBlockPLayer1.Text = (Convert.ToInt32(TextBlockPLayer1.Text) + 1).ToString();
                        // A combined total of 14 is treated as the whole board being cleared; the
                        // higher score wins, and equal scores show the draw panel instead.
                        if (Convert.ToInt32(TextBlockPLayer1.Text) + Convert.ToInt32(TextBlockPLayer2.Text) == 14)
                        {
                            if (Convert.ToInt32(TextBlockPLayer1.Text) > Convert.ToInt32(TextBlockPLayer2.Text))
                            {
                                StackPanelWhoWin.Visibility = Visibility.Visible;
                                TextBlockWinner.Visibility = Visibility.Visible;
                                TextBlockWinner.Text = TextBlockPlayer1Name.Text;
                                if (Parameters.sound != "Off")
                                {
                                    MediaElementClap.Play();
                                }

                            }
                            else if (Convert.ToInt32(TextBlockPLayer2.Text) > Convert.ToInt32(TextBlockPLayer1.Text))
                            {
                                StackPanelWhoWin.Visibility = Visibility.Visible;
                                TextBlockWinner.Visibility = Visibility.Visible;
                                TextBlockWinner.Text = TextBlockPlayer2Name.Text;
                                if (Parameters.sound != "Off")
                                {
                                    MediaElementClap.Play();
                                }
                            }
                            else
                            {
                                StackPanelDraw.Visibility = Visibility.Visible;
                                if (Parameters.sound != "Off")
                                {
                                    MediaElementClap.Play();
                                }
                            }
                        }
                        // On a match both faces are hidden, and the same player keeps the turn
                        // with no open card.
                        CurrGrid1.Visibility = Visibility.Collapsed;
                        PreviousGrid1.Visibility = Visibility.Collapsed;
                        currplayer = 1;
                        PreviousGrid1 = null;
                    }
                    else
                    {
                        // The flip-back is queued on the dispatcher, so it runs after this handler
                        // returns; the turn switch and the re-enabling below happen at once,
                        // before the queued work runs.
                        this.IsEnabled = false;
                        Dispatcher.BeginInvoke(() =>
                        {
                            ContentPanel.IsHitTestVisible = false;
                            // Sleeping on the UI thread holds both faces on screen for one second
                            // before they turn back, and no input is handled during that time.
                            Thread.Sleep(1000);
                            PreviousGrid1.Visibility = Visibility.Visible;
                            // Grid names carry a four-character grid prefix, so grid5 leads back
                            // to the image cardBack5.
                            Image previmg = FindName("cardBack" + (PreviousGrid1.Name.Substring(4))) as Image;

                            CurrGrid1.Visibility = Visibility.Visible;
                            Image curimg = FindName("cardBack" + (CurrGrid1.Name.Substring(4))) as Image;
                            previmg.Visibility = Visibility.Collapsed;
                            curimg.Visibility = Visibility.Collapsed;
                            // The flip-back states are named after the grids plus an underscore,
                            // using the names saved when the cards were tapped.
                            var fp = FindName(PrevName + "_") as VisualState;
                            fp.Storyboard.Begin();

                            var fp2 = FindName(CurrName + "_") as VisualState;
                            fp2.Storyboard.Begin();
                        });
                        // PreviousGrid1 is left set on a miss; Storyboard_Completed_1 is the
                        // handler that clears it.
                        currplayer = 2;
                        this.IsEnabled = true;
                    }
                    
                }
                else
                {
                    // First card of the turn: it is kept together with its name until the second
                    // tap of the turn.
                    PreviousGrid1 = CurrGrid1;
                    PrevName = CurrName;
                }
            }
            else if(currplayer == 2)
            {
                // Same flow as the player 1 branch, using the player 2 score and passing the turn
                // back to player 1 on a miss.
                if (PreviousGrid2 != null)
                {
                    string name = ((BitmapImage)((ImageBrush)CurrGrid2.Background).ImageSource).UriSource.ToString();
                    string prevname = ((BitmapImage)((ImageBrush)PreviousGrid2.Background).ImageSource).UriSource.ToString();
                    if (name == prevname)
                    {
                        if (Parameters.sound != "Off")
                        {
                            MediaElementMagic.Play();
                        }
                        TextBlockPLayer2.Text = (Convert.ToInt32(TextBlockPLayer2.Text) + 1).ToString();
                        if (Convert.ToInt32(TextBlockPLayer1.Text) + Convert.ToInt32(TextBlockPLayer2.Text) == 14)
                        {
                            if (Convert.ToInt32(TextBlockPLayer1.Text) > Convert.ToInt32(TextBlockPLayer2.Text))
                            {
                                StackPanelWhoWin.Visibility = Visibility.Visible;
                                TextBlockWinner.Visibility = Visibility.Visible;
                                TextBlockWinner.Text = TextBlockPlayer1Name.Text;
                                if (Parameters.sound != "Off")
                                {
                                    MediaElementClap.Play();
                                }
                            }
                            else if (Convert.ToInt32(TextBlockPLayer2.Text) > Convert.ToInt32(TextBlockPLayer1.Text))
                            {
                                StackPanelWhoWin.Visibility = Visibility.Visible;
                                TextBlockWinner.Visibility = Visibility.Visible;
                                TextBlockWinner.Text = TextBlockPlayer2Name.Text;
                                if (Parameters.sound != "Off")
                                {
                                    MediaElementClap.Play();
                                }
                            }
                            else
                            {
                                if (Parameters.sound != "Off")
                                {
                                    MediaElementClap.Play();
                                }
                                StackPanelDraw.Visibility = Visibility.Visible;
                            }
                        }
                        // A match hides the pair and leaves currplayer at 2, so player 2
                        // continues.
                        CurrGrid2.Visibility = Visibility.Collapsed;
                        PreviousGrid2.Visibility = Visibility.Collapsed;
                        currplayer = 2;
                        PreviousGrid2 = null;
                    }
                    else
                    {
                        this.IsEnabled = false;
                        Dispatcher.BeginInvoke(() =>
                        {
                            ContentPanel.IsHitTestVisible = false;
                            Thread.Sleep(1000);
                            PreviousGrid2.Visibility = Visibility.Visible;
                            Image previmg = FindName("cardBack" + (PreviousGrid2.Name.Substring(4))) as Image;

                            CurrGrid2.Visibility = Visibility.Visible;
                            Image curimg = FindName("cardBack" + (CurrGrid2.Name.Substring(4))) as Image;
                            previmg.Visibility = Visibility.Collapsed;
                            curimg.Visibility = Visibility.Collapsed;
                            var fp2 = FindName(PrevName + "_") as VisualState;
                            fp2.Storyboard.Begin();

                            var fp = FindName(CurrName + "_") as VisualState;
                            fp.Storyboard.Begin();
                        });
                        currplayer = 1;
                        this.IsEnabled = true;
                    }
                }
                else
                {
                    // First card of player 2's turn, kept until the second tap.
                    PreviousGrid2 = CurrGrid2;
                    PrevName = CurrName;
                }
            }
        }
        /// <summary>
        /// Clears both players' open cards and re-enables taps, then moves the bold yellow
        /// highlight to whoever currplayer now names, which a miss has already switched.
        /// </summary>
        private void Storyboard_Completed_1(object sender, EventArgs e)
        {
            PreviousGrid1 = null;
            PreviousGrid2 = null;
            ContentPanel.IsHitTestVisible = true;
            if (currplayer == 1)
            {
                
                TextBlockPlayer1Name.FontWeight = FontWeights.Bold;
                TextBlockPlayer1Name.Foreground = new SolidColorBrush(Colors.Yellow);
                TextBlockPlayer2Name.FontWeight = FontWeights.Normal;
                TextBlockPlayer2Name.Foreground = new SolidColorBrush(Colors.White);
            }
            else if(currplayer == 2)
            {
                TextBlockPlayer2Name.FontWeight = FontWeights.Bold;
                TextBlockPlayer2Name.Foreground = new SolidColorBrush(Colors.Yellow);
                TextBlockPlayer1Name.FontWeight = FontWeights.Normal;
                TextBlockPlayer1Name.Foreground = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Restarts the match on the same theme: hides the result panels, gives the first turn to
        /// player 1, redeals and turns every card face down again.
        /// </summary>
        private void ImageReplay_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            ContentPanel.Visibility = Visibility.Visible;

            StackPanelWhoWin.Visibility = Visibility.Collapsed;
            StackPanelDraw.Visibility = Visibility.Collapsed;
            currplayer = 1;
            // Deals new pictures before the faces are hidden; FillGrids starts with an empty list
            // of taken cells, so every cell is dealt again.
            FillGrids();
            foreach (Grid item in GetLogicalChildCollection<Grid>(ContentPanel))
            {
                // Hiding every face grid and showing every back image puts the whole board face
                // down.
                item.Visibility = Visibility.Collapsed;
            }
            List<Image> images = GetLogicalChildCollection<Image>(ContentPanel);
            foreach (Image item in images)
            {
                item.Visibility = Visibility.Visible;
                // A fresh zero-rotation projection on each back undoes whatever rotation the flip
                // animations left on it.
                PlaneProjection p = new PlaneProjection();
                p.RotationX = 0;
                p.RotationY = 0;
                p.RotationZ = 0;
                item.Projection = p;
            }
            // Scores restart at "0" because the match handlers parse these texts as integers.
            TextBlockPLayer1.Text = "0";
            TextBlockPLayer2.Text = "0";
            TextBlockPlayer1Name.FontWeight = FontWeights.Bold;
            TextBlockPlayer1Name.Foreground = new SolidColorBrush(Colors.Yellow);
            TextBlockPlayer2Name.FontWeight = FontWeights.Normal;
            TextBlockPlayer2Name.Foreground = new SolidColorBrush(Colors.White);
        }
    }
}
