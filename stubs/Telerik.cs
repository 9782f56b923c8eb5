// Stand-in for Telerik's RadControls for Silverlight: the template selector, the hierarchical template,
// the tree view and its context menu, each with the members that the application and its XAML use.
using System.Collections;
using System.IO;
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
        }

        private void WriteItems(IEnumerable items, TextWriter page, string indent)
        {
            foreach (object item in items)
            {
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
    }
}
