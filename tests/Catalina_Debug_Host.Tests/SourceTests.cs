using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Catalina_Debug_Host.Tests
{
    /// <summary>The source list, bookmarks, zoom and help.</summary>
    public class SourceTests
    {
        [Fact]
        public void J5_AnotherSourceFileShowsWithItsMarkers()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    session.Key(Keys.F10);
                    session.Key(Keys.F11);      // arms square's first line in util.c
                    session.Control<ComboBox>("cbxSourceFiles").SelectedIndex = 1;
                    Assert.StartsWith("/* util.c", session.Pane("editor").Lines[0]);
                    Assert.Equal(-2, Assert.Single(session.Markers()).Value);
                    Assert.Equal(4, session.Markers().Keys.Single());
                }
            });
        }

        [Fact]
        public void J14_BookmarksAreAddedUsedRemovedClearedAndKeptWithTheFile()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    var editor = session.Pane("editor");
                    var bookmarks = session.Pane("bookmarkEditor");
                    var panel = session.Control<SplitContainer>("splitContainer3");
                    string file = Path.Combine(session.Dir, "demo.c.bmarks");

                    editor.GoToLine(13);
                    session.Click("bookmarkHighlightedLineToolStripMenuItem");
                    editor.GoToLine(21);
                    session.Click("bookmarkHighlightedLineToolStripMenuItem");
                    Assert.False(panel.Panel2Collapsed);
                    Assert.Equal("{14}         total += square(k);\r\n{22}     result = sum_squares(i);\r\n", Session.Text(bookmarks));
                    Assert.Equal(Session.Text(bookmarks), File.ReadAllText(file));

                    bookmarks.GoToLine(0);
                    session.Click("goTolineToolStripMenuItem");
                    Assert.Equal(13, editor.CaretPosition.Line);

                    session.Click("removeHighlightedBookmarkToolStripMenuItem");
                    Assert.Equal("{22}     result = sum_squares(i);\r\n", File.ReadAllText(file));

                    session.Click("enableBookmarksToolStripMenuItem");
                    Assert.True(panel.Panel2Collapsed);
                    session.Click("enableBookmarksToolStripMenuItem");
                    Assert.False(panel.Panel2Collapsed);

                    // opening the file again loads its bookmarks; cleared ones stay cleared
                    session.Control<ComboBox>("cbxSourceFiles").SelectedIndex = 1;
                    session.Control<ComboBox>("cbxSourceFiles").SelectedIndex = 0;
                    Assert.Equal("{22}     result = sum_squares(i);\r\n", Session.Text(bookmarks));
                    session.Click("clearBookmarksToolStripMenuItem");
                    Assert.Equal("", Session.Text(bookmarks));
                    session.Key(Keys.F10);
                    Assert.Equal("", Session.Text(bookmarks));
                }
            });
        }

        /// <summary>A real mouse click on a toolbar button, through the X server.</summary>
        static void ClickButton(Session session, string name, int mouseButton)
        {
            ToolStripItem item = session.Item(name);
            Rectangle bounds = item.Bounds;
            Point p = item.Owner.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            Session.Sh("xdotool", "mousemove", p.X.ToString(), p.Y.ToString(), "click", mouseButton.ToString());
            Ui.Until(() => false, 500);
        }

        [Fact]
        public void J24_ZoomWithF2F3AndBothFontButtons()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    session.Open();
                    int zoom = session.Pane("editor").ZoomLevel;
                    Func<int[]> zooms = () => new[] { "editor", "outputEditor", "bookmarkEditor" }.Select(n => session.Pane(n).ZoomLevel - zoom).ToArray();

                    session.Key(Keys.F2);
                    Assert.Equal(new[] { 1, 1, 1 }, zooms());
                    session.Key(Keys.F3);
                    Assert.Equal(new[] { 0, 0, 0 }, zooms());
                    ClickButton(session, "toolBtnFontSizeChange", 1);
                    Assert.Equal(new[] { 1, 1, 1 }, zooms());
                    ClickButton(session, "toolBtnFontSizeChange", 3);
                    Assert.Equal(new[] { 0, 0, 0 }, zooms());
                    ClickButton(session, "toolStripButton1", 1);
                    Assert.Equal(new[] { -1, -1, -1 }, zooms());
                    session.Key(Keys.F2);
                }
            });
        }

        [Fact]
        public void J23_F1OpensTheHelpFileInTheHelpViewer()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    string called = Path.Combine(session.Dir, "viewer-called");
                    string viewer = Path.Combine(session.Dir, "viewer");
                    File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > " + called + ".new && mv " + called + ".new " + called + "\n");
                    Session.Sh("chmod", "+x", viewer);

                    string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalina_Debug_Host.exe");
                    ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" -P " + session.Host + " -D " + session.Dbg) { UseShellExecute = false };
                    start.EnvironmentVariables["MONO_HELP_VIEWER"] = viewer;
                    // the program's own window: the tests' start-ups may leave others of that name
                    Func<string[]> windows = () => Session.Sh("xdotool", "search", "--onlyvisible", "--name", "BlackCat").Split('\n');
                    string[] others = windows();
                    Process program = Process.Start(start);
                    try
                    {
                        string window = null;
                        Assert.True(Ui.Until(() => (window = windows().Except(others).FirstOrDefault()) != null, 20000));
                        Session.Sh("xdotool", "key", "--window", window, "F1");
                        Assert.True(Ui.Until(() => File.Exists(called), 10000));
                    }
                    finally
                    {
                        program.Kill();
                    }
                    string path = File.ReadAllText(called).Trim();
                    Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BlackCatHelp.chm"), path);
                    Assert.True(File.Exists(path));
                }
            });
        }
    }
}
