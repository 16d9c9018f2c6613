using System;
using System.Text;
using System.Windows.Forms;

namespace Catalina_Debug_Host
{
    /// <summary>
    /// Lists the program's global variables (CatalinaDebuggerForm.WatchGlobalsList); the ones
    /// the user ticks are read from the board at each stop and while the program runs.
    /// </summary>
    public partial class WatchForm : Form
    {
        public WatchForm()
        {
            InitializeComponent();
        }

        public void FillSelectionList()
        {
            clbWatchList.Items.Clear();
            lbxValues.Items.Clear();
            foreach (CatalinaDebuggerForm.GlobVarFileInfo g in CatalinaDebuggerForm.WatchGlobalsList)
            {
                clbWatchList.Items.Add(g.glbName);
            }
        }

        public void UpDateWatchedValues()
        {
            if (CatalinaDebuggerForm.CommLinkDown) return;
            if (!CatalinaDebuggerForm.PropComm.PortToPropellerIsOpen()) return;

            lbxValues.BeginUpdate();
            lbxValues.Items.Clear();
            foreach (int k in clbWatchList.CheckedIndices)
            {
                CatalinaDebuggerForm.GlobVarFileInfo g = CatalinaDebuggerForm.WatchGlobalsList[k];
                string value = g.arraySize == 0 ? ReadVariable(g) : ReadCharArray(g);
                if (CatalinaDebuggerForm.CommLinkDown) break;
                lbxValues.Items.Add(g.glbName + " = " + value);
            }
            lbxValues.EndUpdate();
        }

        private static string ReadVariable(CatalinaDebuggerForm.GlobVarFileInfo g)
        {
            UInt32 value;
            CatalinaDebuggerForm.ReadHubListingLocation(g.glbLoc, false, out value);
            if (g.glbType == "float") return BitConverter.ToSingle(BitConverter.GetBytes(value), 0).ToString();
            return ((Int32)value).ToString() + "  0x" + value.ToString("x");
        }

        private static string ReadCharArray(CatalinaDebuggerForm.GlobVarFileInfo g)
        {
            StringBuilder text = new StringBuilder();
            for (int k = 0; k < g.arraySize; k += 4)
            {
                UInt32 value;
                if (!CatalinaDebuggerForm.ReadHubListingLocation(g.glbLoc + (UInt32)k, false, out value)) break;
                byte[] bytes = BitConverter.GetBytes(value);
                for (int b = 0; b < 4 && k + b < g.arraySize; b++)
                {
                    if (bytes[b] == 0) return "\"" + text + "\"";
                    text.Append((char)bytes[b]);
                }
            }
            return "\"" + text + "\"";
        }

        private void WatchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Hide();
        }
    }
}
