using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Catalina_Debug_Host.Tests
{
    /// <summary>The serial line, the communications window and opening a .dbg file.</summary>
    public class LineTests
    {
        [Fact]
        public void J3_TheCommunicationsWindowPicksPortBaudAndModelAndOpensAndClosesTheLine()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    PropellerComm comm = CatalinaDebuggerForm.PropComm;
                    session.Start();
                    Assert.True(comm.Visible);
                    comm.Close();
                    Assert.False(comm.Visible);
                    session.Click("toolBtnPropCommLink");
                    Assert.True(comm.Visible);

                    Session.In<ComboBox>(comm, "cbxPort").Text = session.Host;
                    Session.In<ComboBox>(comm, "cbxBaud").Text = "57600";
                    Session.In<ComboBox>(comm, "cbxMemoryModel").SelectedItem = "CMM";
                    Session.In<Button>(comm, "btnOpen").PerformClick();
                    Assert.Equal("Open: " + session.Host + " at 57600 baud", Session.In<Label>(comm, "labelStatus").Text);
                    Assert.False(comm.LMMmemoryModelInUse());
                    PropellerComm.CommState status;
                    Assert.True(comm.AtBreakpoint(out status));

                    Session.In<Button>(comm, "btnClose").PerformClick();
                    Assert.False(comm.PortToPropellerIsOpen());
                    Session.In<ComboBox>(comm, "cbxMemoryModel").SelectedItem = "LMM";
                }
            });
        }

        [Fact]
        public void J3_APortThatCannotBeOpenedAtStartGetsAMessage()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session(board: false))
                {
                    string port = Path.Combine(session.Dir, "no-such-port");
                    session.Start("-P", port);
                    Assert.Equal("Comm link to Propeller failed to open.\r\n\r\nCmd line args =  -P " + port, Assert.Single(dialogs.Texts));
                    Assert.True(CatalinaDebuggerForm.PropComm.Visible);
                }
            });
        }

        [Fact]
        public void J4_OpensTheDbgFileThroughTheFileDialogAndStopsAtMain()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session())
                {
                    string dialogFolder = null;
                    dialogs.OnDialog = f =>
                    {
                        dialogFolder = f.Controls.OfType<ComboBox>().First(c => c.GetType().Name == "DirComboBox").Text;
                        f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = session.Dbg;
                        f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    };
                    session.Start("-P", session.Host);
                    session.Click("fileToolStripMenuItem");

                    Assert.StartsWith("/* demo.c", session.Pane("editor").Lines[0]);
                    Assert.Equal(new object[] { session.Dir + "/demo.c", session.Dir + "/util.c" },
                                 session.Control<ComboBox>("cbxSourceFiles").Items.Cast<object>());
                    Assert.Equal("Stopped at:", session.Control<Label>("labelRunStoppedAt").Text);
                    Assert.Equal("0x110", session.Control<TextBox>("tbxStoppedAt").Text);
                    Assert.Equal("In: main() at line 20\r\n" +
                                 " i = 3  0x3 (int) @ FP(-8)\r\n" +
                                 " result = 0  0x0 (int) @ r1\r\n" +
                                 " scale = 1.5 (float) @ 0x00001030\r\n" +
                                 " counter = 5  0x5 (int) @ 0x00001010\r\n" +
                                 " message = 1819043176  0x6c6c6568 array[12](char) @ 0x00001020\r\n\r\n", session.LastStop());
                    Assert.Equal(new string[0], dialogs.Texts);

                    // the next file dialog opens in the folder of the last .dbg file; a second file
                    // in which counter is renamed and a local has no location replaces the first
                    string second = session.Dbg.Replace("demo.dbg", "second.dbg");
                    File.WriteAllText(second, File.ReadAllText(session.Dbg).Replace("GLOBVAR counter", "GLOBVAR count").Replace(" @ FP(-8)", ""));
                    dialogs.OnDialog = f =>
                    {
                        dialogFolder = f.Controls.OfType<ComboBox>().First(c => c.GetType().Name == "DirComboBox").Text;
                        f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = second;
                        f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    };
                    session.Click("fileToolStripMenuItem");
                    Assert.Equal(Path.GetFileName(session.Dir), dialogFolder);
                    Assert.Equal(new[] { "Invalid var info: i (int)", "Invalid LOCVAR line: LOCVAR main[] i (int)" }, dialogs.Texts);
                    Assert.Equal("In: main() at line 20\r\n" +
                                 " result = 0  0x0 (int) @ r1\r\n" +
                                 " scale = 1.5 (float) @ 0x00001030\r\n" +
                                 " count = 5  0x5 (int) @ 0x00001010\r\n" +
                                 " message = 1819043176  0x6c6c6568 array[12](char) @ 0x00001020\r\n\r\n", session.LastStop());
                    // the first file's breakpoints were not kept as the program's code
                    session.Click("removeAllBreakpointsToolStripMenuItem1");
                    Assert.Equal(0x80BC0E34u, session.Hub(0x12C));
                }
            });
        }

        [Fact]
        public void J4_OpenIsRefusedWhileTheLineIsClosedOrTheProgramRuns()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session())
                {
                    session.Start();
                    session.Click("fileToolStripMenuItem");
                    Assert.Equal("Please open the connection to the Propeller chip\r\n\r\nbefore selecting a .dbg file.", Assert.Single(dialogs.Texts));

                    session.Form.Close();
                    session.Start("-P", session.Host);
                    PropellerComm.CommState status;
                    CatalinaDebuggerForm.PropComm.SendBreakPointReplacementInstruction(0, out status);  // the board runs
                    session.Click("fileToolStripMenuItem");
                    Assert.Equal("The Propeller is running !!!\r\n\r\nThe debugger cannot control a running program.", dialogs.Texts.Last());
                    Assert.Equal("", session.Pane("editor").Lines[0]);
                }
            });
        }

        [Fact]
        public void J18_CommStatsShowTheCountsThenResetThem()
        {
            Ui.Run(() =>
            {
                int reads = 0;
                using (Session session = new Session(board: false))
                using (ScriptedBoard board = new ScriptedBoard(p => ScriptedBoard.Stopped(p, r => ++reads == 1 ? "-" : ScriptedBoard.Data(0))))
                {
                    session.Start("-P", board.Host, "-D", session.Dbg);
                    session.Click("showCommStatsToolStripMenuItem");
                    Assert.Contains("   Nak count  = 1\r\n   Timeouts   = 0\r\n   Bad chksum = 0\r\n   Other errs = 0\r\n\r\nComm stats reset to zero.\r\n",
                                    Session.Text(session.Pane("outputEditor")));
                    session.Click("clearOutputPaneToolStripMenuItem");
                    session.Click("showCommStatsToolStripMenuItem");
                    Assert.Contains("   Nak count  = 0\r\n", Session.Text(session.Pane("outputEditor")));
                }
            });
        }

        [Theory]
        [InlineData("-", "CommErrorsNAK")]
        [InlineData("=00000000*00", "CommErrorsChecksum")]
        [InlineData(null, "CommErrorsTimeout")]
        [InlineData("?", "CommErrorsOther")]
        public void EachFailedReadIsCountedByItsKindAndTheThirdBringsTheLinkDown(string reply, string counter)
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session(board: false))
                using (ScriptedBoard board = new ScriptedBoard(p => ScriptedBoard.Stopped(p, r => reply)))
                {
                    session.Start("-P", board.Host, "-D", session.Dbg);
                    Assert.Equal(3, (int)typeof(CatalinaDebuggerForm).GetField(counter).GetValue(null));
                    Assert.Equal("The communications link is down !!", dialogs.Texts.First());
                    Assert.True(CatalinaDebuggerForm.CommLinkDown);
                    Assert.False(CatalinaDebuggerForm.PropComm.PortToPropellerIsOpen());
                }
            });
        }

        [Fact]
        public void J28_ABoardThatStopsAnsweringBringsTheLinkDownAndLaterActionsReturnQuietly()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session())
                {
                    session.Open();
                    Session.Sh("pkill", "-f", "PropellerStandIn.exe " + Path.GetDirectoryName(session.Host));  // the cable stays
                    session.Key(Keys.F10);
                    Assert.Equal(new[] { "The communications link is down !!" }, dialogs.Texts);
                    Assert.Equal(3, CatalinaDebuggerForm.CommErrorsTimeout);
                    Assert.False(CatalinaDebuggerForm.PropComm.PortToPropellerIsOpen());

                    session.ClickMarker(22);
                    session.Click("removeAllBreakpointsToolStripMenuItem1");
                    session.Key(Keys.F10);
                    string output = Session.Text(session.Pane("outputEditor"));
                    session.Click("callHistoryToolStripMenuItem");
                    session.Click("reshowVariablesToolStripMenuItem");
                    session.Click("examineMemoryToolStripMenuItem");
                    MemoryDump dump = Application.OpenForms.OfType<MemoryDump>().Single(f => f.Visible);
                    Session.In<TextBox>(dump, "tbxAddress").Text = "0x1010";
                    Session.In<Button>(dump, "btnRead").PerformClick();
                    dump.Close();
                    Assert.Equal(output, Session.Text(session.Pane("outputEditor")));
                    session.Click("showCommStatsToolStripMenuItem");
                    Assert.Single(dialogs.Texts);
                    Assert.Contains("   Comm Link is down.", Session.Text(session.Pane("outputEditor")));
                }
            });
        }
    }
}
