namespace SupermodelPlugin
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using Microsoft.VisualStudio.Shell;

    /// <summary>This is the class that implements the package exposed by this assembly.
    /// The minimum requirement for a class to be considered a valid package for Visual Studio
    /// is to implement the IVsPackage interface and register itself with the shell.
    /// This package uses the helper classes defined inside the Managed Package Framework (MPF)
    /// to do this: it derives from the Package class that provides the implementation of the
    /// IVsPackage interface and uses the registration attributes defined in the framework to
    /// register itself and its components with the shell. These attributes tell the pkgdef creation
    /// utility what data to put into .pkgdef file.</summary>
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [InstalledProductRegistration("#110", "#112", "1.0", IconResourceID = 400)] // Info on this package for Help/About
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [Guid(PackageGuidString)]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "pkgdef, VS and vsixmanifest are valid VS terms")]
    public sealed class CreateSolutionPackage : Package
    {
        /// <summary>Default constructor of the package. Inside this method you can place any
        /// initialization code that does not require any Visual Studio service because at this
        /// point the package object is created but not sited yet inside Visual Studio environment.</summary>
        public CreateSolutionPackage()
        {
        }

        /// <summary> Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            // Runs before base.Initialize, once the package is sited. This is the point where the
            // command class can query services such as the menu command service through the
            // package.
            CreateSolution.Initialize(this);

            // Call the base Initialize to initialize the package.
            base.Initialize();
        }

        /// <summary>
        /// The ID of this Package as a string.
        /// </summary>
        public const string PackageGuidString = "dfc47167-529a-4fa9-9eb4-4b889f47771a";
    }
}
