// Stands in for the Windows Phone 8 runtime: the core of System.Windows, headless.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace System.Windows
{
    /// <summary>
    /// Names the property that the children of an element go to in XAML.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ContentAttribute : Attribute
    {
        public ContentAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public sealed class DependencyProperty
    {
        internal DependencyProperty(Type propertyType, object defaultValue = null)
        {
            PropertyType = propertyType;
            DefaultValue = defaultValue ?? (propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null);
        }
        internal Type PropertyType { get; }
        internal object DefaultValue { get; }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();
        /// <summary>
        /// The x:Name table of the XAML this object was loaded from.
        /// </summary>
        internal Dictionary<string, object> Scope;

        public Dispatcher Dispatcher => Deployment.Current.Dispatcher;

        public object GetValue(DependencyProperty dp) => values.TryGetValue(dp, out object value) ? value : dp.DefaultValue;

        /// <summary>
        /// Only stores the value: no change callbacks or bindings react, whereas the phone's
        /// SetValue notifies whatever depends on the property.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value) => values[dp] = value;
    }

    public enum Visibility { Visible, Collapsed }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public double Opacity { get; set; } = 1;
        public bool IsHitTestVisible { get; set; } = true;
        public Projection Projection { get; set; }
        public event EventHandler<GestureEventArgs> Tap;

        internal UIElement VisualParent;
        internal bool HasTap => Tap != null;
        /// <summary>
        /// Only this element's own handlers run; on the phone Tap is a routed event that also
        /// bubbles to the ancestors' handlers unless marked handled.
        /// </summary>
        internal void RaiseTap() => Tap?.Invoke(this, new GestureEventArgs());
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;

        public object FindName(string name) => Scope != null && Scope.TryGetValue(name, out object found) ? found : null;
    }

    internal enum GridUnitType { Auto, Pixel, Star }

    public struct GridLength
    {
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel) { }
        internal GridLength(double value, GridUnitType unit) { Value = value; Unit = unit; }
        internal double Value { get; }
        internal GridUnitType Unit { get; }

        /// <summary>
        /// Reads "Auto", "*", "2*" or a number of pixels.
        /// </summary>
        internal static GridLength Parse(string text)
        {
            if (text == "Auto")
                return new GridLength(1, GridUnitType.Auto);
            if (text.EndsWith("*"))
                return new GridLength(text == "*" ? 1 : double.Parse(text.TrimEnd('*'), Globalization.CultureInfo.InvariantCulture), GridUnitType.Star);
            return new GridLength(double.Parse(text, Globalization.CultureInfo.InvariantCulture));
        }
    }

    public struct FontWeight
    {
        internal FontWeight(int weight) { Weight = weight; }
        internal int Weight { get; }
    }

    public static class FontWeights
    {
        public static FontWeight Normal => new FontWeight(400);
        public static FontWeight Bold => new FontWeight(700);
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }

        /// <summary>
        /// The phone theme's resources that the pages ask for.
        /// </summary>
        internal readonly Dictionary<string, object> Resources = new Dictionary<string, object>
        {
            ["PhoneForegroundBrush"] = new SolidColorBrush(Colors.White),
            ["PhoneChromeBrush"] = new SolidColorBrush(Color.FromArgb(255, 31, 31, 31)),
            ["PhoneAccentBrush"] = new SolidColorBrush(Color.FromArgb(255, 27, 161, 226)),
        };

        /// <summary>
        /// Builds the element tree of the embedded XAML that the URI names onto the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            const string marker = ";component/";
            string path = resourceLocator.OriginalString;
            path = path.Substring(path.IndexOf(marker, StringComparison.OrdinalIgnoreCase) + marker.Length);
            XamlLoader.Load(component, XamlLoader.Read(component.GetType().Assembly, path));
        }
    }

    public sealed class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        /// <summary>
        /// Nothing runs this dispatcher's queue on its own until the host drains it, whereas the
        /// phone's UI thread runs queued work continuously.
        /// </summary>
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public static class VisualStateManager
    {
        public static readonly DependencyProperty VisualStateGroupsProperty = new DependencyProperty(typeof(IList));

        public static IList GetVisualStateGroups(FrameworkElement obj)
        {
            if (obj.GetValue(VisualStateGroupsProperty) == null)
                obj.SetValue(VisualStateGroupsProperty, new List<VisualStateGroup>());
            return (IList)obj.GetValue(VisualStateGroupsProperty);
        }
    }

    [Content("States")]
    public class VisualStateGroup : DependencyObject
    {
        public List<VisualState> States { get; } = new List<VisualState>();
    }

    [Content("Storyboard")]
    public class VisualState : DependencyObject
    {
        public string Name { get; set; }
        public Storyboard Storyboard { get; set; }
    }
}
