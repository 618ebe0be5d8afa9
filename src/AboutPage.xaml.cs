/*
 * Shows the game's rules in the language stored in Parameters.lang. The language is read again on
 * each navigation and one of two fixed texts is put into TextBlockAbout, so a language chosen on
 * the parameters page shows up on the next visit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace TwinsLand
{
    /// <summary>
    /// Oyunun nə yolda olduğunu başa salan səhifə
    /// </summary>
    public partial class AboutPage : PhoneApplicationPage
    {
        /// <summary>
        /// Hansı dildə olmağı bildirən dəyişən
        /// </summary>
        string lang = string.Empty;
        /// <summary>
        /// AboutPage-in constructoru
        /// </summary>
        public AboutPage()
        {
            InitializeComponent();
        }
         /// <summary>
        /// ABoutPage səhifəsinə yönləndirilmə zamanı
        /// </summary>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // The language is read here rather than in the constructor, so the value is taken
            // again on every visit to the page.
            lang = Parameters.lang;
            // Only the exact string "Eng" selects English; any other value, including "Aze" or
            // null before any language has been chosen, falls through to the Azerbaijani text.
            if (lang == "Eng")
            {
                 // The whole text is assigned at once, replacing whatever the previous visit left
                 // in the block.
                 TextBlockAbout.Text = "The game gives you a chance to test your care and brain. you can play the game as single or with other as multiplayer mode. There are plenty of pictures about different content in the game. Eevery time, same photos about selected or random content are on randomly selected 2 cards.It is unknown which photo is on which card when the game starts. During single player mode, a player has some chances to pass to next level. This mode  containing 4 levels.In multiplayer mode, if a gamer can found 2 same photos, he(or she) has second chance to try other same photos. If the gamer makes wrong decision he(or she) lose his(or her)chance. The winner determineted when all same photos are founded.";
            }
            else
            {
                TextBlockAbout.Text = "Oyun sizə öz yaddaşınızı və diqqətinizi test etməyə imkan verir. Oyunu həm tək, həm də ikinci bir oyunçu ilə oynaya bilərsiz.Oyunda müxtəlif mövzulara uyğun şəkillər yer alır. Hər dəfə təsadüfi və ya istəyinizə bağlı olaraq seçilmiş mövzuya uyğun şəkillər təsadüfi olaraq seçilmiş iki kartın üz qapağına qoyulur. Oyun başladıqda oyunçular hansı kartlarda eyni şəkil olduğunu bilmir.Tək nəfərlik oyunda oyunçu hər mərhələdə ona verilən fərqli sayda şansdan istifadə edərək növbəti mərhələyə keçməyə çalışır. Oyunun bu hissəsi 4 mərhələdən ibarətdir.2 nəfərlik oyunda isə 2 eyni şəkilli kartı tapan oyunçu, yenidən digər uyğun kartları tapmağa çalışır. Yanlış seçim etdikdə növbə digər oyunçuya keçir. Bütün uyğun kartlar tapıldıqdan sonra qalib müəyyən olunur.";
            }
        }
    }
}
