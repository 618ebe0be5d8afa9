// Stands in for the Windows Phone 8 runtime: input, shapes, and the namespaces the pages import but never call.
using System.Windows.Media;

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Shapes
{
    public class Path : FrameworkElement
    {
        public Brush Fill { get; set; }
    }
}

namespace System.Windows.Ink
{
    /// <summary>
    /// Imported by the pages, never called.
    /// </summary>
    public class Stroke
    {
    }
}

namespace System.Windows.Documents
{
    /// <summary>
    /// Imported by a page, never called.
    /// </summary>
    public class LineBreak
    {
    }
}
