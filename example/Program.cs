namespace SupermodelPlugin.Example
{
    using System;
    using System.ComponentModel.Design;
    using VisualStudio;

    /// <summary>Plays Visual Studio's part: loads the package on the stand-in host and clicks its menu command.</summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var package = new CreateSolutionPackage();
            package.SetSite(new Host());
            var commands = (IMenuCommandService)((IServiceProvider)package).GetService(typeof(IMenuCommandService));
            commands.GlobalInvoke(new CommandID(new Guid("83711c95-8480-4fb0-bdc2-672165734002"), 0x0100));
        }
    }
}
