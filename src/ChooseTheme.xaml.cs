using System;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace TwinsLand
{
    /// <summary>
    /// İki oyunçulu oyun üçün mövzunun seçildiyi səhifə
    /// </summary>
    public partial class ChooseTheme : PhoneApplicationPage
    {
        /// <summary>
        /// ChooseTheme-in constructoru
        /// </summary>
        public ChooseTheme()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Mövzunun şəklinə toxunulduqda həmin mövzu ilə oyun səhifəsini açır
        /// </summary>
        private void ImageFootball_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // All eight pictures share this handler. "ImageFootball" becomes "Football", the theme
            // name that GameTimePage reads from the query.
            string theme = (sender as Image).Name.Substring(5);
            this.NavigationService.Navigate(new Uri("/GameTimePage.xaml?Theme=" + theme, UriKind.Relative));
        }
    }
}
