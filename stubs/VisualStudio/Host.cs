// Stand-in for Visual Studio itself: the site a package is loaded on.
namespace VisualStudio
{
    using System;
    using EnvDTE;
    using Microsoft.VisualStudio.Shell.Interop;

    /// <summary>Serves the automation object under SDTE.</summary>
    public class Host : IServiceProvider
    {
        public DTE Dte { get; } = new DTE();

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(SDTE) ? Dte : null;
        }
    }
}
