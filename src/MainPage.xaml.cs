using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Threading;
namespace TwinsLand
{
    /// <summary>
    /// Programın giriş (başlanğıc) səhifəsidir.
    /// </summary>
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// MainPage-in Konstruktoru
        /// </summary>
        public MainPage()//Konstruktor
        {
            // With Sponsor_or_Not already true, this constructor changes no visibility, so the
            // menu shows as the XAML declares it. The splash path runs only while the static flag
            // is still false.
            InitializeComponent();//Xaml-da olan komponentləri inisilizasiya edir
            if (!Parameters.Sponsor_or_Not) //Əgər sponsor səhifəsi açılmamışdırsa
            {
                // The splash image covers the page and the menu pane is hidden until the timer
                // callback swaps them back.
                img.Visibility = Visibility.Visible;
                ContentPane.Visibility = Visibility.Collapsed;
                Timer timer = new Timer(OnTimerDone);
                // The timer fires once after 4500 ms. The Timeout.Infinite period means it never
                // repeats.
                timer.Change(4500, Timeout.Infinite);
            }
        }
        /// <summary>
        /// Tapşırığın vaxtı bitdikdə çagırılan funksiya
        /// </summary>
        /// <param name="state">Timer-in vəziyyəti</param>
        private void OnTimerDone(Object state)
        {
            // The callback runs on a thread-pool thread, and UI elements may only be touched on
            // the UI thread, so the work is queued to the dispatcher.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                // The flag is set only when the splash ends. A new MainPage built within the 4.5
                // seconds would start its own splash.
                Parameters.Sponsor_or_Not = true;
                ContentPane.Visibility = Visibility.Visible;
                img.Visibility = Visibility.Collapsed;
            });
        }
        /// <summary>
        /// Proqram həmin sətfəyə öturdükdə Back dəyməsi ilə halda qalma imkanlarını aradan qaldırır.
        /// </summary>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Each time the menu is shown, every page below it is dropped from the back stack, so
            // Back cannot return to a finished page.
            while (this.NavigationService.CanGoBack)
                this.NavigationService.RemoveBackEntry();
            // Any value other than "Eng" gets Azerbaijani labels, including null before the
            // settings page has assigned a language.
            if (Parameters.lang == "Eng")//Əgər dil peremetrinin dəyəri "Eng"-dirsə
            {
                //ingilis dilinədə düyməni yazırıq
                TextBlockLang.Text = "    Options";
                TextBlockPlay.Text = "Play";
                TextBlockTutorial.Text = "Tutorial";
                TextBlockAbout.Text = "  About Us";
            }
            else //Əks halda
            {
                //azərbaycan dilində düyməni yazırıq
                TextBlockLang.Text = "Parametrlər";
                TextBlockPlay.Text = "Oyna";
                TextBlockTutorial.Text = "Öyrədici";
                TextBlockAbout.Text = "Haqqımızda";
            }
        }
        /// <summary>
        /// Telefonun vəziyyətini dəyişənə çağırılan funksiyadır
        /// </summary>
        private void PhoneApplicationPage_OrientationChanged(object sender, Microsoft.Phone.Controls.OrientationChangedEventArgs e)
        {
            // Base handling runs for every orientation except LandscapeLeft.
            if (e.Orientation != PageOrientation.LandscapeLeft)
            {
                base.OnOrientationChanged(e);
            }
        }
        /// <summary>
        /// Oyna düyməsi basıldıqda işləyəcək funksiyadır
        /// </summary>
        private void Path_0_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // spormp stays 0 until the settings page assigns it, so every value except 2 leads to
            // the single-player campaign.
            if (Parameters.spormp == 2) //Əgər oyunçu sayı 2-yə bərabərdirsə
            {
                this.NavigationService.Navigate(new Uri("/ChooseTheme.xaml", UriKind.Relative));//Temanın seçimi üçün olan səhifəyə istifadəçini aparır
            }
            else//Əks halda
            {
                this.NavigationService.Navigate(new Uri("/CampaignMode.xaml?Refresh=true", UriKind.Relative));
            }
        }
        /// <summary>
        /// Parametrlərdə edilən dəyişiklərlərin yadda saxlandığı səhifəyə yönəltmək
        /// </summary>
        private void Path_1_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/ParametersPage.xaml", UriKind.Relative));
        }
        /// <summary>
        /// Oynun daxilində nə etmək lazım gəldiyin bildirən səhifəyə yönləndirmək üçün
        /// </summary>
        private void Path_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // This opens the game explanation page. The developer contact page is opened from
            // TextBlockAbout_Tap.
            this.NavigationService.Navigate(new Uri("/AboutPage.xaml", UriKind.Relative));
        }
        /// <summary>
        /// Geri düyməsi basıldığı zaman proqramı baxdığımız səhifədə saxlamaq imkanını aradan qaldırmaq
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // The back press is not cancelled, so only the back-stack entry is removed here.
            this.NavigationService.RemoveBackEntry();
        }

        private void TextBlockAbout_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/Aboutus.xaml", UriKind.Relative));
        }
    }

}
