/*
 * Modal dialog that collects a solution name and a location, which the caller reads through the
 * two properties after it closes. Cancel closes it through its DialogResult, while OK closes it
 * only when both boxes hold non-blank text.
 */
namespace SupermodelPlugin.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Dialog asking for the new solution's name and the folder it goes in.</summary>
    public class SolutionParametersForm : Form
    {
        private readonly TextBox _nameBox = new TextBox { Location = new Point(80, 12), Width = 290 };
        /// <summary>
        /// Tests find these boxes by their order in Controls, name first, so keep that order.
        /// </summary>
        private readonly TextBox _locationBox = new TextBox { Location = new Point(80, 42), Width = 290 };

        public SolutionParametersForm()
        {
            var ok = new Button { Text = "OK", Location = new Point(214, 76) };
            // OK has no DialogResult of its own, so OkClick alone decides whether it closes the
            // dialog.
            var cancel = new Button { Text = "Cancel", Location = new Point(295, 76), DialogResult = DialogResult.Cancel };
            ok.Click += OkClick;
            Text = "New Supermodel Solution";
            ClientSize = new Size(384, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // Enter presses OK, so it runs the same check.
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Name:", Location = new Point(12, 15), AutoSize = true },
                _nameBox,
                new Label { Text = "Location:", Location = new Point(12, 45), AutoSize = true },
                _locationBox,
                ok,
                cancel,
            });
        }

        /// <summary>
        /// Text is returned untrimmed, so " Shop" passes OkClick as it stands.
        /// </summary>
        public string SolutionName => _nameBox.Text;

        public string SolutionLocation => _locationBox.Text;

        private void OkClick(object sender, EventArgs e)
        {
            // A blank name would make the command offer to delete the location itself.
            if (string.IsNullOrWhiteSpace(SolutionName) || string.IsNullOrWhiteSpace(SolutionLocation))
            {
                MessageBox.Show(this, "Enter both a name and a location.", Text);
            }
            else
            {
                // Setting DialogResult on the modal form closes it.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
