// Stands in for the Windows Phone 8 runtime: what a page sees of the frame's navigation.
using System.Collections.Generic;
using Microsoft.Phone.Controls;

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        private readonly PhoneApplicationFrame frame;
        internal NavigationService(PhoneApplicationFrame frame) { this.frame = frame; }

        /// <summary>
        /// Queues the navigation to the page whose XAML is at the URI's path.
        /// </summary>
        public bool Navigate(Uri source)
        {
            frame.Navigate(source);
            return true;
        }

        public bool CanGoBack => frame.BackStack.Count > 0;

        /// <summary>
        /// Drops the newest back-stack entry; does nothing on an empty stack.
        /// </summary>
        public void RemoveBackEntry()
        {
            if (frame.BackStack.Count > 0)
                frame.BackStack.RemoveAt(frame.BackStack.Count - 1);
        }
    }

    public sealed class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> queryString) { QueryString = queryString; }
        public IDictionary<string, string> QueryString { get; }
    }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs() { }
    }
}
