using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using EO.WinForm.SyntaxEditor;
using Xunit;

// The main window keeps its line, its watch window and the comm counters in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Catalina_Debug_Host.Tests
{
    /// <summary>Runs every test body on one thread that owns all windows, as a program's UI thread does.</summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action a in Work.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            if (!done.Wait(TimeSpan.FromSeconds(60)))
            {
                Assert.Fail("the test body did not finish; open: " +
                    string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Pumps messages until the condition holds or the time is up.</summary>
        public static bool Until(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }

    /// <summary>
    /// Answers modal windows from a timer as a user would: message boxes get Answer and their
    /// texts are kept; any other modal window is handed to OnDialog once while it shows.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Action<Form> OnDialog;
        readonly HashSet<Form> handling = new HashSet<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public Dialogs()
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || handling.Contains(f)) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = Answer;
                    }
                    else if (OnDialog != null)
                    {
                        // run outside the tick, so that a message box it brings is answered too
                        handling.Add(f);
                        f.BeginInvoke((Action)(() => { try { OnDialog(f); } finally { handling.Remove(f); } }));
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>A copy of the example session in a folder of its own, its board stand-in and the main window.</summary>
    sealed class Session : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "debugger-test-" + Guid.NewGuid().ToString("N"));
        public readonly string Dbg, Image, Host;
        public CatalinaDebuggerForm Form;

        public Session(string imageLines = "", bool board = true)
        {
            Directory.CreateDirectory(Dir);
            foreach (string f in new[] { "demo.c", "util.c", "demo.image" })
                File.Copy(Path.Combine(Root, "examples", f), Path.Combine(Dir, f));
            Dbg = Path.Combine(Dir, "demo.dbg");
            File.WriteAllText(Dbg, File.ReadAllText(Path.Combine(Root, "examples", "demo.dbg")).Replace("\"examples/", "\"" + Dir + "/"));
            Image = Path.Combine(Dir, "demo.image");
            File.AppendAllText(Image, imageLines);
            if (board) Host = Sh(Path.Combine(Root, "stubs", "propeller", "board.sh"), Image);
        }

        public static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "examples"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string Sh(string command, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo(command, string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return output;
            }
        }

        public CatalinaDebuggerForm Start(params string[] args)
        {
            Form = new CatalinaDebuggerForm(args);
            Form.Show();
            return Form;
        }

        /// <summary>Starts as "-P port -D file.dbg" does: the program stops at main's first line.</summary>
        public CatalinaDebuggerForm Open()
        {
            return Start("-P", Host, "-D", Dbg);
        }

        public void StopBoard()
        {
            if (Host != null) Sh("pkill", "-f", Path.GetDirectoryName(Host));
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            CatalinaDebuggerForm.PropComm.CloseCommLinkToProp();
            CatalinaDebuggerForm.PropComm.Hide();
            StopBoard();
            Directory.Delete(Dir, true);
        }

        public T Control<T>(string name) where T : Control
        {
            return In<T>(Form, name);
        }

        /// <summary>A control of a window by its name.</summary>
        public static T In<T>(Control window, string name) where T : Control
        {
            return (T)window.Controls.Find(name, true)[0];
        }

        public Editor Pane(string name)
        {
            return Control<Editor>(name);
        }

        public static string Text(Editor pane)
        {
            return string.Concat(pane.Lines);
        }

        /// <summary>The output pane from its last "In:" line on.</summary>
        public string LastStop()
        {
            string output = Text(Pane("outputEditor"));
            return output.Substring(output.LastIndexOf("In:"));
        }

        /// <summary>A toolbar button or a menu item, on the menu bar or on one of the panes' menus.</summary>
        public ToolStripItem Item(string name)
        {
            List<ToolStrip> strips = new List<ToolStrip> { Control<ToolStrip>("toolStrip1"), Control<ToolStrip>("menuStrip1") };
            foreach (string pane in new[] { "editor", "bookmarkEditor", "outputEditor" })
                strips.Add(Pane(pane).ContextMenuStrip);
            return strips.SelectMany(s => Items(s.Items)).First(i => i.Name == name);
        }

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu == null) continue;
                foreach (ToolStripItem inner in Items(menu.DropDownItems)) yield return inner;
            }
        }

        public void Click(string name)
        {
            Item(name).PerformClick();
        }

        public void Key(Keys key)
        {
            Invoke(Form, "OnKeyDown", new KeyEventArgs(key));
        }

        public static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
        }

        /// <summary>A left click in the marker area of a zero-based source line.</summary>
        public void ClickMarker(int line)
        {
            Editor editor = Pane("editor");
            editor.GoToLine(line);
            int top = editor.Controls.OfType<VScrollBar>().First().Value;
            int height = new Font(editor.Font.FontFamily, Math.Max(1f, editor.Font.Size + editor.ZoomLevel), editor.Font.Style).Height;
            Invoke(editor, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, (line - top) * height + height / 2, 0));
        }

        /// <summary>The marker id on each zero-based line of the source pane.</summary>
        public Dictionary<int, int> Markers()
        {
            return new Dictionary<int, int>(Pane("editor").Markers.ByLine);
        }

        public UInt32 Hub(UInt32 listingAddress)
        {
            PropellerComm.CommState status;
            return CatalinaDebuggerForm.PropComm.ReadContentsOfListingAddress(listingAddress, false, out status);
        }
    }

    /// <summary>
    /// A board that answers each packet (without its checksum) as the test says, to bring the
    /// replies the stand-in never gives; null answers nothing.
    /// </summary>
    sealed class ScriptedBoard : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "debugger-test-" + Guid.NewGuid().ToString("N"));
        readonly Process socat;
        readonly SerialPort port;
        public readonly string Host;

        public ScriptedBoard(Func<string, string> answer)
        {
            Directory.CreateDirectory(dir);
            Host = Path.Combine(dir, "host");
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + Host + " pty,raw,echo=0,link=" + dir + "/board");
            Assert.True(Ui.Until(() => File.Exists(Host) && File.Exists(dir + "/board")));
            port = new SerialPort(dir + "/board", 115200);
            port.Open();
            Thread thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        string packet = port.ReadTo("\r");
                        string reply = answer(packet.Remove(packet.IndexOf('*')));
                        if (reply != null) port.Write(reply + "\r");
                    }
                }
                catch (Exception)
                {
                    // the port was closed
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>A "=" reply with its checksum.</summary>
        public static string Data(UInt32 value)
        {
            string s = "=" + value.ToString("X8");
            return s + "*" + (s.Sum(c => c) % 256).ToString("X2");
        }

        /// <summary>Stopped at a breakpoint, all memory zero but for what answerRead says.</summary>
        public static string Stopped(string packet, Func<string, string> answerRead)
        {
            switch (packet[0])
            {
                case 'S': return Data(1);
                case 'K': return Data(0);
                case 'R': return answerRead(packet);
                default: return "+";
            }
        }

        public void Dispose()
        {
            CatalinaDebuggerForm.PropComm.CloseCommLinkToProp();
            socat.Kill();
            port.Close();
            Directory.Delete(dir, true);
        }
    }
}
