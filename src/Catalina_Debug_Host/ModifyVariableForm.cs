using System;
using System.Globalization;
using System.Windows.Forms;

namespace Catalina_Debug_Host
{
    /// <summary>
    /// Writes a new value into one variable at its location: a "0x..." listing address,
    /// "FP(n)" from the frame pointer, or a kernel register "rN".
    /// </summary>
    public partial class ModifyVariableForm : Form
    {
        private string VarLoc = "";

        public ModifyVariableForm()
        {
            InitializeComponent();
        }

        public void SetVarName(string name)
        {
            labelNameValue.Text = name.Trim();
        }

        public void SetVarLoc(string loc)
        {
            VarLoc = loc.Trim();
            labelLocationValue.Text = VarLoc;
        }

        private void ShowMessage(string msg)
        {
            MessageBox.Show(msg, "Message from Management", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            UInt32 value;
            // a float when it has a '.'
            if (!ReadWriteArraysForm.ParseValue(tbxValue.Text, tbxValue.Text.Contains(".") ? "(float)" : "(int)", out value))
            {
                ShowMessage("Cannot use the value: " + tbxValue.Text);
                return;
            }

            UInt32 number;
            if (VarLoc.StartsWith("0x") && UInt32.TryParse(VarLoc.Remove(0, 2), NumberStyles.HexNumber, null, out number))
            {
                CatalinaDebuggerForm.WriteHubListingLocation(value, number, false);
            }
            else if (VarLoc.StartsWith("FP"))
            {
                if (!CatalinaDebuggerForm.FPvalid)
                {
                    ShowMessage("The frame pointer is not set yet: step once to leave the function's first line.");
                    return;
                }
                CatalinaDebuggerForm.WriteFPoffsetValue(VarLoc, value);
            }
            else if (VarLoc.StartsWith("r") && UInt32.TryParse(VarLoc.Remove(0, 1), out number))
            {
                CatalinaDebuggerForm.WriteKernelLocation(value, CatalinaDebuggerForm.KernelRbase + number);
            }
            else
            {
                ShowMessage("Cannot write a variable at " + VarLoc);
                return;
            }
            Close();
        }
    }
}
