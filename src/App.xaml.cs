using System.Windows;
using Microsoft.Phone.Controls;

namespace TwinsLand
{
    /// <summary>
    /// Proqramın özü: səhifələrin yaşadığı çərçivəni yaradır.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// Səhifələrin göstərildiyi çərçivə
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }
        /// <summary>
        /// App-ın konstruktoru
        /// </summary>
        public App()
        {
            RootFrame = new PhoneApplicationFrame();
            RootVisual = RootFrame;
        }
    }
}
