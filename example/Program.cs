using System;

namespace TreeViewWithContextMenuExample
{
    // The start: does the Silverlight plug-in's part, creating the application and running it.
    public class Program
    {
        public static void Main()
        {
            // The page text goes to standard output and window script goes to standard error.
            new App().Run(Console.Out);
        }
    }
}
