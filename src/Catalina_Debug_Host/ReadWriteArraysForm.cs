using System;
using System.Globalization;
using System.Windows.Forms;

namespace Catalina_Debug_Host
{
    /// <summary>
    /// Reads a variable, or a number of an array's elements, from the location the .dbg file
    /// gives it (a "0x..." listing address, "FP(n)" from the frame pointer, or a kernel register
    /// "rN"), shows them as their type says and writes a new value into one element.
    /// </summary>
    public partial class ReadWriteArraysForm : Form
    {
        private string VarLoc = "";
        private string VarType = "";

        public ReadWriteArraysForm()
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
            nudCount.Value = 1;     // a new variable: read and write from its first element
            nudIndex.Value = 0;
        }

        public void SetVarType(string type)
        {
            VarType = type.Trim();
            labelTypeValue.Text = VarType;
        }

        // chars are one byte each, everything else a long
        private int ElementSize()
        {
            return VarType == "(char)" ? 1 : 4;
        }

        private void ShowMessage(string msg)
        {
            MessageBox.Show(msg, "Message from Management", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private bool ElementAddress(int index, out UInt32 addr, out bool register)
        {
            addr = 0;
            register = false;
            UInt32 offset = (UInt32)(index * ElementSize());
            try
            {
                if (VarLoc.StartsWith("0x"))
                {
                    addr = UInt32.Parse(VarLoc.Remove(0, 2), NumberStyles.HexNumber) + offset;
                    return true;
                }
                if (VarLoc.StartsWith("FP"))
                {
                    if (!CatalinaDebuggerForm.FPvalid)
                    {
                        ShowMessage("The frame pointer is not set yet: step once to leave the function's first line.");
                        return false;
                    }
                    int delta = int.Parse(VarLoc.Split('(', ')')[1]);
                    UInt32 fp = CatalinaDebuggerForm.ReadKernelLocation(CatalinaDebuggerForm.KernelFP);
                    addr = (UInt32)(fp + delta) + offset + CatalinaDebuggerForm.RelocationConstant;
                    return !CatalinaDebuggerForm.CommLinkDown;
                }
                if (VarLoc.StartsWith("r"))
                {
                    register = true;
                    addr = CatalinaDebuggerForm.KernelRbase + UInt32.Parse(VarLoc.Remove(0, 1)) + (UInt32)index;
                    return true;
                }
            }
            catch (Exception)
            {
                // falls through to the message below
            }
            ShowMessage("Cannot read or write a variable at " + VarLoc);
            return false;
        }

        private bool ReadElement(int index, out UInt32 value)
        {
            UInt32 addr;
            bool register;
            value = 0;
            if (!ElementAddress(index, out addr, out register)) return false;
            if (register)
            {
                value = CatalinaDebuggerForm.ReadKernelLocation(addr);
                return !CatalinaDebuggerForm.CommLinkDown;
            }
            if (!CatalinaDebuggerForm.ReadHubListingLocation(addr, false, out value)) return false;
            if (ElementSize() == 1) value &= 0xFF;
            return true;
        }

        private void WriteElement(int index, UInt32 value)
        {
            UInt32 addr;
            bool register;
            if (!ElementAddress(index, out addr, out register)) return;
            if (register)
            {
                CatalinaDebuggerForm.WriteKernelLocation(value, addr);
                return;
            }
            if (ElementSize() == 1)
            {
                // keep the other three bytes of the long
                UInt32 old;
                if (!CatalinaDebuggerForm.ReadHubListingLocation(addr, false, out old)) return;
                value = (old & 0xFFFFFF00) | (value & 0xFF);
            }
            CatalinaDebuggerForm.WriteHubListingLocation(value, addr, false);
        }

        private string Format(UInt32 value)
        {
            if (VarType == "(float)") return BitConverter.ToSingle(BitConverter.GetBytes(value), 0).ToString();
            if (ElementSize() == 1) return value.ToString() + "  '" + (char)value + "'";
            return ((Int32)value).ToString() + "  0x" + value.ToString("x");
        }

        /// <summary>A value as the type says: a float, a char as 'c', else a decimal or 0x hex integer.</summary>
        public static bool ParseValue(string s, string type, out UInt32 value)
        {
            value = 0;
            s = s.Trim();
            if (type == "(float)")
            {
                float f;
                if (!float.TryParse(s, out f)) return false;
                value = BitConverter.ToUInt32(BitConverter.GetBytes(f), 0);
                return true;
            }
            if (type == "(char)" && s.Length == 3 && s[0] == '\'' && s[2] == '\'')
            {
                value = s[1];
                return true;
            }
            if (s.StartsWith("0x")) return UInt32.TryParse(s.Remove(0, 2), NumberStyles.HexNumber, null, out value);
            int v;
            if (!int.TryParse(s, out v)) return false;
            value = (UInt32)v;
            return true;
        }

        private void ReadElements()
        {
            lbxElements.Items.Clear();
            labelText.Text = "";
            string text = "";
            for (int k = 0; k < (int)nudCount.Value; k++)
            {
                UInt32 value;
                if (!ReadElement(k, out value)) return;
                lbxElements.Items.Add("[" + k.ToString() + "] = " + Format(value));
                if (ElementSize() == 1) text += value == 0 ? "\\0" : ((char)value).ToString();
            }
            if (ElementSize() == 1) labelText.Text = "\"" + text + "\"";
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadElements();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            UInt32 value;
            if (!ParseValue(tbxValue.Text, VarType, out value))
            {
                ShowMessage("Cannot use the value: " + tbxValue.Text);
                return;
            }
            WriteElement((int)nudIndex.Value, value);
            ReadElements();
        }

        private void ReadWriteArraysForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) ReadElements();
        }
    }
}
