using System;
using System.IO;
using System.Windows;
using TreeViewWithContextMenuExample;
using Xunit;

namespace Tests
{
    public class AppTests
    {
        /// <summary>
        /// Runs startup, page writing and exit in that order and returns only the text the page
        /// received.
        /// </summary>
        private static string Run(App app)
        {
            StringWriter page = new StringWriter();
            app.Run(page);
            return page.ToString();
        }

        [Fact]
        public void StartShowsTheSolutionTreeOnTheMainPage()
        {
            App app = new App();
            string page = Run(app);

            Assert.IsType<MainPage>(app.RootVisual);
            Assert.StartsWith(@"[Images/solution.png] Solution 'TreeView' (2 projects)
  [Images/project.png] TreeViewWithContextMenu
    [Images/xamlFile.png] App.xaml
      [Images/xamlCsFile.png] App.xaml.cs
    [Images/xamlFile.png] MainPage.xaml
      [Images/xamlCsFile.png] MainPage.xaml.cs
  [Images/project.png] TreeViewMasterDetail
    [Images/xamlFile.png] App.xaml
      [Images/xamlCsFile.png] App.xaml.cs
    [Images/xamlFile.png] MainPage.xaml
      [Images/xamlCsFile.png] MainPage.xaml.cs
    [Images/csFile.png] Models.cs
", page);
        }

        [Fact]
        public void ContextMenuShowsItsEntriesAfterTheTree()
        {
            // Expects the menu after the tree. An item with an icon prints it in brackets before
            // its header, a separator prints as four dashes, and an item with no icon prints only
            // its header.
            Assert.EndsWith(@"
Context menu:
  [Images/open.png] Open
  ----
  Rename
", Run(new App()));
        }

        [Fact]
        public void UnhandledErrorIsReportedToThePageWindow()
        {
            // Creating the App sets Application.Current, which the dispatcher stub needs in order
            // to send the exception to the App's UnhandledException handler.
            new App();
            TextWriter console = Console.Error;
            StringWriter script = new StringWriter();
            // The window stub's Eval writes the script to standard error, so the test redirects it
            // here to capture it.
            Console.SetError(script);
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("no \"Models.cs\""));
            Console.SetError(console);

            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application ", script.ToString());
            // Expects the message's double quotes to appear as single quotes inside the script's
            // string.
            Assert.Contains("no 'Models.cs'", script.ToString());
        }

        [Fact]
        public void SelectorPicksTheTemplateOfEachKindOfFile()
        {
            MyTemplateSelector selector = new MyTemplateSelector
            {
                XAMLCSFileTemplate = new DataTemplate(),
                CSFileTemplate = new DataTemplate(),
                XAMLFileTemplate = new DataTemplate(),
                ProjectFileTemplate = new DataTemplate(),
                SolutionFileTemplate = new DataTemplate(),
            };

            Assert.Same(selector.XAMLCSFileTemplate, selector.SelectTemplate(new CSFile("App.xaml.cs") { IsCodeBehindFile = true }, null));
            Assert.Same(selector.CSFileTemplate, selector.SelectTemplate(new CSFile("Models.cs"), null));
            Assert.Same(selector.XAMLFileTemplate, selector.SelectTemplate(new XAMLFile("App.xaml"), null));
            Assert.Same(selector.ProjectFileTemplate, selector.SelectTemplate(new ProjectFile("TreeView"), null));
            Assert.Same(selector.SolutionFileTemplate, selector.SelectTemplate(new SolutionFile("Solution"), null));
            // A plain string is none of the file types, so the selector gives null.
            Assert.Null(selector.SelectTemplate("Models.cs", null));
        }
    }
}
