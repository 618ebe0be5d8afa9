// Stands in for the Windows Phone 8 runtime: the controls and panels that the pages use, headless.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using WindowsPhone;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
        public Brush Foreground { get; set; }
    }

    [Content("Content")]
    public class ContentControl : Control
    {
        private object content;
        public object Content
        {
            get { return content; }
            set
            {
                content = value;
                if (value is UIElement element)
                    element.VisualParent = this;
            }
        }
    }

    /// <summary>
    /// A panel's children, each of which knows the panel as its parent.
    /// </summary>
    public sealed class UIElementCollection : Collection<UIElement>
    {
        private readonly UIElement owner;
        internal UIElementCollection(UIElement owner) { this.owner = owner; }

        protected override void InsertItem(int index, UIElement item)
        {
            item.VisualParent = owner;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].VisualParent = null;
            base.RemoveItem(index);
        }
    }

    [Content("Children")]
    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        public Brush Background { get; set; }
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = new DependencyProperty(typeof(int));
        public static readonly DependencyProperty ColumnProperty = new DependencyProperty(typeof(int));
        public static readonly DependencyProperty RowSpanProperty = new DependencyProperty(typeof(int), 1);

        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public class RowDefinition : DependencyObject
    {
        public GridLength Height { get; set; } = GridLength.Parse("*");
    }

    public class ColumnDefinition : DependencyObject
    {
        public GridLength Width { get; set; } = GridLength.Parse("*");
    }

    public class StackPanel : Panel
    {
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public FontWeight FontWeight { get; set; }
        public Brush Foreground { get; set; }
    }

    public class MediaElement : FrameworkElement
    {
        public Uri Source { get; set; }
        /// <summary>
        /// Only stored here, false by default, and setting Source plays nothing; the phone's
        /// MediaElement defaults AutoPlay to true and starts playing once its source opens.
        /// </summary>
        public bool AutoPlay { get; set; }

        /// <summary>
        /// Reports the sound on the host's output.
        /// </summary>
        public void Play() => Host.Output.WriteLine("♪ " + Source);

        /// <summary>
        /// Does nothing here, whereas the phone's MediaElement stops playback and returns to the
        /// start.
        /// </summary>
        public void Stop() { }
    }
}
