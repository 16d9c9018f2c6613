// Stand-in for the Propeller board running the debug kernel, which cannot be had here.
//
//   mono PropellerStandIn.exe PORT IMAGE
//
// It keeps 64 KiB of hub memory (a long is four bytes, little-endian, at any byte address;
// a hub address wraps to 16 bits, as the chip's does) and 512 cog longs (PC is cog long 43),
// loaded from IMAGE: lines "hub ADDR VALUE" and "cog ADDR VALUE" in hex, '#' starts a
// comment. It starts stopped at a breakpoint, with PC as the image sets it, and answers the
// debugger's packets on PORT (see PropellerComm in the program). Running is a scan: from PC
// upward, the first long holding the breakpoint instruction at address A stops the program
// with PC = A + 4. Every answer is computed from its memory.
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;

namespace PropellerStandIn
{
    public class Board
    {
        const uint BreakpointInstruction = 0x5C3C0002;
        const int PC = 43;

        readonly byte[] hub = new byte[0x10000];
        readonly uint[] cog = new uint[512];
        bool running = false;
        uint executed;   // the instruction last run in place of a breakpoint

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: PropellerStandIn PORT IMAGE");
                return 2;
            }

            Board board = new Board();
            board.Load(args[1]);

            using (SerialPort port = new SerialPort(args[0], 115200))
            {
                port.Open();
                Console.WriteLine("ready");
                try
                {
                    while (true)
                    {
                        string packet = port.ReadTo("\r");
                        if (packet.Length > 0) port.Write(board.Answer(packet) + "\r");
                    }
                }
                catch (IOException)
                {
                    return 0;   // the cable is gone
                }
            }
        }

        void Load(string imagePath)
        {
            foreach (string raw in File.ReadAllLines(imagePath))
            {
                string line = raw;
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Remove(hash);
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0) continue;
                if (f.Length != 3) throw new FormatException("bad image line: " + raw);

                uint addr = Hex(f[1]), value = Hex(f[2]);
                if (f[0] == "hub") WriteHub(addr, value);
                else if (f[0] == "cog") cog[addr] = value;
                else throw new FormatException("bad image line: " + raw);
            }
        }

        /// <summary>The reply to one packet, without its '\r'.</summary>
        public string Answer(string packet)
        {
            int star = packet.IndexOf('*');
            byte sum;
            if (star < 0 || packet.Length != star + 3 ||
                !byte.TryParse(packet.Substring(star + 1), NumberStyles.HexNumber, null, out sum) ||
                sum != Checksum(packet.Remove(star)))
            {
                return "-";
            }

            string[] f = packet.Remove(star).Split(' ');
            try
            {
                switch (f[0])
                {
                    case "R": return Data(ReadHub(Hex(f[1])));
                    case "W": WriteHub(Hex(f[1]), Hex(f[2])); return "+";
                    case "K": return Data(cog[Hex(f[1])]);
                    case "L": cog[Hex(f[1])] = Hex(f[2]); return "+";
                    case "G":
                        executed = Hex(f[1]);
                        running = true;
                        Run();
                        return "+";
                    case "S":
                        if (running) Run();
                        return Data(running ? 0u : 1u);
                }
            }
            catch (Exception)
            {
                // a missing or bad field, or a cog address outside the board's memory
            }
            return "-";
        }

        void Run()
        {
            for (uint a = cog[PC]; a + 3 < hub.Length; a += 4)
            {
                if (ReadHub(a) != BreakpointInstruction) continue;
                cog[PC] = a + 4;
                running = false;
                return;
            }
        }

        uint ReadHub(uint a)
        {
            uint value = 0;
            for (int k = 3; k >= 0; k--) value = value << 8 | hub[(a + k) & 0xFFFF];
            return value;
        }

        void WriteHub(uint a, uint value)
        {
            for (int k = 0; k < 4; k++, value >>= 8) hub[(a + k) & 0xFFFF] = (byte)value;
        }

        static string Data(uint value)
        {
            string s = "=" + value.ToString("X8");
            return s + "*" + Checksum(s).ToString("X2");
        }

        static byte Checksum(string s)
        {
            int sum = 0;
            foreach (char c in s) sum += c;
            return (byte)sum;
        }

        static uint Hex(string s)
        {
            if (s.StartsWith("0x") || s.StartsWith("0X")) s = s.Remove(0, 2);
            return uint.Parse(s, NumberStyles.HexNumber);
        }
    }
}
