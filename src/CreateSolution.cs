/*
 * Registers a Visual Studio menu command that builds a new Supermodel solution. When the command
 * runs, it collects parameters from a modal form and, with the user's consent, deletes any
 * existing target folder. It then builds the solution through Creator.CreateSupermodelShell and
 * opens the generated .sln and its readme in the IDE. The package's Initialize calls Initialize
 * here, which creates the instance; its constructor hooks MenuItemCallback to the command only if
 * the package exposes an OleMenuCommandService. Errors are shown in a shell message box, and the
 * target folder is then removed on a best-effort basis.
 */
namespace SupermodelPlugin
{
    using System;
    using System.ComponentModel.Design;
    using System.IO;
    using System.Windows.Forms;
    using EnvDTE;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using SupermodelPlugin.UI;
    using SupermodelPlugin.SupermodelCreator;

    internal sealed class CreateSolution
    {
        /// <summary>
        /// Paired with CommandSet to form the CommandID that the constructor binds MenuItemCallback
        /// to.
        /// </summary>
        public const int CommandId = 0x0100;

        public static readonly Guid CommandSet = new Guid("83711c95-8480-4fb0-bdc2-672165734002");

        /// <summary>
        /// The package doubles as the service provider for every service lookup and message box in
        /// this class.
        /// </summary>
        private readonly Package _package;

        // singleton
        private CreateSolution(Package package)
        {
            // A null package is rejected up front because ServiceProvider returns it and every
            // later lookup would fail on it.
            _package = package ?? throw new ArgumentNullException(nameof(package));

            // If the service is missing or is not an OleMenuCommandService, no command is added
            // and MenuItemCallback is never wired.
            if (ServiceProvider.GetService(typeof(IMenuCommandService)) is OleMenuCommandService commandService)
            {
                var menuCommandID = new CommandID(CommandSet, CommandId);
                var menuItem = new MenuCommand(MenuItemCallback, menuCommandID);
                commandService.AddCommand(menuItem);
            }
        }

        /// <summary>
        /// Set only by Initialize; a second call replaces the instance with a new one.
        /// </summary>
        public static CreateSolution Instance
        {
            get;
            private set;
        }

        private IServiceProvider ServiceProvider
        {
            get
            {
                return _package;
            }
        }

        /// <summary>
        /// Must run after the package is sited, since the constructor queries the package for the
        /// menu command service.
        /// </summary>
        public static void Initialize(Package package)
        {
            Instance = new CreateSolution(package);
        }

