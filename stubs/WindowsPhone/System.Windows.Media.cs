// Stands in for the Windows Phone 8 runtime: brushes, pictures, projections and the visual tree, headless.
using System.Windows.Controls;

namespace System.Windows.Media
{
    public class Brush : DependencyObject
    {
    }

    public struct Color
    {
        /// <summary>
        /// The channels are internal fields here; the phone's Color exposes A, R, G and B as public
        /// properties and FromArgb as a public method.
        /// </summary>
        internal byte A, R, G, B;

        internal static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
    }

    public static class Colors
    {
        public static Color Transparent => Color.FromArgb(0, 255, 255, 255);
        public static Color White => Color.FromArgb(255, 255, 255, 255);
        public static Color Yellow => Color.FromArgb(255, 255, 255, 0);
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class ImageSource : DependencyObject
    {
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
        public Stretch Stretch { get; set; }
    }

    public class Projection : DependencyObject
    {
    }

    public class PlaneProjection : Projection
    {
        public double RotationX { get; set; }
        public double RotationY { get; set; }
        public double RotationZ { get; set; }
    }

    public static class VisualTreeHelper
    {
        /// <summary>
        /// A panel's children are its Children; a page's one child is its content.
        /// </summary>
        public static int GetChildrenCount(DependencyObject reference)
        {
            if (reference is Panel panel)
                return panel.Children.Count;
            // The phone gives a control's template root here, with the content deeper inside; this
            // stub has no templates, so the content is the direct child.
            return reference is ContentControl control && control.Content is UIElement ? 1 : 0;
        }

        public static DependencyObject GetChild(DependencyObject reference, int childIndex)
        {
            if (reference is Panel panel)
                return panel.Children[childIndex];
            return (UIElement)((ContentControl)reference).Content;
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Media.Effects
{
    /// <summary>
    /// Imported by a page, never called.
    /// </summary>
    public abstract class Effect : DependencyObject
    {
    }
}
