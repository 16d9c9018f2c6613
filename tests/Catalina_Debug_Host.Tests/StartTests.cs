using System;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Catalina_Debug_Host.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Runs Program.Main with these arguments in an application domain of its own, so that it
        /// starts and ends as a program does; body runs there and leaves its findings in the domain's data.
        /// </summary>
        static AppDomain RunMain(string[] args, CrossAppDomainDelegate body)
        {
            AppDomain domain = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("args", args);
            domain.DoCallBack(body);
            return domain;
        }

        static void Main(string[] args)
        {
            typeof(CatalinaDebuggerForm).Assembly.GetType("BlackCat2._0._0.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            AppDomain.CurrentDomain.SetData("ended", true);
        }

        static void StartWithoutPort()
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form main = Application.OpenForms.OfType<CatalinaDebuggerForm>().FirstOrDefault(f => f.Visible);
                if (main == null || !CatalinaDebuggerForm.PropComm.Visible) return;
                AppDomain.CurrentDomain.SetData("windows", main.Text + "|" + CatalinaDebuggerForm.PropComm.Text);
                main.Close();
            };
            timer.Start();
            Main((string[])AppDomain.CurrentDomain.GetData("args"));
        }

        static void StartInvalid()
        {
            Dialogs dialogs = new Dialogs();
            Main((string[])AppDomain.CurrentDomain.GetData("args"));
            AppDomain.CurrentDomain.SetData("messages", dialogs.Texts.ToArray());
            AppDomain.CurrentDomain.SetData("open", CatalinaDebuggerForm.PropComm.PortToPropellerIsOpen());
        }

        [Fact]
        public void J1_StartsWithTheCommunicationsWindowWhenNoPortIsGiven()
        {
            Ui.Run(() =>
            {
                AppDomain domain = RunMain(new string[0], StartWithoutPort);
                Assert.Equal("  BlackCat      (Source Code debugger for Catalina C)      Version 1.35|Communications",
                             domain.GetData("windows"));
                Assert.Equal(true, domain.GetData("ended"));
                AppDomain.Unload(domain);
            });
        }

        [Theory]
        [InlineData("-X")]              // unknown option
        [InlineData("-P")]              // option without its value
        [InlineData("-M", "ZZZ")]       // unknown memory model
        [InlineData("-P", "port", "-D", "dbg", "-X")]           // ends before opening the line
        [InlineData("-P", "port", "-D", "dbg", "-M", "ZZZ")]
        public void J2_AnInvalidCommandLineIsRefusedAndTheProgramEnds(params string[] args)
        {
            Ui.Run(() =>
            {
                using (Session session = new Session("", args.Contains("port")))
                {
                    args = args.Select(a => a == "port" ? session.Host : a == "dbg" ? session.Dbg : a).ToArray();
                    AppDomain domain = RunMain(args, StartInvalid);
                    string[] messages = (string[])domain.GetData("messages");
                    Assert.Equal("Invalid command line string.\r\n\r\n " + string.Join(" ", args), Assert.Single(messages));
                    Assert.Equal(true, domain.GetData("ended"));
                    Assert.Equal(false, domain.GetData("open"));
                    AppDomain.Unload(domain);
                }
            });
        }

        [Fact]
        public void J27_ClosingKeepsSizePlaceZoomAndSplittersAndClosesTheLine()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    Form form = session.Open();
                    form.Size = new Size(1100, 640);
                    form.Location = new Point(30, 40);
                    session.Control<SplitContainer>("splitContainer1").SplitterDistance = 500;
                    session.Key(Keys.F2);
                    int zoom = session.Pane("editor").ZoomLevel;
                    int split = session.Control<SplitContainer>("splitContainer1").SplitterDistance;
                    form.Close();
                    Assert.False(CatalinaDebuggerForm.PropComm.PortToPropellerIsOpen());

                    // the next start reads what was saved
                    ((ApplicationSettingsBase)typeof(CatalinaDebuggerForm).Assembly
                        .GetType("Catalina_Debug_Host.Properties.Settings").GetProperty("Default").GetValue(null)).Reload();
                    form = session.Start();
                    Assert.Equal(new Size(1100, 640), form.Size);
                    Assert.Equal(new Point(30, 40), form.Location);
                    Assert.Equal(split, session.Control<SplitContainer>("splitContainer1").SplitterDistance);
                    Assert.Equal(zoom, session.Pane("editor").ZoomLevel);
                    session.Key(Keys.F3);
                }
            });
        }
    }
}
