// Stands in for the Windows Phone 8 runtime: the phone's page, frame, system tray and browser task.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WindowsPhone;

namespace Microsoft.Phone.Controls
{
    public enum PageOrientation { None, Portrait, Landscape, PortraitUp, PortraitDown, LandscapeLeft, LandscapeRight }

    public enum SupportedPageOrientation { Portrait, Landscape, PortraitOrLandscape }

    public class OrientationChangedEventArgs : EventArgs
    {
        internal OrientationChangedEventArgs(PageOrientation orientation) { Orientation = orientation; }
        public PageOrientation Orientation { get; }
    }

    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }
        public PageOrientation Orientation { get; set; }
        public SupportedPageOrientation SupportedOrientations { get; set; }
        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e) { }

        protected internal virtual void OnBackKeyPress(CancelEventArgs e) { }

        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            Orientation = e.Orientation;
        }

        /// <summary>
        /// Only the event is raised here: overrides of OnOrientationChanged never run and
        /// Orientation keeps its old value, whereas on the phone Orientation changes and
        /// OnOrientationChanged runs, its base raising this event.
        /// </summary>
        internal void RaiseOrientationChanged(PageOrientation orientation) =>
            OrientationChanged?.Invoke(this, new OrientationChangedEventArgs(orientation));
    }

    public class PhoneApplicationFrame : ContentControl
    {
        internal readonly List<PhoneApplicationPage> BackStack = new List<PhoneApplicationPage>();
        /// <summary>
        /// How many navigations were asked for, so that Back can tell whether a page navigated.
        /// </summary>
        internal int Requests;
        private readonly NavigationService service;

        public PhoneApplicationFrame()
        {
            service = new NavigationService(this);
        }

        internal void Navigate(Uri source)
        {
            Requests++;
            Dispatcher.BeginInvoke(() =>
            {
                string[] parts = source.OriginalString.Split('?', 2);
                var page = (PhoneApplicationPage)Activator.CreateInstance(XamlLoader.FindClass(parts[0]));
                var query = new Dictionary<string, string>();
                if (parts.Length > 1)
                    foreach (string pair in parts[1].Split('&', StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] kv = pair.Split('=', 2);
                        query[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : "";
                    }
                page.NavigationService = service;
                page.NavigationContext = new NavigationContext(query);
                if (Content is PhoneApplicationPage old)
                {
                    old.OnNavigatedFrom(new NavigationEventArgs());
                    BackStack.Add(old);
                }
                Content = page;
                page.OnNavigatedTo(new NavigationEventArgs());
            });
        }

        /// <summary>
        /// Returns to the newest kept page, whose OnNavigatedTo runs again.
        /// </summary>
        internal void GoBack()
        {
            // Runs at once instead of being queued like Navigate, so both OnNavigatedFrom and
            // OnNavigatedTo have run before Back's queue pass; the phone's frame navigates back
            // asynchronously.
            var page = BackStack.Last();
            BackStack.RemoveAt(BackStack.Count - 1);
            ((PhoneApplicationPage)Content).OnNavigatedFrom(new NavigationEventArgs());
            Content = page;
            page.OnNavigatedTo(new NavigationEventArgs());
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public static class SystemTray
    {
        public static readonly DependencyProperty IsVisibleProperty = new DependencyProperty(typeof(bool), true);
    }
}

namespace Microsoft.Phone.Tasks
{
    public class WebBrowserTask
    {
        public string URL { get; set; }

        /// <summary>
        /// Hands the address to the phone's browser: reported on the host's output.
        /// </summary>
        public void Show() => Host.Output.WriteLine("browser: " + URL);
    }
}
