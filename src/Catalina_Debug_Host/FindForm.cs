using System;
using System.Windows.Forms;
using EO.WinForm.SyntaxEditor;

namespace Catalina_Debug_Host
{
    /// <summary>
    /// Finds text in the shown source: each "Find next" searches the lines after the caret
    /// line, wrapping round, ignoring case, and moves the caret to the first match.
    /// </summary>
    public partial class FindForm : Form
    {
        private readonly Editor SourceEditor;

        public FindForm(Editor editor)
        {
            InitializeComponent();
            SourceEditor = editor;
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            int count = SourceEditor.Lines.Count;
            int caret = SourceEditor.CaretPosition.Line;
            for (int k = 1; k <= count && tbxFind.Text != ""; k++)
            {
                int line = (caret + k) % count;
                if (SourceEditor.Lines[line].IndexOf(tbxFind.Text, StringComparison.OrdinalIgnoreCase) < 0) continue;
                SourceEditor.GoToLine(line);
                return;
            }
            MessageBox.Show("\"" + tbxFind.Text + "\" was not found.", "Find",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
