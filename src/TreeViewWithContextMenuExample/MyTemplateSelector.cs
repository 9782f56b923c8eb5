/*
 * Chooses a tree view data template from the runtime type of each bound file item, with one
 * settable template property per kind of node. Items that match none of the known file types get
 * null.
 */
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;

namespace TreeViewWithContextMenuExample
{
    public class MyTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Order matters: a code-behind CSFile also matches the plain CSFile test, so that check
        /// must come first. For example, App.xaml.cs with the flag set gets XAMLCSFileTemplate,
        /// while Models.cs gets CSFileTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is CSFile && (item as CSFile).IsCodeBehindFile)
                return this.XAMLCSFileTemplate;
            else if (item is CSFile)
                return this.CSFileTemplate;
            else if (item is XAMLFile)
                return this.XAMLFileTemplate;
            else if (item is ProjectFile)
                return this.ProjectFileTemplate;
            else if (item is SolutionFile)
                return this.SolutionFileTemplate;
            else
                return null;             
        }

        #region Properties

        /// <summary>
        /// A template that was never set reads as null, so SelectTemplate also returns null for
        /// that kind of node.
        /// </summary>
        private DataTemplate xamlCSFileTemplate;
        public DataTemplate XAMLCSFileTemplate
        {
            get
            {
                return xamlCSFileTemplate;
            }
            set
            {
                xamlCSFileTemplate = value;
            }
        }
        private DataTemplate cSFileTemplate;
        public DataTemplate CSFileTemplate
        {
            get
            {
                return cSFileTemplate;
            }
            set
            {
                cSFileTemplate = value;
            }
        }
        private DataTemplate xAMLFileTemplate;
        public DataTemplate XAMLFileTemplate
        {
            get
            {
                return xAMLFileTemplate;
            }
            set
            {
                xAMLFileTemplate = value;
            }
        }
        private DataTemplate projectFileTemplate;
        public DataTemplate ProjectFileTemplate
        {
            get
            {
                return projectFileTemplate;
            }
            set
            {
                projectFileTemplate = value;
            }
        }
        private DataTemplate solutionFileTemplate;
        public DataTemplate SolutionFileTemplate
        {
            get
            {
                return solutionFileTemplate;
            }
            set
            {
                solutionFileTemplate = value;
            }
        }
        #endregion
    }
}
