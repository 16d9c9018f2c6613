using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Catalina_Debug_Host
{
    /// <summary>
    /// The communications window. It owns the serial line to the Propeller and speaks the
    /// packet protocol: a command letter, hex fields each after one space, then '*' and two
    /// hex digits holding the sum of every character before the '*', modulo 256, ending in
    /// '\r'. The board answers "=dddddddd*cs" with data, "+" (ACK) or "-" (NAK).
    /// </summary>
    public partial class PropellerComm : Form
    {
        public enum CommState
        {
            GoodPacket,
            ACKed,
            NAKed,
            ChecksumError,
            TimedOut,
            BadReply         // port not open, or a reply that is none of the above
        }

        // listing address (as in the .dbg file) - relocation offset = hub address on the wire
        private UInt32 RelocationOffset = 0;

        public PropellerComm()
        {
            InitializeComponent();
            cbxPort.Items.AddRange(SerialPort.GetPortNames());
        }

        public void SetPort(string port)
        {
            cbxPort.Text = port;
        }

        public void SetBaudRate(string baud)
        {
            cbxBaud.Text = baud;
        }

        public Boolean SetMemoryModel(string model)
        {
            if (!cbxMemoryModel.Items.Contains(model)) return false;
            cbxMemoryModel.SelectedItem = model;
            return true;
        }

        public Boolean LMMmemoryModelInUse()
        {
            return (string)cbxMemoryModel.SelectedItem == "LMM";
        }

        public Boolean OpenCommLinkToProp()
        {
            CloseCommLinkToProp();
            try
            {
                serialPort.PortName = cbxPort.Text;
                serialPort.BaudRate = int.Parse(cbxBaud.Text);
                serialPort.Open();
            }
            catch (Exception ex)
            {
                labelStatus.Text = "Could not open " + cbxPort.Text + ": " + ex.Message;
                return false;
            }

            labelStatus.Text = "Open: " + serialPort.PortName + " at " + serialPort.BaudRate.ToString() + " baud";
            return true;
        }

        public void CloseCommLinkToProp()
        {
            if (serialPort.IsOpen) serialPort.Close();
            labelStatus.Text = "Closed";
        }

        public Boolean PortToPropellerIsOpen()
        {
            return serialPort.IsOpen;
        }

        public void SetAddressRelocationOffset(string hex)
        {
            RelocationOffset = HexConvert(hex);
        }

        /// <summary>"0x00000010" or "10" gives 0x10.</summary>
        public UInt32 HexConvert(string hex)
        {
            hex = hex.Trim();
            if (hex.StartsWith("0x") || hex.StartsWith("0X")) hex = hex.Remove(0, 2);
            return UInt32.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        }

        public UInt32 ReadContentsOfListingAddress(UInt32 addr, Boolean codeFlag, out CommState status)
        {
            return Transfer("R " + Hex(addr - RelocationOffset) + " " + (codeFlag ? "1" : "0"), out status);
        }

        public void WriteDataToHubAtListingAddress(UInt32 data, UInt32 addr, Boolean codeFlag, out CommState status)
        {
            WriteDataToHubAtAbsoluteAddress(data, addr - RelocationOffset, codeFlag, out status);
        }

        public void WriteDataToHubAtAbsoluteAddress(UInt32 data, UInt32 addr, Boolean codeFlag, out CommState status)
        {
            Transfer("W " + Hex(addr) + " " + Hex(data) + " " + (codeFlag ? "1" : "0"), out status);
        }

        public UInt32 ReadKernelLocation(UInt32 addr, out CommState status)
        {
            return Transfer("K " + Hex(addr), out status);
        }

        /// <summary>data and addr arrive as hex text.</summary>
        public void WriteDataToKernel(string data, string addr, out CommState status)
        {
            Transfer("L " + addr + " " + data, out status);
        }

        /// <summary>Resumes the program, which executes instruction in place of the breakpoint it is stopped on.</summary>
        public void SendBreakPointReplacementInstruction(UInt32 instruction, out CommState status)
        {
            Transfer("G " + Hex(instruction), out status);
        }

        public Boolean AtBreakpoint(out CommState status)
        {
            return Transfer("S", out status) == 1 && status == CommState.GoodPacket;
        }

        private static string Hex(UInt32 value)
        {
            return value.ToString("X8");
        }

        private static string Checksum(string s)
        {
            int sum = 0;
            foreach (char c in s) sum += c;
            return (sum % 256).ToString("X2");
        }

        /// <summary>Sends one packet and reads the reply; the value is that of a "=" reply.</summary>
        private UInt32 Transfer(string packet, out CommState status)
        {
            status = CommState.BadReply;
            if (!serialPort.IsOpen) return 0;

            string reply;
            try
            {
                serialPort.DiscardInBuffer();
                serialPort.Write(packet + "*" + Checksum(packet) + "\r");
                reply = serialPort.ReadTo("\r");
            }
            catch (TimeoutException)
            {
                status = CommState.TimedOut;
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }

            if (reply == "+")
            {
                status = CommState.ACKed;
                return 0;
            }
            if (reply == "-")
            {
                status = CommState.NAKed;
                return 0;
            }

            UInt32 value;
            if (!reply.StartsWith("=") || reply.IndexOf('*') != 9 || reply.Length != 12 ||
                !UInt32.TryParse(reply.Substring(1, 8), System.Globalization.NumberStyles.HexNumber, null, out value))
            {
                return 0;
            }

            status = reply.Substring(10) == Checksum(reply.Remove(9)) ? CommState.GoodPacket : CommState.ChecksumError;
            return value;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenCommLinkToProp();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseCommLinkToProp();
        }

        private void PropellerComm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // one instance lives for the whole run: closing the window only hides it
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Hide();
        }
    }
}
