using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Catalina_Debug_Host.Tests
{
    /// <summary>
    /// Stepping, breakpoints and variables on the example: main (lines 20, 22, 23, 24) calls
    /// sum_squares (10, 12 moved to 13, 14, 15), which calls square in util.c (5).
    /// </summary>
    public class SteppingTests
    {
        static readonly UInt32[] LineAddresses = { 0x110, 0x114, 0x118, 0x11C, 0x120, 0x124, 0x128, 0x12C, 0x130 };

        static UInt32[] Armed(Session session)
        {
            return LineAddresses.Where(a => session.Hub(a) == 0x5C3C0002).ToArray();
        }

        static void Steps(Session session, params Keys[] keys)
        {
            foreach (Keys key in keys) session.Key(key);
        }

        [Fact]
        public void J7_SingleStepStopsAtTheNextLineOfTheCurrentFunction()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    session.Key(Keys.F10);
                    Assert.StartsWith("In: main() at line 22\r\n", session.LastStop());
                    Assert.Equal(21, session.Pane("editor").CaretPosition.Line);

                    session.Click("toolBtnSingleStep");   // steps over the call
                    Assert.StartsWith("In: main() at line 23\r\n", session.LastStop());
                    Assert.Equal("0x12c", session.Control<TextBox>("tbxStoppedAt").Text);
                }
            });
        }

        [Fact]
        public void J8_StepIntoStopsAtTheFirstLineOfTheCalledFunction()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    session.Key(Keys.F10);
                    session.Click("toolBtnStepInto");
                    Assert.StartsWith("In: sum_squares() at line 10\r\n", session.LastStop());
                    session.Key(Keys.F11);
                    Assert.StartsWith("In: sum_squares() at line 13\r\n", session.LastStop());
                }
            });
        }

        [Fact]
        public void J9_StepOutStopsInTheCaller()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    Steps(session, Keys.F10, Keys.F11, Keys.F10, Keys.F10, Keys.F10);
                    Assert.StartsWith("In: sum_squares() at line 15\r\n", session.LastStop());
                    session.Click("toolBtnStepOut");
                    Assert.StartsWith("In: main() at line 23\r\n", session.LastStop());
                }
            });
        }

        [Fact]
        public void J10_RunGoesOnUntilABreakpointTheUserSetsWhileItRuns()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    string label = null;
                    Timer timer = new Timer { Interval = 300 };
                    timer.Tick += delegate
                    {
                        timer.Stop();
                        label = session.Control<Label>("labelRunStoppedAt").Text;
                        session.ClickMarker(22);
                    };
                    timer.Start();
                    session.Key(Keys.F5);
                    timer.Dispose();

                    Assert.Equal("Running...", label);
                    Assert.StartsWith("In: main() at line 23\r\n", session.LastStop());
                    Assert.Equal("Stopped at:", session.Control<Label>("labelRunStoppedAt").Text);
                    Assert.Equal(-1, session.Markers()[22]);
                }
            });
        }

        [Fact]
        public void J6_MarkerClicksSetAndClearBreakpointsAndAnswerForLinesWithoutOrWithMovedCode()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session())
                {
                    session.Open();
                    session.ClickMarker(10);   // int k;
                    Assert.EndsWith("No code here.\r\n", Session.Text(session.Pane("outputEditor")));

                    session.ClickMarker(22);
                    Assert.Equal(-1, session.Markers()[22]);
                    session.ClickMarker(22);
                    Assert.False(session.Markers().ContainsKey(22));
                    Assert.Equal(0x80BC0E34u, session.Hub(0x12C));

                    // the code of line 12 stands at line 13
                    dialogs.Answer = DialogResult.No;
                    session.ClickMarker(11);
                    Assert.False(session.Markers().ContainsKey(12));
                    dialogs.Answer = DialogResult.Yes;
                    session.ClickMarker(11);
                    Assert.Equal(-1, session.Markers()[12]);
                    Assert.Equal(0x5C3C0002u, session.Hub(0x11C));
                    Assert.Equal("Compiler optimizations have resulted in the code expected at this line (12)\r\nappearing instead at line 13.\r\n\r\nDo you want to place a breakpoint on that line?",
                                 dialogs.Texts.Last());
                }
            });
        }

        [Fact]
        public void J11_VariablesAreReadFromRegisterFrameStackAndHub()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    Steps(session, Keys.F10, Keys.F11);
                    Assert.Contains(" total = ????? FP_not_set_yet (int) @ FP(-4)\r\n", session.LastStop());
                    Steps(session, Keys.F10, Keys.F10);
                    Assert.Equal("In: sum_squares() at line 14\r\n" +
                                 " k = 1  0x1 (int) @ r2\r\n" +
                                 " n = 3  0x3 (int) @ SP(4)\r\n" +
                                 " total = 0  0x0 (int) @ FP(-4)\r\n" +
                                 " scale = 1.5 (float) @ 0x00001030\r\n" +
                                 " counter = 5  0x5 (int) @ 0x00001010\r\n" +
                                 " message = 1819043176  0x6c6c6568 array[12](char) @ 0x00001020\r\n\r\n", session.LastStop());
                }
            });
        }

        [Fact]
        public void J13_VariablesAreHiddenAndShownAgain()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    // before any .dbg file, hiding or showing all variables does nothing
                    session.Start();
                    session.Click("clearTheDontShowListToolStripMenuItem");
                    session.Click("removeAllVariablesFromTheShowListToolStripMenuItem");
                    session.Form.Close();

                    session.Open();
                    var output = session.Pane("outputEditor");
                    int lineOfI = output.Lines.ToList().FindIndex(l => l.StartsWith(" i = "));
                    Func<string, string> shown = menu =>
                    {
                        session.Click(menu);
                        session.Click("reshowVariablesToolStripMenuItem");
                        return string.Join(",", session.LastStop().Split('\n').Skip(1).Where(l => l.StartsWith(" ")).Select(l => l.Split(' ')[1]));
                    };

                    output.GoToLine(lineOfI);
                    Assert.Equal("result,scale,counter,message", shown("addThisVariableToDontShowListToolStripMenuItem"));
                    output.GoToLine(lineOfI);
                    Assert.Equal("i,result,scale,counter,message", shown("removeThisVariableFromTheDontShowListToolStripMenuItem"));
                    Assert.Equal("", shown("removeAllVariablesFromTheShowListToolStripMenuItem"));
                    session.Click("repeToolStripMenuItem");
                    Assert.StartsWith("In: main() at line 20\r\n i = 3", session.LastStop());
                    Assert.Equal("i,result,scale,counter,message", shown("clearTheDontShowListToolStripMenuItem"));
                }
            });
        }

        [Fact]
        public void J15_RemoveAllBreakpointsFromBothMenus()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    session.ClickMarker(22);
                    session.ClickMarker(23);
                    session.Click("removeAllBreakpointsFromAllFilesToolStripMenuItem");
                    Assert.Empty(session.Markers());
                    Assert.Equal(new UInt32[] { 0x110 }, Armed(session));   // the loader's own, kept as found

                    session.ClickMarker(23);
                    session.Click("removeAllBreakpointsToolStripMenuItem1");
                    Assert.Empty(session.Markers());
                    Assert.Equal(0x5C7C0000u, session.Hub(0x130));
                }
            });
        }

        [Fact]
        public void J16_VirtualBreakpointsAreShownOnlyWhenTheOptionIsOn()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    Assert.Equal(new Dictionary<int, int> { { 19, -2 }, { 21, -2 }, { 22, -2 }, { 23, -2 } }, session.Markers());
                    session.Click("toolStripMenuItemShowVirtualBreakpoints");
                    session.Key(Keys.F10);
                    Assert.Empty(session.Markers());
                    session.Click("toolStripMenuItemShowVirtualBreakpoints");
                    session.Key(Keys.F10);
                    Assert.Equal(new[] { 19, 21, 22, 23 }, session.Markers().Keys.OrderBy(k => k));
                }
            });
        }

        [Fact]
        public void J17_ClearOutputPanel()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    session.Click("clearOutputPaneToolStripMenuItem");
                    Assert.Equal("", Session.Text(session.Pane("outputEditor")));
                }
            });
        }

        [Fact]
        public void J19_GoToTheStoppedAtLineFromAnotherFile()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    session.Key(Keys.F10);
                    session.Control<ComboBox>("cbxSourceFiles").SelectedIndex = 1;
                    Assert.StartsWith("/* util.c", session.Pane("editor").Lines[0]);

                    session.Click("goToCurrentStoppedAtPositionToolStripMenuItem");
                    Assert.StartsWith("/* demo.c", session.Pane("editor").Lines[0]);
                    Assert.Equal(21, session.Pane("editor").CaretPosition.Line);
                    Assert.Equal(Color.Red, session.Pane("editor").CaretLineBackColor);
                }
            });
        }

        [Fact]
        public void J21_TraceFollowsTheFrameChain()
        {
            // sum_squares' frame at 0x7E00 returns into main (listing 0x12C), whose frame is at 0x7F00
            Ui.Run(() =>
            {
                using (Session session = new Session("cog 2D 7E00\nhub 7E00 7F00\nhub 7E04 120\n"))
                {
                    session.Open();
                    Steps(session, Keys.F10, Keys.F11, Keys.F10);
                    session.Click("callHistoryToolStripMenuItem");
                    string output = Session.Text(session.Pane("outputEditor"));
                    Assert.Contains("\r\n...The following functions will be invisible...\r\n\r\n     square()\r\n\r\n", output);
                    Assert.EndsWith("How current point was reached...\r\n  // main()  Line 22 in demo.c\r\n\r\n", output);
                }
            });
        }

        [Fact]
        public void J26_AWatchedSourceThatChangesOnDiskStopsTheSession()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    File.AppendAllText(Path.Combine(session.Dir, "util.c"), "\n");
                    string path = Path.Combine(session.Dir, "util.c");
                    Assert.True(Ui.Until(() => Session.Text(session.Pane("outputEditor")).Contains(path + " has been modified.")));
                    Assert.EndsWith("' You must now shutdown BlackCat and reload the binary.\r\n\r\n", Session.Text(session.Pane("outputEditor")));
                    Assert.False(session.Item("toolBtnSingleStep").Enabled);
                }
            });
        }

        [Fact]
        public void EachStepArmsAndRemovesItsBreakpointsAndMapsThePcToItsLine()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    Assert.Equal(new UInt32[] { 0x110, 0x114, 0x12C, 0x130 }, Armed(session));

                    // single step: the current function's lines
                    session.Key(Keys.F10);
                    Assert.Equal(new UInt32[] { 0x110, 0x114, 0x12C, 0x130 }, Armed(session));
                    Assert.Equal(0x108u, CatalinaDebuggerForm.ReadKernelLocation(43));   // PC = hub 0x104 + 4
                    Assert.Equal("0x114", session.Control<TextBox>("tbxStoppedAt").Text);  // PC - 4 + RELOC

                    // step into: and every function's first line
                    session.Key(Keys.F11);
                    Assert.Equal(new UInt32[] { 0x110, 0x114, 0x118, 0x124, 0x12C, 0x130 }, Armed(session));

                    // single step in sum_squares: the other functions' lines are removed
                    Steps(session, Keys.F10, Keys.F10, Keys.F10);
                    Assert.Equal(new UInt32[] { 0x110, 0x118, 0x11C, 0x120, 0x128 }, Armed(session));

                    // step out: every first line, the unframed square, the caller's lines; not the rest of sum_squares
                    session.Key(Keys.F12);
                    Assert.Equal(new UInt32[] { 0x110, 0x114, 0x118, 0x124, 0x12C, 0x130 }, Armed(session));

                    // run: only the user's breakpoints stay
                    session.ClickMarker(23);
                    session.Key(Keys.F5);
                    Assert.Equal(new UInt32[] { 0x110, 0x130 }, Armed(session));
                    Assert.StartsWith("In: main() at line 24\r\n", session.LastStop());
                }
            });
        }
    }
}
