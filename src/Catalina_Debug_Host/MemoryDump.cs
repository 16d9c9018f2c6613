using System;
using System.Globalization;
using System.Windows.Forms;

namespace Catalina_Debug_Host
{
    /// <summary>
    /// Reads a number of longs of board memory from a listing address and lists them.
    /// </summary>
    public partial class MemoryDump : Form
    {
        public MemoryDump()
        {
            InitializeComponent();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            string text = tbxAddress.Text.Trim();
            if (text.StartsWith("0x")) text = text.Remove(0, 2);

            UInt32 addr;
            if (!UInt32.TryParse(text, NumberStyles.HexNumber, null, out addr))
            {
                MessageBox.Show("Invalid hex address: " + tbxAddress.Text, "Message from Management",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            lbxMemory.BeginUpdate();
            lbxMemory.Items.Clear();
            for (int k = 0; k < (int)nudCount.Value; k++, addr += 4)
            {
                UInt32 value;
                if (!CatalinaDebuggerForm.ReadHubListingLocation(addr, false, out value)) break;
                lbxMemory.Items.Add("0x" + addr.ToString("x8") + ": 0x" + value.ToString("x8"));
            }
            lbxMemory.EndUpdate();
        }

        private void MemoryDump_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Hide();
        }
    }
}
