using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace TwinsLand
{
    /// <summary>
    /// Hazırlayıcı haqqında məlumatların göstərildiyi səhifə
    /// </summary>
    public partial class AboutUS : PhoneApplicationPage
    {
        /// <summary>
        /// AboutUS-un constructoru
        /// </summary>
        public AboutUS()
        {
            // Unlike the other pages, this page never reads Parameters.lang. Its content does not
            // depend on the language setting.
            InitializeComponent();
        }
        /// <summary>
        ///  İmaja toxunulduqda twitter sosial şəbəkəsinə aparan funksiya
        /// </summary>
        private void ImageTwitter_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //Internet səhifəsi açan obyektin yaranması
            WebBrowserTask task = new WebBrowserTask()
            {
                URL = "twitter.com/sampledeveloper"//Necə bələdçilik olacağı
            };
            // Show hands control to the phone's browser and deactivates the app. If the process is
            // tombstoned, the static values in Parameters are lost, because nothing shown saves
            // them.
            task.Show();//Yaranan başlanğıc tapşırığının göstərilməsi
        }
        /// <summary>
        ///  İmaja toxunulduqda facebook sosial şəbəkəsinə aparan funksiya
        /// </summary>
        private void ImageFacebook_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //Internet səhifəsi açan obyektin yaranması
            WebBrowserTask task = new WebBrowserTask()
            {
                URL = "facebook.com/sampledeveloper"//Necə bələdçilik olacağı
            };
            // Each handler builds its own task object, and no state is shared between the four
            // links.
            task.Show();//Yaranan başlanğıc tapşırığının göstərilməsi
        }
        /// <summary>
        ///  İmaja toxunulduqda google+ sosial şəbəkəsinə aparan funksiya
        /// </summary>
        private void ImageGooglePlus_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //Internet səhifəsi açan obyektin yaranması
            WebBrowserTask task = new WebBrowserTask()
            {
                URL = "plus.google.com/000000000000000000000/posts?hl=en"//Necə bələdçilik olacağı
            };
            // The address is passed exactly as written in the literal.
            task.Show();//Yaranan başlanğıc tapşırığının göstərilməsi
        }
        /// <summary>
        ///  İmaja toxunulduqda linkedn sosial şəbəkəsinə aparan funksiiya
        /// </summary>
        private void ImageLinkedn_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //Internet səhifəsi açan obyektin yaranması
            WebBrowserTask task = new WebBrowserTask()
            {
                URL = "linkedin.com/pub/sample-developer/00/00/000"//Necə bələdçilik olacağı
            };
            // As with the other links, the app is left in the background while the browser is
            // open.
            task.Show();//Yaranan başlanğıc tapşırığının göstərilməsi
        }
    }
}
