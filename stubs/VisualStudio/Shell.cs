// Stand-in for the Visual Studio SDK's Microsoft.VisualStudio.Shell: only the members this extension calls.
namespace Microsoft.VisualStudio.Shell
{
    using System;
    using System.ComponentModel.Design;
    using Microsoft.VisualStudio.Shell.Interop;

    /// <summary>Base of a package: serves its menu commands itself and every other service from its site.</summary>
    public abstract class Package : IServiceProvider
    {
        private readonly OleMenuCommandService _commandService;
        private IServiceProvider _site;

        protected Package()
        {
            _commandService = new OleMenuCommandService(this);
        }

        /// <summary>Called by the host when it loads the package.</summary>
        public void SetSite(IServiceProvider site)
        {
            _site = site;
            Initialize();
        }

        protected virtual void Initialize()
        {
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IMenuCommandService) ? _commandService : _site?.GetService(serviceType);
        }
    }

    /// <summary>The package's menu commands.</summary>
    public class OleMenuCommandService : MenuCommandService
    {
        public OleMenuCommandService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }

    /// <summary>Shell helpers.</summary>
    public static class VsShellUtilities
    {
        /// <summary>Writes the message to the console and answers OK (1).</summary>
        public static int ShowMessageBox(IServiceProvider serviceProvider, string message, string title, OLEMSGICON icon, OLEMSGBUTTON msgButton, OLEMSGDEFBUTTON defaultButton)
        {
            Console.WriteLine(message);
            return 1;
        }
    }

    /// <summary>Registration data for the host; read by nothing here.</summary>
    public sealed class PackageRegistrationAttribute : Attribute
    {
        public bool UseManagedResourcesOnly { get; set; }
    }

    /// <summary>Help/About data for the host; read by nothing here.</summary>
    public sealed class InstalledProductRegistrationAttribute : Attribute
    {
        public InstalledProductRegistrationAttribute(string productName, string productDetails, string productId)
        {
        }

        public int IconResourceID { get; set; }
    }

    /// <summary>Names the menu resource for the host; read by nothing here.</summary>
    public sealed class ProvideMenuResourceAttribute : Attribute
    {
        public ProvideMenuResourceAttribute(string resourceID, int version)
        {
        }
    }
}
