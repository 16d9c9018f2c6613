using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Catalina_Debug_Host.Tests
{
    /// <summary>The windows the main window opens.</summary>
    public class WindowTests
    {
        static void SelectOutputLine(Session session, string start)
        {
            var output = session.Pane("outputEditor");
            output.GoToLine(output.Lines.ToList().FindLastIndex(l => l.StartsWith(start)));
        }

        [Fact]
        public void J12_ViewAndModifyAVariableAndAnArraysElements()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session())
                {
                    session.Open();
                    List<string> seen = new List<string>();
                    dialogs.OnDialog = f =>
                    {
                        seen.Add(Session.In<Label>(f, "labelNameValue").Text + " " + Session.In<Label>(f, "labelLocationValue").Text + " " + Session.In<Label>(f, "labelTypeValue").Text);
                        seen.Add(string.Join("|", Session.In<ListBox>(f, "lbxElements").Items.Cast<string>()));
                        if (Session.In<Label>(f, "labelTypeValue").Text == "(char)")
                        {
                            Session.In<NumericUpDown>(f, "nudCount").Value = 12;
                            Session.In<Button>(f, "btnRead").PerformClick();
                            seen.Add(Session.In<Label>(f, "labelText").Text);
                            Session.In<NumericUpDown>(f, "nudIndex").Value = 1;
                            Session.In<TextBox>(f, "tbxValue").Text = "'E'";
                        }
                        else
                        {
                            Session.In<TextBox>(f, "tbxValue").Text = "-7";
                        }
                        Session.In<Button>(f, "btnWrite").PerformClick();
                        seen.Add(Session.In<ListBox>(f, "lbxElements").Items[0] + " " + Session.In<Label>(f, "labelText").Text);
                        f.Close();
                    };

                    SelectOutputLine(session, " message = ");
                    session.Click("readWriteArrayVariableToolStripMenu");
                    // the next variable is written at its own first element
                    SelectOutputLine(session, " i = ");
                    session.Click("readWriteArrayVariableToolStripMenu");

                    Assert.Equal(new[]
                    {
                        "message 0x00001020 (char)", "[0] = 104  'h'", "\"hello board\\0\"", "[0] = 104  'h' \"hEllo board\\0\"",
                        "i FP(-8) (int)", "[0] = 3  0x3", "[0] = -7  0xfffffff9 "
                    }, seen);
                    Assert.Equal(0x6C6C4568u, session.Hub(0x1020));
                    Assert.Equal(0xFFFFFFF9u, session.Hub(0x7F08));
                    Assert.Equal(new string[0], dialogs.Texts);
                }
            });
        }

        [Fact]
        public void J12_RefusedWhileRunningForALineThatIsNoVariableAndForAnEarlierStop()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session())
                {
                    session.Open();
                    var output = session.Pane("outputEditor");
                    output.GoToLine(output.Lines.Count - 1);
                    session.Click("readWriteArrayVariableToolStripMenu");
                    session.Key(Keys.F10);
                    output.GoToLine(output.Lines.ToList().FindIndex(l => l.StartsWith(" i = ")));
                    session.Click("readWriteArrayVariableToolStripMenu");
                    Steps(session);
                    Assert.Equal(new[]
                    {
                        "Unexpected variable information.\r\n\r\n Did you remember to select a line before right clicking?\r\n",
                        "The variable you selected is possibly not \"in scope\"\r\n",
                        "Your program must be stopped to use this funcion.",
                    }, dialogs.Texts);
                }
            });
        }

        // runs, and while running asks for the variable window, then stops at line 23
        static void Steps(Session session)
        {
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                timer.Stop();
                session.Click("readWriteArrayVariableToolStripMenu");
                session.ClickMarker(22);
            };
            timer.Start();
            session.Key(Keys.F5);
            timer.Dispose();
        }

        [Fact]
        public void J20_ExamineMemoryReadsFromAnAddress()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session())
                {
                    session.Open();
                    session.Click("examineMemoryToolStripMenuItem");
                    MemoryDump dump = Application.OpenForms.OfType<MemoryDump>().Single(f => f.Visible);
                    Session.In<TextBox>(dump, "tbxAddress").Text = "0x1010";
                    Session.In<NumericUpDown>(dump, "nudCount").Value = 2;
                    Session.In<Button>(dump, "btnRead").PerformClick();
                    Assert.Equal(new[] { "0x00001010: 0x00000005", "0x00001014: 0x00000000" }, Session.In<ListBox>(dump, "lbxMemory").Items.Cast<string>());

                    Session.In<TextBox>(dump, "tbxAddress").Text = "zz";
                    Session.In<Button>(dump, "btnRead").PerformClick();
                    Assert.Equal("Invalid hex address: zz", Assert.Single(dialogs.Texts));
                    dump.Close();
                    Assert.False(dump.Visible);
                }
            });
        }

        [Fact]
        public void J22_WatchShowsTheTickedGlobalsAtEachStopAndWhileRunning()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    session.Click("watchToolStripMenuItem");
                    WatchForm watch = CatalinaDebuggerForm.Watcher;
                    CheckedListBox list = Session.In<CheckedListBox>(watch, "clbWatchList");
                    ListBox values = Session.In<ListBox>(watch, "lbxValues");
                    Assert.True(watch.Visible);
                    Assert.Equal(new[] { "counter (demo.c)", "message (demo.c)", "scale (demo.c)" }, list.Items.Cast<string>());
                    for (int k = 0; k < 3; k++) list.SetItemChecked(k, true);

                    session.Key(Keys.F10);
                    Assert.Equal(new[] { "counter (demo.c) = 5  0x5", "message (demo.c) = \"hello board\"", "scale (demo.c) = 1.5" },
                                 values.Items.Cast<string>());

                    // while it runs, the program changes counter
                    bool seenWhileRunning = false;
                    Timer timer = new Timer { Interval = 100 };
                    timer.Tick += delegate
                    {
                        PropellerComm.CommState status;
                        if (values.Items[0].ToString() == "counter (demo.c) = 9  0x9")
                        {
                            timer.Stop();
                            seenWhileRunning = CatalinaDebuggerForm.Running;
                            session.ClickMarker(22);
                        }
                        else CatalinaDebuggerForm.PropComm.WriteDataToHubAtListingAddress(9, 0x1010, false, out status);
                    };
                    timer.Start();
                    session.Key(Keys.F5);
                    timer.Dispose();
                    Assert.True(seenWhileRunning);

                    for (int k = 0; k < 3; k++) list.SetItemChecked(k, false);
                    session.Key(Keys.F10);
                    Assert.Empty(values.Items);
                    watch.Close();
                    Assert.False(watch.Visible);
                }
            });
        }

        [Fact]
        public void J25_FindMovesTheCaretToTheNextMatchAndSaysWhenThereIsNone()
        {
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (Session session = new Session())
                {
                    session.Open();
                    List<int> lines = new List<int>();
                    dialogs.OnDialog = f =>
                    {
                        foreach (string text in new[] { "SQUARE", "SQUARE", "zzz" })
                        {
                            Session.In<TextBox>(f, "tbxFind").Text = text;
                            Session.In<Button>(f, "btnFindNext").PerformClick();
                            lines.Add(session.Pane("editor").CaretPosition.Line);
                        }
                        f.Close();
                    };
                    session.Click("toolBtnFind");
                    Assert.Equal(new[] { 21, 6, 6 }, lines);   // from line 20, wrapping round
                    Assert.Equal("\"zzz\" was not found.", Assert.Single(dialogs.Texts));
                }
            });
        }
    }
}
