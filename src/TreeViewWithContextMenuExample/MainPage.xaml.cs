/*
 * Builds a fixed solution-explorer style file tree and binds it to the tree view when the page is
 * constructed. InitializeComponent loads the XAML once and then looks up the named elements, so
 * the constructor has to call it before touching radTreeView. The model is a small hierarchy on
 * File: CSFile is a leaf with a code-behind flag, XAMLFile nests only CSFile children, and
 * ProjectFile and SolutionFile nest any File. ContextMenuItem is a separate item shape holding a
 * header, an image path and a separator flag, and it builds its icon from the path on demand.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

namespace TreeViewWithContextMenuExample
{
    public class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal Telerik.Windows.Controls.RadTreeView radTreeView;
        internal Telerik.Windows.Controls.RadContextMenu radContextMenu;

        /// <summary>
        /// Set on the first InitializeComponent call, so any later call returns at once without
        /// reloading the XAML or reassigning the element fields.
        /// </summary>
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("/TreeViewWithContextMenuExample;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.radTreeView = (Telerik.Windows.Controls.RadTreeView)this.FindName("radTreeView");
            this.radContextMenu = (Telerik.Windows.Controls.RadContextMenu)this.FindName("radContextMenu");
        }

        public MainPage()
        {
            // Must come first: radTreeView is only assigned by FindName inside
            // InitializeComponent, so the next line would throw a NullReferenceException without
            // it.
            InitializeComponent();

            radTreeView.ItemsSource = GenerateTreeViewData();
        }

        /// <summary>
        /// Builds new objects on every call and returns a collection with a single root, the
        /// solution. Its two projects each hold App.xaml and MainPage.xaml, and each of those holds
        /// its .xaml.cs file; the second project also holds Models.cs directly.
        /// </summary>
        private ObservableCollection<File> GenerateTreeViewData()
        {
            //First project's nodes
            CSFile appCSFirstProject = new CSFile("App.xaml.cs");
            // The flag makes MyTemplateSelector pick XAMLCSFileTemplate for this node instead of
            // CSFileTemplate.
            appCSFirstProject.IsCodeBehindFile = true;
            XAMLFile appXAMLFirstProject = new XAMLFile("App.xaml");
            appXAMLFirstProject.Children.Add(appCSFirstProject);
            CSFile mainPageCSFirstProject = new CSFile("MainPage.xaml.cs");
            mainPageCSFirstProject.IsCodeBehindFile = true;
            XAMLFile mainPageXAMLFirstProject = new XAMLFile("MainPage.xaml");
            mainPageXAMLFirstProject.Children.Add(mainPageCSFirstProject);

            //First Project file
            ProjectFile firstProject = new ProjectFile("TreeViewWithContextMenu");
            firstProject.Children.Add(appXAMLFirstProject);
            firstProject.Children.Add(mainPageXAMLFirstProject);

            //Second project nodes 
            CSFile modelsCS = new CSFile("Models.cs");

            //Second project nodes
            CSFile appCSSecondProject = new CSFile("App.xaml.cs");
            appCSSecondProject.IsCodeBehindFile = true;
            XAMLFile appXAMLSecondProject = new XAMLFile("App.xaml");
            appXAMLSecondProject.Children.Add(appCSSecondProject);
            CSFile mainPageCSSecondProject = new CSFile("MainPage.xaml.cs");
            mainPageCSSecondProject.IsCodeBehindFile = true;
            XAMLFile mainPageXAMLSecondProject = new XAMLFile("MainPage.xaml");
            mainPageXAMLSecondProject.Children.Add(mainPageCSSecondProject);

            ProjectFile secondProject = new ProjectFile("TreeViewMasterDetail");
            secondProject.Children.Add(appXAMLSecondProject);
            secondProject.Children.Add(mainPageXAMLSecondProject);
            // Models.cs keeps IsCodeBehindFile at its default false, so it is shown with
            // CSFileTemplate.
            secondProject.Children.Add(modelsCS);


            // The name is display text only; the project count in it is written out by hand and is
            // not taken from Children.
            SolutionFile solution = new SolutionFile("Solution 'TreeView' (2 projects)");
            solution.Children.Add(firstProject);
            solution.Children.Add(secondProject);

            ObservableCollection<File> source = new ObservableCollection<File>();
            source.Add(solution);

            return source;
        }
    }

    /// <summary>
    /// The protected constructor means only subclasses can be created; FileName is the one member
    /// they all share.
    /// </summary>
    public abstract class File
    {
        public string FileName { get; set; }

        protected File() { }
    }

    public class CSFile : File
    {
        public bool IsCodeBehindFile { get; set; }
        public CSFile(string fileName)
        {
            this.FileName = fileName;
            this.IsCodeBehindFile = false;
        }
    }

    public class XAMLFile : File
    {
        /// <summary>
        /// Typed as CSFile, so only C# files can be nested under a XAML node.
        /// </summary>
        public ObservableCollection<CSFile> Children { get; set; }
        public XAMLFile(string fileName)
        {
            this.FileName = fileName;
            this.Children = new ObservableCollection<CSFile>();
        }
    }

    public class ProjectFile : File
    {
        public ObservableCollection<File> Children { get; set; }
        public ProjectFile(string fileName)
        {
            this.FileName = fileName;
            this.Children = new ObservableCollection<File>();
        }
    }

    public class ContextMenuItem
    {
        private string imagePath;
        /// <summary>
        /// Each read builds a new Image from ImagePath as a relative URI, so callers get a distinct
        /// instance every time; while ImagePath is null the icon is null.
        /// </summary>
        public System.Windows.Controls.Image Icon
        {
            get
            {
                if (ImagePath != null)
                {
                    return new Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(ImagePath, System.UriKind.Relative)) };
                }

                return null;
            }
        }
        public string ImagePath
        {
            get
            {
                return imagePath;
            }
            set
            {
                imagePath = value;
            }
        }
        private string header;
        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
            }
        }
        private bool isSeparator;
        public bool IsSeparator
        {
            get
            {
                return isSeparator;
            }
            set
            {
                isSeparator = value;
            }
        }
        /// <summary>
        /// With these defaults an item has no header, no icon and is not a separator until the
        /// properties are set.
        /// </summary>
        public ContextMenuItem()
        {
            this.Header = null;
            this.ImagePath = null;
            this.IsSeparator = false;
        }
    }


    /// <summary>
    /// Same shape as ProjectFile, but a separate type so the template selector can tell a solution
    /// node from a project node.
    /// </summary>
    public class SolutionFile : File
    {
        public ObservableCollection<File> Children { get; set; }
        public SolutionFile(string fileName)
        {
            this.FileName = fileName;
            this.Children = new ObservableCollection<File>();
        }
    }
}
