/*
 * Holds two data templates, AlphaTemplate and BetaTemplate, as plain settable properties with no
 * checks; it overrides nothing from DataTemplateSelector, so it defines no rule of its own for
 * choosing between them.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

using Telerik.Windows.Controls;

namespace TreeViewWithContextMenuExample
{
    public class ContextTemplateSelector : DataTemplateSelector
    {

        private DataTemplate alphaTemplate;
        public DataTemplate AlphaTemplate
        {
            get
            {
                return alphaTemplate;
            }
            set
            {
                alphaTemplate = value;
            }
        }

        private DataTemplate betaTemplate;
        public DataTemplate BetaTemplate
        {
            get
            {
                return betaTemplate;
            }
            set
            {
                betaTemplate = value;
            }
        }

    }
}
