// Stand-in for Visual Studio's automation object model (EnvDTE): opening a file reads it, keeps its path and prints it.
namespace EnvDTE
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>The host's automation object.</summary>
    public class DTE
    {
        public DTE()
        {
            Solution = new Solution(this);
            ItemOperations = new ItemOperations(this);
        }

        public Solution Solution { get; }

        public ItemOperations ItemOperations { get; }

        /// <summary>The paths opened so far, in order.</summary>
        public List<string> Opened { get; } = new List<string>();

        internal void Open(string path)
        {
            File.ReadAllText(path);
            Opened.Add(path);
            Console.WriteLine("Opened " + path);
        }
    }

    /// <summary>The open solution.</summary>
    public class Solution
    {
        private readonly DTE _dte;

        internal Solution(DTE dte)
        {
            _dte = dte;
        }

        public void Open(string fileName)
        {
            _dte.Open(fileName);
        }
    }

    /// <summary>Opens documents.</summary>
    public class ItemOperations
    {
        private readonly DTE _dte;

        internal ItemOperations(DTE dte)
        {
            _dte = dte;
        }

        public void OpenFile(string fileName, string viewKind)
        {
            _dte.Open(fileName);
        }
    }

    /// <summary>Named values.</summary>
    public static class Constants
    {
        public const string vsViewKindPrimary = "Primary";
    }
}
