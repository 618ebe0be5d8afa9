// Stands in for the Windows Phone 8 runtime: loads a page's embedded XAML at run time.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Types resolve only from the assembly holding this loader, and the assembly= part of a
    /// clr-namespace mapping is dropped, whereas the Windows Phone XAML parser loads the assembly
    /// that the mapping names.
    /// </summary>
    internal static class XamlLoader
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly string[] PresentationNamespaces =
        {
            "System.Windows", "System.Windows.Controls", "System.Windows.Media", "System.Windows.Media.Animation",
            "System.Windows.Media.Imaging", "System.Windows.Shapes",
        };
        /// <summary>
        /// Layout, font, style and path-data attributes, which a headless phone does not keep.
        /// </summary>
        private static readonly HashSet<string> PassedOver = new HashSet<string>
        {
            "Margin", "HorizontalAlignment", "VerticalAlignment", "FontFamily", "FontSize", "Style", "Data",
            "Stretch", "TextWrapping", "TextAlignment", "Orientation", "Duration", "KeyTime",
        };

        /// <summary>
        /// The root element of the XAML embedded in the assembly at this path, letter case matched loosely.
        /// </summary>
        internal static XElement Read(Assembly assembly, string path)
        {
            string name = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => string.Equals(n.Replace('\\', '/'), path, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException("no XAML at " + path);
            using var stream = assembly.GetManifestResourceStream(name);
            return XDocument.Load(stream).Root;
        }

        /// <summary>
        /// The x:Class of the app's XAML at the path of a navigation URI.
        /// </summary>
        internal static Type FindClass(string path)
        {
            var assembly = Application.Current.GetType().Assembly;
            return assembly.GetType((string)Read(assembly, path.TrimStart('/')).Attribute(X + "Class"), true);
        }

        internal static void Load(object root, XElement element)
        {
            Build(root, element, root, new Dictionary<string, object>());
        }

        private static object Create(XElement element, object root, Dictionary<string, object> scope)
        {
            object created = Activator.CreateInstance(Resolve(element.Name.Namespace, element.Name.LocalName));
            Build(created, element, root, scope);
            return created;
        }

        private static void Build(object target, XElement element, object root, Dictionary<string, object> scope)
        {
            if (target is DependencyObject d)
                d.Scope = scope;
            foreach (var attribute in element.Attributes())
                SetAttribute(target, attribute, root, scope);
            foreach (var child in element.Elements())
            {
                string local = child.Name.LocalName;
                int dot = local.IndexOf('.');
                if (dot < 0)
                {
                    string content = target.GetType().GetCustomAttribute<ContentAttribute>()?.Name
                        ?? throw new InvalidOperationException(target.GetType().Name + " takes no content");
                    Add(target, target.GetType().GetProperty(content), Create(child, root, scope));
                    continue;
                }
                // A property element: Grid.RowDefinitions, Image.Projection, VisualStateManager.VisualStateGroups.
                Type owner = Resolve(child.Name.Namespace, local.Substring(0, dot));
                string name = local.Substring(dot + 1);
                var property = owner.IsInstanceOfType(target) ? owner.GetProperty(name) : null;
                foreach (var item in child.Elements())
                {
                    object value = Create(item, root, scope);
                    if (property != null)
                        Add(target, property, value);
                    else
                        ((IList)owner.GetMethod("Get" + name).Invoke(null, new[] { target })).Add(value);
                }
            }
        }

        private static void Add(object target, PropertyInfo property, object value)
        {
            if (property.GetValue(target) is IList list)
                list.Add(value);
            else
                property.SetValue(target, value);
        }

        private static void SetAttribute(object target, XAttribute attribute, object root, Dictionary<string, object> scope)
        {
            if (attribute.IsNamespaceDeclaration || attribute.Name == X + "Class")
                return;
            string local = attribute.Name.LocalName;
            if (attribute.Name == X + "Name" || attribute.Name == "Name")
            {
                scope[attribute.Value] = target;
                target.GetType().GetProperty("Name")?.SetValue(target, attribute.Value);
                return;
            }
            int dot = local.IndexOf('.');
            if (dot >= 0)
            {
                // An attached property: Grid.Row, Storyboard.TargetName, shell:SystemTray.IsVisible.
                var field = Resolve(attribute.Name.Namespace, local.Substring(0, dot))
                    .GetField(local.Substring(dot + 1) + "Property", BindingFlags.Public | BindingFlags.Static);
                if (field == null)
                    throw new InvalidOperationException("no attached property " + local);
                var dp = (DependencyProperty)field.GetValue(null);
                ((DependencyObject)target).SetValue(dp, Value(attribute.Value, dp.PropertyType));
                return;
            }
            var e = target.GetType().GetEvent(local);
            if (e != null)
            {
                var handler = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?? throw new MissingMethodException(root.GetType().FullName, attribute.Value);
                e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, root, handler));
                return;
            }
            var property = target.GetType().GetProperty(local);
            // An attribute with no writable property is dropped silently when its name is in
            // PassedOver, whereas the Windows Phone XAML parser applies layout, font and style
            // attributes such as Margin and FontSize.
            if (property != null && property.CanWrite)
                property.SetValue(target, Value(attribute.Value, property.PropertyType));
            else if (!PassedOver.Contains(local))
                throw new InvalidOperationException(target.GetType().Name + " has no property " + local);
        }

        private static Type Resolve(XNamespace ns, string name)
        {
            var namespaces = ns == XNamespace.None || ns.NamespaceName == Presentation
                ? PresentationNamespaces
                : new[] { ns.NamespaceName.Split(';')[0].Replace("clr-namespace:", "") };
            return namespaces.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + name)).FirstOrDefault(t => t != null)
                ?? throw new InvalidOperationException("unknown element type " + name);
        }

        private static object Value(string text, Type type)
        {
            if (!text.StartsWith("{StaticResource "))
                return ConvertValue(text, type);
            // The key is looked up only in the application's resources here; Windows Phone XAML
            // first searches the resource dictionaries of the element and the elements enclosing
            // it, then the application's.
            string key = text.Substring(16).TrimEnd('}').Trim();
            return Application.Current.Resources.TryGetValue(key, out object resource)
                ? resource
                : throw new InvalidOperationException("no resource " + key);
        }

        /// <summary>
        /// Converts a XAML or key-frame value to the property's type.
        /// </summary>
        internal static object ConvertValue(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (value is not string text)
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(GridLength))
                return GridLength.Parse(text);
            if (type == typeof(Uri))
                return new Uri(text, UriKind.RelativeOrAbsolute);
            if (type == typeof(ImageSource))
                return new BitmapImage(new Uri(text, UriKind.RelativeOrAbsolute));
            // Only the names of Colors members become a brush here; the Windows Phone converter
            // also accepts hex strings such as #FFFF0000.
            if (type == typeof(Brush))
                return new SolidColorBrush((Color)(typeof(Colors).GetProperty(text)
                    ?? throw new InvalidOperationException("unknown colour " + text)).GetValue(null));
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
