/*
 * Runs the command from start to end. Each run sites a new package on a shared Host, invokes its
 * menu command, and lets a WinForms timer answer each modal dialog in turn from a queue of steps.
 * Console output is captured so that reported messages can be checked, and the host's DTE records
 * which paths were opened.
 */
namespace SupermodelPlugin.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using VisualStudio;
    using Xunit;

    /// <summary>Loads the package on the stand-in host and runs its menu command, a timer answering the dialogs.</summary>
    public class CreateSolutionTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder.
        /// </summary>
        private readonly string _location = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly StringWriter _output = new StringWriter();
        private readonly Host _host = new Host();

        [Fact]
        public void OkBuildsAndOpensTheSolution()
        {
            Run(Fill("Shop", _location));

            string sln = Path.Combine(_location, "Shop", "Shop.sln");
            string readme = Path.Combine(_location, "Shop", "Documentation", "readme.txt");
            Assert.Contains("Format Version 12.00", File.ReadAllText(sln));
            Assert.Contains("Shop", File.ReadAllText(sln));
            Assert.Contains("Shop", File.ReadAllText(readme));
            // The solution must be opened before the readme.
            Assert.Equal(new[] { sln, readme }, _host.Dte.Opened);
        }

        [Fact]
        public void BlankNameIsRefusedAndCancelLeavesNothing()
        {
            // After the blank name is refused, two more steps are queued, the last pressing
            // Cancel, and nothing may be written or opened.
            Run(Fill(" ", _location), Press("OK"), Press("Cancel"));

            Assert.Empty(Directory.GetFileSystemEntries(_location));
            Assert.Empty(_host.Dte.Opened);
        }

        [Fact]
        public void ExistingFolderIsReplacedOnlyOnYes()
        {
            string stray = Path.Combine(Directory.CreateDirectory(Path.Combine(_location, "Shop")).FullName, "stray.txt");
            File.WriteAllText(stray, string.Empty);

            Run(Fill("Shop", _location), Press("No"));
            Assert.True(File.Exists(stray));
            Assert.Empty(_host.Dte.Opened);
            Assert.Contains("Unable to create the new Solution", _output.ToString());

            Run(Fill("Shop", _location), Press("Yes"));
            Assert.False(File.Exists(stray));
            Assert.True(File.Exists(Path.Combine(_location, "Shop", "Shop.sln")));
            // The host is shared across both runs, so the count of 2 comes only from the Yes run's
            // solution and readme.
            Assert.Equal(2, _host.Dte.Opened.Count);
        }

        [Fact]
        public void FailuresAreReportedAndOpenNothing()
        {
            Run(Fill("a/b", _location));
            Assert.Contains("'a/b' is not a valid solution name.", _output.ToString());
            Assert.Empty(Directory.GetFileSystemEntries(_location));

            string file = Path.Combine(_location, "file");
            File.WriteAllText(file, string.Empty);
            // A file given as the location cannot hold a folder, and the test expects the generic
            // error message rather than a CreatorException message.
            Run(Fill("Shop", file));
            Assert.Contains("Unexpected error creating Supermodel Solution", _output.ToString());
            Assert.Empty(_host.Dte.Opened);
        }

        private static Action<Form> Press(string text)
        {
            // Removing "&" lets mnemonic captions such as "&Yes" match "Yes".
            return form => form.Controls.OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == text).PerformClick();
        }

        private static Action<Form> Fill(string name, string location)
        {
            return form =>
            {
                var boxes = form.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = name;
                boxes[1].Text = location;
                Press("OK")(form);
            };
        }

        /// <summary>Sites the package as Visual Studio does and clicks the menu item; each tick answers the newest modal form with the next step.</summary>
        private void Run(params Action<Form>[] steps)
        {
            // Each run gets a fresh package but the same host, so Opened accumulates across runs
            // in one test.
            var package = new CreateSolutionPackage();
            package.SetSite(_host);
            var commands = (IMenuCommandService)((IServiceProvider)package).GetService(typeof(IMenuCommandService));
            var queue = new Queue<Action<Form>>(steps);
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The last open modal form is the newest dialog.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (form != null && queue.Count > 0)
                    {
                        // Posting the step lets this tick handler return before the step opens
                        // another modal dialog, and at most one step runs per tick.
                        form.BeginInvoke(queue.Dequeue(), form);
                    }
                };
                timer.Start();
                // Output is redirected before the command runs so that its console messages land
                // in _output.
                Console.SetOut(_output);
                Assert.True(commands.GlobalInvoke(new CommandID(new Guid("83711c95-8480-4fb0-bdc2-672165734002"), 0x0100)));
            }

            // Every step must have been used, which shows that each expected dialog appeared.
            Assert.Empty(queue);
        }
    }
}
