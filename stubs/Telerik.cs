// Stand-in for Telerik's RadControls for Silverlight: the template selector, the hierarchical template,
// the tree view and its context menu, each with the members that the application and its XAML use.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class DataTemplateSelector
    {
        public virtual DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return null;
        }
    }

    public class HierarchicalDataTemplate : DataTemplate
    {
        public Binding ItemsSource { get; set; }
    }

    public class RadTreeView : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public DataTemplateSelector ItemTemplateSelector { get; set; }

        internal override void Write(TextWriter page, string indent)
        {
            this.WriteItems(this.ItemsSource, page, indent);
            RadContextMenu.GetContextMenu(this)?.Write(page, indent);
        }

        private void WriteItems(IEnumerable items, TextWriter page, string indent)
        {
            foreach (object item in items)
            {
                // Unlike the Telerik tree view, which falls back to its item template or the
                // item's text, this stub needs ItemTemplateSelector to be set and to return a
                // template for every item. Otherwise it throws.
                DataTemplate template = this.ItemTemplateSelector.SelectTemplate(item, this);
                template.LoadContent(item).Write(page, indent);
                if (template is HierarchicalDataTemplate hierarchical)
                {
                    this.WriteItems((IEnumerable)hierarchical.ItemsSource.Read(item), page, indent + "  ");
                }
            }
        }
    }

    public class RadContextMenu : FrameworkElement
    {
        private static readonly ConditionalWeakTable<DependencyObject, RadContextMenu> menus = new();

        public List<object> Items { get; } = new List<object>();
        public Style ItemContainerStyle { get; set; }

        public static RadContextMenu GetContextMenu(DependencyObject element)
        {
            return menus.TryGetValue(element, out RadContextMenu menu) ? menu : null;
        }

        public static void SetContextMenu(DependencyObject element, RadContextMenu value)
        {
            menus.AddOrUpdate(element, value);
        }

        internal override void Write(TextWriter page, string indent)
        {
            page.WriteLine(indent + "Context menu:");
            foreach (object item in this.Items)
            {
                RadMenuItem container = new RadMenuItem();
                foreach (Setter setter in this.ItemContainerStyle.Setters)
                {
                    object value = ((Binding)setter.Value).Read(item);
                    this.ItemContainerStyle.TargetType.GetProperty(setter.Property).SetValue(container, value);
                }
                page.WriteLine(indent + "  " + container);
            }
        }
    }

    public class RadMenuItem
    {
        public object Header { get; set; }
        public object Icon { get; set; }
        public bool IsSeparator { get; set; }

        public override string ToString()
        {
            return this.IsSeparator ? "----" : (this.Icon == null ? "" : this.Icon + " ") + this.Header;
        }
    }
}
