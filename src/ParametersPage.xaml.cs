/*
 * Lets the user pick language, sound and one- or two-player mode by tapping image pairs, and
 * stores each choice in the static Parameters class. Each tap handler writes its value and swaps
 * both images of its pair together. Player-mode images depend on the language, so each language
 * handler ends by re-running the handler for the current mode. On navigation the page calls these
 * same handlers to redraw the stored state, which also turns unset values into "Aze" or "Eng", 1
 * or 2 players, and "On" or "Off".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Media.Imaging;

namespace TwinsLand
{
    /// <summary>
    /// Parametrləri təyin etmək üçün hazrlanmış səhifə
    /// </summary>
    public partial class ParametersPage : PhoneApplicationPage
    {
        /// <summary>
        /// ParametersPage-in constructoru
        /// </summary>
        public ParametersPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ParametersPage səhifəsinə yönləndirilmə zamanı
        /// </summary>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // The handlers never read sender or e, so passing null redraws the stored choices. Any
            // lang other than "Eng" is shown and then stored as "Aze".
            if (Parameters.lang == "Eng")
            {
                imageEng_Tap(null,null);
                if (Parameters.spormp == 2)
                    imageTwoPlayer_Tap(null, null);
                else
                    imageOnePlayer_Tap(null, null);
            }
            else
            {
                imageAze_Tap(null, null);
                if (Parameters.spormp == 2)
                    imageTwoPlayer_Tap(null, null);
                else
                    imageOnePlayer_Tap(null, null);
            }
            // Only the exact string "Off" keeps sound off. Null, as before any choice is made,
            // turns sound on and stores "On".
            if (Parameters.sound == "Off")
                imageOff_Tap(null, null);
            else
                imageOn_Tap(null, null);
        }
        /// <summary>
        /// İmage-ə toxunub əsas dili azərbaycan dili seçdikdə baş verəcək hadisə
        /// </summary>
        private void imageAze_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // lang must be set before the player handler below runs, because that handler picks
            // its image set by reading Parameters.lang.
            Parameters.lang = "Aze";
            // The Azerbaijani choice uses the Aze/Eng pair, and the English choice uses the "2"
            // pair.
            imageAze.Source = new BitmapImage(new Uri("ImagesForApp/Aze.png", UriKind.Relative));
            imageEng.Source = new BitmapImage(new Uri("ImagesForApp/Eng.png", UriKind.Relative));
            // Example: on a first visit with lang unset and spormp 0, imageAze_Tap runs and then
            // imageOnePlayer_Tap, which stores spormp 1 and shows 1oyuncu.png beside
            // 2oyuncuoff.png.
            if (Parameters.spormp == 2)
                imageTwoPlayer_Tap(null, null);
            else
                imageOnePlayer_Tap(null, null);
        }
        /// <summary>
        /// İmage-ə toxunub əsas dil ingilis olduqda baş verəcək hadisə
        /// </summary>
        private void imageEng_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // As in imageAze_Tap, lang is set first so that the player handler below picks the
            // English image set.
            Parameters.lang = "Eng";
            imageAze.Source = new BitmapImage(new Uri("ImagesForApp/Aze2.png", UriKind.Relative));
            imageEng.Source = new BitmapImage(new Uri("ImagesForApp/Eng2.png", UriKind.Relative));
            if (Parameters.spormp == 2)
                imageTwoPlayer_Tap(null, null);
            else
                imageOnePlayer_Tap(null, null);
        }
        /// <summary>
        /// İmage-ə toxunub səsi seçdikdə baş verəcək hadisə
        /// </summary>
        private void imageOn_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Sound is kept as the strings "On" and "Off" rather than a bool, and OnNavigatedTo
            // compares only against "Off".
            Parameters.sound = "On";
            imageOn.Source = new BitmapImage(new Uri("ImagesForApp/on.png", UriKind.Relative));
            imageOff.Source = new BitmapImage(new Uri("ImagesForApp/off.png", UriKind.Relative));
        }
        /// <summary>
        /// İmage-ə toxunub səsi söndürdükdə baş verəcək hadisə
        /// </summary>
        private void imageOff_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Parameters.sound = "Off";
            imageOn.Source = new BitmapImage(new Uri("ImagesForApp/on2.png", UriKind.Relative));
            imageOff.Source = new BitmapImage(new Uri("ImagesForApp/off2.png", UriKind.Relative));
        }
        /// <summary>
        /// İmage-ə toxunub 1 nəfərlik oyunu seçdikdə baş verəcək hadisə
        /// </summary>
        private void imageOnePlayer_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Any spormp other than 2 is treated as one player, both here and on MainPage, so
            // storing 1 matches that reading.
            Parameters.spormp = 1;
            // Only the exact "Aze" picks Azerbaijani images; any other lang value gets the English
            // set.
            if (Parameters.lang == "Aze")
            {
                imageOnePlayer.Source = new BitmapImage(new Uri("ImagesForApp/1oyuncu.png", UriKind.Relative));
                imageTwoPlayer.Source = new BitmapImage(new Uri("ImagesForApp/2oyuncuoff.png", UriKind.Relative));
            }
            else
            {
                imageOnePlayer.Source = new BitmapImage(new Uri("ImagesForApp/1playeron.png", UriKind.Relative));
                imageTwoPlayer.Source = new BitmapImage(new Uri("ImagesForApp/2playeroff.png", UriKind.Relative));
            }
        }
        /// <summary>
        /// İmage-ə toxunub iki nəfərlik oyunu seçdikdə baş verəcək hadisə
        /// </summary>
        private void imageTwoPlayer_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Stores 2, which MainPage reads to send Play to theme selection instead of the
            // campaign.
            Parameters.spormp = 2;
            if (Parameters.lang == "Aze")
            {
                imageOnePlayer.Source = new BitmapImage(new Uri("ImagesForApp/1oyuncuOff.png", UriKind.Relative));
                imageTwoPlayer.Source = new BitmapImage(new Uri("ImagesForApp/2oyuncuon.png", UriKind.Relative));
            }
            else
            {
                imageOnePlayer.Source = new BitmapImage(new Uri("ImagesForApp/1playerOff.png", UriKind.Relative));
                imageTwoPlayer.Source = new BitmapImage(new Uri("ImagesForApp/2playerOn.png", UriKind.Relative));
            }
        }
    }
}
