// Stands in for the Windows Phone 8 runtime: the phone's own calls into the app (start, tap, Back,
// rotation, running the queue) and what its screen shows, shared by the emulator and the tests.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace WindowsPhone
{
    public static class Host
    {
        /// <summary>
        /// Where sounds (♪ source) and browser addresses (browser: URL) are reported.
        /// </summary>
        public static TextWriter Output { get; set; } = Console.Out;
        public static bool Exited { get; private set; }

        private static PhoneApplicationFrame Frame => (PhoneApplicationFrame)Application.Current.RootVisual;
        public static PhoneApplicationPage Page => (PhoneApplicationPage)Frame.Content;

        /// <summary>
        /// Navigates the app's frame to the DefaultTask page of Properties/WMAppManifest.xml.
        /// </summary>
        public static void Start(Application app)
        {
            Exited = false;
            Deployment.Current.Dispatcher.Clear();
            var manifest = XDocument.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"));
            string page = (string)manifest.Descendants("DefaultTask").First().Attribute("NavigationPage");
            ((PhoneApplicationFrame)app.RootVisual).Navigate(new Uri("/" + page, UriKind.Relative));
            RunQueue();
        }

        /// <summary>
        /// Called after each pass of the queue, when the screen can be drawn.
        /// </summary>
        public static Action AfterPass { get; set; }

        public static void RunQueue() => Deployment.Current.Dispatcher.Run(AfterPass);

        /// <summary>
        /// Waits until work is queued (a timer's, say) or Wake is called.
        /// </summary>
        public static bool WaitForWork(int millisecondsTimeout) => Deployment.Current.Dispatcher.Wait(millisecondsTimeout);

        public static void Wake() => Deployment.Current.Dispatcher.Wake();

        /// <summary>
        /// Taps the element if it and every ancestor are visible, hit-testable, enabled and not
        /// turned edge-on, then runs the queue; false when the tap could not reach it.
        /// </summary>
        public static bool Tap(UIElement element)
        {
            if (!Reachable(element))
                return false;
            element.RaiseTap();
            RunQueue();
            return true;
        }

        public static bool Tap(string name) => Page.FindName(name) is UIElement element && Tap(element);

        /// <summary>
        /// The Back key: unless the page cancels or navigates, the frame goes back, or the app exits.
        /// </summary>
        public static void Back()
        {
            int requests = Frame.Requests;
            var e = new CancelEventArgs();
            Page.OnBackKeyPress(e);
            if (!e.Cancel && Frame.Requests == requests)
            {
                if (Frame.BackStack.Count > 0)
                    Frame.GoBack();
                else
                    Exited = true;
            }
            RunQueue();
        }

        /// <summary>
        /// The user leaves the app (the Start key, a call, the lock screen) and comes back to it:
        /// the same page is navigated from, then to again.
        /// </summary>
        public static void SwitchAwayAndBack()
        {
            Page.OnNavigatedFrom(new System.Windows.Navigation.NavigationEventArgs());
            Page.OnNavigatedTo(new System.Windows.Navigation.NavigationEventArgs());
            RunQueue();
        }

        public static void Rotate(PageOrientation orientation)
        {
            Page.RaiseOrientationChanged(orientation);
            RunQueue();
        }

        /// <summary>
        /// The shown elements of the page in tree order, each with its depth and whether a tap
        /// reaches it: those that have a name, a text, a picture or a tap handler.
        /// </summary>
        public static List<(UIElement Element, int Depth, bool Tappable)> Screen()
        {
            var shown = new List<(UIElement, int, bool)>();
            Walk(Page, 0, shown);
            return shown;
        }

        public static string Text(UIElement element) => (element as TextBlock)?.Text;

        /// <summary>
        /// An image's source or a card face's picture (a panel's ImageBrush).
        /// </summary>
        public static string Picture(UIElement element)
        {
            var source = element is Image image ? image.Source : ((element as Panel)?.Background as ImageBrush)?.ImageSource;
            return (source as BitmapImage)?.UriSource?.OriginalString;
        }

        private static void Walk(UIElement element, int depth, List<(UIElement, int, bool)> shown)
        {
            if (element is FrameworkElement f && (f.Name != null || Text(f) != null || Picture(f) != null || f.HasTap))
                shown.Add((element, depth++, f.HasTap && Reachable(f)));
            int count = VisualTreeHelper.GetChildrenCount(element);
            var children = Enumerable.Range(0, count).Select(i => (UIElement)VisualTreeHelper.GetChild(element, i)).ToList();
            for (int i = 0; i < count; i++)
                if (Drawn(children[i]) && !children.Skip(i + 1).Any(later => Covers(later, children[i])))
                    Walk(children[i], depth, shown);
        }

        private static bool EdgeOn(UIElement e) => e.Projection is PlaneProjection p && Math.Abs(p.RotationY % 180) == 90;

        private static bool Reachable(UIElement element)
        {
            for (var e = element; e != null; e = e.VisualParent)
            {
                if (e.Visibility != Visibility.Visible || !e.IsHitTestVisible || e is Control c && !c.IsEnabled || EdgeOn(e))
                    return false;
                if (e == Page)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Visible, not see-through, not edge-on, and not in a grid row or column of no size.
        /// </summary>
        private static bool Drawn(UIElement e)
        {
            if (e.Visibility != Visibility.Visible || e.Opacity == 0 || EdgeOn(e))
                return false;
            if (e is FrameworkElement f && (f.Width == 0 || f.Height == 0))
                return false;
            if (e.VisualParent is not Grid grid)
                return true;
            int row = (int)e.GetValue(Grid.RowProperty), column = (int)e.GetValue(Grid.ColumnProperty);
            return !(row < grid.RowDefinitions.Count && IsZero(grid.RowDefinitions[row].Height)
                || column < grid.ColumnDefinitions.Count && IsZero(grid.ColumnDefinitions[column].Width));
        }

        private static bool IsZero(GridLength length) => length.Unit == GridUnitType.Pixel && length.Value == 0;

        /// <summary>
        /// A later drawn sibling in the same grid cell hides an element when it paints: a picture,
        /// or a panel or shape of a colour that is not see-through.
        /// </summary>
        private static bool Covers(UIElement later, UIElement earlier)
        {
            if (later.VisualParent is not Grid || !Drawn(later))
                return false;
            var cell = new[] { Grid.RowProperty, Grid.ColumnProperty, Grid.RowSpanProperty };
            if (cell.Any(dp => !Equals(later.GetValue(dp), earlier.GetValue(dp))))
                return false;
            var paint = (later as Panel)?.Background ?? (later as System.Windows.Shapes.Path)?.Fill;
            return Picture(later) != null || paint is SolidColorBrush brush && brush.Color.A > 0;
        }
    }
}
