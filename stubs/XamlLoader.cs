// Stand-in for Silverlight's XAML reader behind Application.LoadComponent: reads a view embedded
// in the app's assembly with System.Xml and builds it onto the given root object. An element names
// a stand-in or project type (clr-namespace prefixes), x:Name enters the view's name scope, an
// attribute naming an event wires the root object's method of that name, other attributes set
// properties, and children go to Content, Children, Resources or the lifetime objects.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        private static readonly string[] presentationNamespaces =
        {
            "System.Windows.Controls", "System.Windows.Media.Animation"
        };

        /// <summary>
        /// "/Assembly;component/Path.xaml" or "/Path.xaml" (in the app's assembly).
        /// </summary>
        private static XElement read(Assembly fallback, string uri, out Assembly assembly)
        {
            string path = uri.TrimStart('/');
            assembly = fallback;
            int component = path.IndexOf(";component/", StringComparison.Ordinal);
            if (component >= 0)
            {
                string name = path.Substring(0, component);
                assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name) ?? Assembly.Load(name);
                path = path.Substring(component + ";component/".Length);
            }
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(r => r.Replace('\\', '/') == path);
            if (resource == null) throw new IOException("No view " + uri + " in " + assembly.GetName().Name);
            using (Stream stream = assembly.GetManifestResourceStream(resource))
                return XDocument.Load(stream).Root;
        }

        internal static string ClassOf(Assembly assembly, string uri)
        {
            Assembly found;
            XAttribute cls = read(assembly, uri, out found).Attribute(XName.Get("Class", XamlNamespace));
            if (cls == null) throw new InvalidOperationException(uri + " names no x:Class");
            return cls.Value;
        }

        internal static void Load(object component, Uri uri)
        {
            Assembly assembly;
            XElement root = read(component.GetType().Assembly, uri.OriginalString, out assembly);
            FrameworkElement scopeOwner = component as FrameworkElement;
            if (scopeOwner != null) scopeOwner.NameScope = new System.Collections.Generic.Dictionary<string, object>();
            build(component, root, component, scopeOwner, assembly);
        }

        private static void build(object target, XElement element, object root, FrameworkElement scope, Assembly assembly)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration) continue;
                string ns = attribute.Name.NamespaceName, name = attribute.Name.LocalName;
                if (ns == XamlNamespace)
                {
                    if (name == "Name") setName(target, attribute.Value, scope);
                    continue;
                }
                // Attributes in any XML namespace other than XAML's, and dotted attached-property
                // names such as Grid.Row, are skipped silently here, whereas Silverlight applies
                // attached properties.
                if (ns != "" || name.Contains(".")) continue;
                EventInfo ev = target.GetType().GetEvent(name);
                if (ev != null)
                {
                    MethodInfo handler = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (handler == null) throw new MissingMethodException(root.GetType().FullName, attribute.Value);
                    ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, root, handler));
                    continue;
                }
                PropertyInfo property = target.GetType().GetProperty(name);
                // A property this type lacks raises MissingMemberException here; Silverlight
                // reports an unknown attribute as a XamlParseException.
                if (property == null) throw new MissingMemberException(target.GetType().FullName, name);
                property.SetValue(target, convert(attribute.Value, property.PropertyType));
            }

            foreach (XElement child in element.Elements())
            {
                string local = child.Name.LocalName;
                if (local.Contains("."))
                {
                    string propertyName = local.Substring(local.IndexOf('.') + 1);
                    object collection = target.GetType().GetProperty(propertyName).GetValue(target);
                    foreach (XElement item in child.Elements())
                        addTo(collection, create(item, root, scope, assembly), item);
                    continue;
                }
                // Only the parent kinds listed in addChild can take direct children here, while
                // Silverlight finds any type's content property through its ContentProperty
                // attribute.
                addChild(target, create(child, root, scope, assembly));
            }
        }

        private static object create(XElement element, object root, FrameworkElement scope, Assembly assembly)
        {
            Type type = resolve(element.Name, assembly);
            object created = Activator.CreateInstance(type, true);
            build(created, element, root, scope, assembly);
            return created;
        }

        private static void addTo(object collection, object item, XElement element)
        {
            IDictionary dictionary = collection as IDictionary;
            if (dictionary != null)
            {
                XAttribute key = element.Attribute(XName.Get("Key", XamlNamespace)) ?? element.Attribute(XName.Get("Name", XamlNamespace));
                dictionary[key != null ? key.Value : item] = item;
                return;
            }
            ((IList)collection).Add(item);
        }

        private static void addChild(object parent, object child)
        {
            if (parent is Panel) { ((Panel)parent).Children.Add((UIElement)child); ((Panel)parent).Adopt(child); }
            else if (parent is ContentControl) ((ContentControl)parent).Content = child;
            else if (parent is UserControl) ((UserControl)parent).Content = (UIElement)child;
            else if (parent is Storyboard) ((Storyboard)parent).Children.Add((Timeline)child);
            else throw new InvalidOperationException(parent.GetType().Name + " cannot hold " + child.GetType().Name);
        }

        private static void setName(object target, string name, FrameworkElement scope)
        {
            FrameworkElement element = target as FrameworkElement;
            if (element != null && element != scope) element.Name = name;
            if (scope != null && target != scope) scope.NameScope[name] = target;
        }

        private static Type resolve(XName name, Assembly assembly)
        {
            string ns = name.NamespaceName;
            if (ns.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                string clrNamespace = ns.Substring("clr-namespace:".Length).Split(';')[0];
                foreach (Assembly a in new[] { assembly, typeof(XamlLoader).Assembly })
                {
                    Type t = a.GetType(clrNamespace + "." + name.LocalName);
                    if (t != null) return t;
                }
            }
            else
            {
                foreach (string candidate in presentationNamespaces)
                {
                    Type t = typeof(XamlLoader).Assembly.GetType(candidate + "." + name.LocalName);
                    if (t != null) return t;
                }
            }
            // An unknown element raises TypeLoadException here, where Silverlight raises
            // XamlParseException.
            throw new TypeLoadException("Unknown view element " + name);
        }

        private static object convert(string text, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain == typeof(string) || plain == typeof(object)) return text;
            if (plain.IsEnum) return Enum.Parse(plain, text);
            if (plain == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            // Values are converted only through Convert.ChangeType, so a value that needs a type
            // converter in Silverlight, such as a brush, a thickness or a colour, fails with an
            // exception here.
            return Convert.ChangeType(text, plain, CultureInfo.InvariantCulture);
        }
    }
}