        /// <summary>Menu Item Callback</summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">EventArgs E</param>
        private void MenuItemCallback(object sender, EventArgs e)
        {
            // The form defines the parameters needed for creating the
            // new Supermodel solution.
            var parametersForm = new SolutionParametersForm
            {
                StartPosition = FormStartPosition.CenterScreen
            };

            // A CreatorException shows its own message, while any other exception is prefixed as
            // unexpected. Both paths try to delete the target folder, and the finally block
            // disposes the form in every case.
            try
            {
                if (parametersForm.ShowDialog() == DialogResult.OK)
                {
                    // The OK button was clicked
                    string folderName = parametersForm.SolutionName;
                    // Without a location, folderName is the bare name and resolves against the
                    // current directory; with location C:\Dev and name Shop it becomes
                    // C:\Dev\Shop.
                    if (parametersForm.SolutionLocation != null)
                    {
                        folderName = Path.Combine(parametersForm.SolutionLocation, parametersForm.SolutionName);
                    }

                    // proceed stays true only if the folder did not exist or was deleted
                    // successfully.
                    bool proceed = true;
                    if (Directory.Exists(folderName))
                    {
                        // Solution already exists, ask if it has to be deleted.
                        if (MessageBox.Show(string.Format("Directory '{0}' already exists. \n\nDo you want to delete it?", folderName), "Directory already exists", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Yes, clicked, so try to delete the current Solution folder.
                            try
                            {
                                // The recursive flag is needed because a non-empty folder would
                                // otherwise throw.
                                Directory.Delete(folderName, true);
                            }
                            catch (Exception)
                            {
                                Microsoft.VisualStudio.Shell.VsShellUtilities.ShowMessageBox(
                                    ServiceProvider,
                                    string.Format("Unable to delete directory '{0}'.", folderName),
                                    string.Empty,
                                    OLEMSGICON.OLEMSGICON_WARNING,
                                    OLEMSGBUTTON.OLEMSGBUTTON_OK,
                                    OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_FIRST);
                                proceed = false;
                            }
                        }
                        else
                        {
                            // No, clicked, we can't do anything but stop
                            Microsoft.VisualStudio.Shell.VsShellUtilities.ShowMessageBox(
                                ServiceProvider,
                                string.Format("Unable to create the new Solution.\n\nDirectory '{0}' already exists.", folderName),
                                string.Empty,
                                OLEMSGICON.OLEMSGICON_WARNING,
                                OLEMSGBUTTON.OLEMSGBUTTON_OK,
                                OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_FIRST);
                            proceed = false;
                        }
                    }

                    // The Creator is reached only when the target folder is absent, so declining
                    // deletion never touches existing files.
                    if (proceed)
                    {
                        // Actually create the Supermodel
                        Creator.CreateSupermodelShell(parametersForm);

                        // Doesn't auto load the solution like it should, so need to do manually....
                        var dte = (DTE)ServiceProvider.GetService(typeof(SDTE));
                        // For location C:\Dev and name Shop this yields C:\Dev\Shop\Shop.sln.
                        string solutionPath = Path.Combine(parametersForm.SolutionLocation, parametersForm.SolutionName, parametersForm.SolutionName + ".sln");
                        dte.Solution.Open(solutionPath);

                        // Also, for some reason doesn't open the default document, so open that here...
                        try
                        {
                            string doc = Path.Combine(parametersForm.SolutionLocation, parametersForm.SolutionName, "Documentation", "readme.txt");
                            // Any failure here is swallowed so that a successfully created
                            // solution is not reported as an error.
                            dte.ItemOperations.OpenFile(doc, EnvDTE.Constants.vsViewKindPrimary);
                        }
                        catch (Exception)
                        {
                            // Just bag out if the doc didn't open or isn't there
                        }
                    }
                }
            }
            catch (CreatorException cex)
            {
                // The creator's message is shown unchanged, without the prefix used for unexpected
                // errors.
                Microsoft.VisualStudio.Shell.VsShellUtilities.ShowMessageBox(
                    ServiceProvider,
                    cex.Message,
                    string.Empty,
                    OLEMSGICON.OLEMSGICON_WARNING,
                    OLEMSGBUTTON.OLEMSGBUTTON_OK,
                    OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_FIRST);
                // Cleanup errors are ignored so only the original message reaches the user.
                try
                {
                    // Delete the solution
                    Directory.Delete(Path.Combine(parametersForm.SolutionLocation, parametersForm.SolutionName), true);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                // This also catches failures in opening the solution, so a folder that was created
                // successfully is deleted below.
                Microsoft.VisualStudio.Shell.VsShellUtilities.ShowMessageBox(
                    ServiceProvider,
                    string.Format("Unexpected error creating Supermodel Solution: \n\n{0}", ex.Message),
                    string.Empty,
                    OLEMSGICON.OLEMSGICON_WARNING,
                    OLEMSGBUTTON.OLEMSGBUTTON_OK,
                    OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_FIRST);
                try
                {
                    // Delete everything
                    Directory.Delete(Path.Combine(parametersForm.SolutionLocation, parametersForm.SolutionName), true);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Disposed in finally so the form is released after a cancel, a success or any
                // exception.
                parametersForm.Dispose();
            }
        }
    }
}
