/*
 * Runs a source-level debugger for C programs on a target chip reached through the shared PropComm
 * link. OpenDbgFile loads a .dbg listing into the main editor, and ProcessDbgFile parses it into
 * address, line, function and variable tables. BuildBreakpointInfoList then reads the original
 * instruction behind every breakpoint address from hub memory. Step, run and trace commands choose
 * which breakpoints to arm by overwriting code words, then RunFromCurrentPosition resumes the
 * target and WaitForBreak polls until it stops, after which ProcessBreak shows the source line and
 * variable values. BreakpointInfoArray holds both user ("visible") breakpoints and "virtual" ones
 * armed only to carry out a step. Every hub or kernel transfer is retried three times; a final
 * failure sets the static CommLinkDown flag, which makes most later operations return early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using EO.WinForm.SyntaxEditor;
using System.Drawing;

namespace Catalina_Debug_Host
{
    public partial class CatalinaDebuggerForm : Form
    {
        /// <summary>
        /// Win32 imports that save and restore each source file's scroll position: GetScrollPos
        /// reads it when the user switches files, and SetScrollPos followed by a WM_HSCROLL or
        /// WM_VSCROLL message moves the view back when a file is reopened.
        /// </summary>
        [DllImport("User32.dll")] 
        public static extern int GetScrollPos(IntPtr hWnd, int nBar);   

		[DllImport("User32.dll")]
		public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);           

		[DllImport("User32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);           
	    
	    /// <summary>
	    /// Scroll bar selectors for GetScrollPos and SetScrollPos. SB_THUMBPOSITION is sent as the
	    /// wParam of a scroll message so the control scrolls to the position that was just set.
	    /// </summary>
	    private const int SB_HORZ = 0x0;
		private const int SB_VERT = 0x1;
		private const int SB_CTL = 0x2;
		private const int SB_BOTH = 0x3;
		private const int SB_THUMBPOSITION = 0x4;
		
		/// <summary>
		/// Scroll messages sent to the editor window after SetScrollPos, so that the displayed text
		/// follows the moved scroll bar.
		/// </summary>
		private const int WM_VSCROLL = 0x115;
		private const int WM_HSCROLL = 0x114;
				
        /// <summary>
        /// Controls created and wired in InitializeComponent; the handlers it attaches are defined
        /// further down in this class.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private ContextMenuStrip editorContextMenu;
        private Label label1;
        private ImageList imageList1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolBtnSingleStep;
        private ToolStripButton toolBtnStepInto;
        private ToolStripButton toolBtnStepOut;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolBtnFontSizeChange;
        private ToolStripButton toolBtnFind;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem bookmarkHighlightedLineToolStripMenuItem;
        private ContextMenuStrip bookmarkContextMenu;
        private ToolStripMenuItem removeHighlightedBookmarkToolStripMenuItem;
        private ToolStripMenuItem goTolineToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem clearBookmarksToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private Timer timer1;
        private ToolStripButton toolBtnPropCommLink;
        private ToolStripSeparator toolStripSeparator6;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer3;
        private Editor editor;
        private Editor bookmarkEditor;
        private Editor outputEditor;
        private TextBox tbxStoppedAt;
        private Label labelRunStoppedAt;
        private ToolStripButton toolBtnRun;
        private ToolStripSeparator toolStripSeparator3;
        private ComboBox cbxSourceFiles;
        private ToolStripMenuItem removeAllBreakpointsFromAllFilesToolStripMenuItem;
        private ToolStripMenuItem clearOutputPaneToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemShowVirtualBreakpoints;
        private ToolStripMenuItem toolStripMenuItemShowTrafficInPropCommPanel;
        private ToolStripMenuItem showCommStatsToolStripMenuItem;
        private ContextMenuStrip outputPanelContextMenu;
        private ToolStripMenuItem removeAllBreakpointsToolStripMenuItem1;
        private ToolStripMenuItem addThisVariableToDontShowListToolStripMenuItem;
        private ToolStripMenuItem removeThisVariableFromTheDontShowListToolStripMenuItem;
        private ToolStripMenuItem repeToolStripMenuItem;
        private ToolStripMenuItem clearTheDontShowListToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem reshowVariablesToolStripMenuItem;
        private ToolStripMenuItem removeAllVariablesFromTheShowListToolStripMenuItem;
        private ToolStripMenuItem readWriteArrayVariableToolStripMenu;
        private ToolStripMenuItem enableBookmarksToolStripMenuItem;
        private ToolStripMenuItem goToCurrentStoppedAtPositionToolStripMenuItem;
        /// <summary>
        /// Shared watch window. FillSelectionList runs after a .dbg file is processed, and
        /// UpDateWatchedValues runs after each stop and on watch-timer ticks while WaitForBreak
        /// polls.
        /// </summary>
        public static WatchForm Watcher = new WatchForm();
        private ToolStripMenuItem examineMemoryToolStripMenuItem;
        private HelpProvider helpProvider;
        private ToolStripMenuItem helpToolStripMenuItem;

        // v1.2
        private ToolStripButton toolStripButton1;
        // v1.35
        private ToolStripMenuItem callHistoryToolStripMenuItem;
        private ToolStripMenuItem watchToolStripMenuItem;
        /// <summary>
        /// The designer sets this timer to tick every 200 ms. Its handler only raises
        /// WatchTimerElapsed, and WaitForBreak reads and clears that flag inside its polling loop.
        /// </summary>
        private Timer timerForWatch;
        private ToolStripButton toolBtnStepOutDeprecated;
        /// <summary>
        /// Set by timerForWatch_Tick and consumed by WaitForBreak, so watch reads happen between
        /// breakpoint polls rather than in the timer callback.
        /// </summary>
        private bool WatchTimerElapsed = false;

        /// <summary>
        /// Memory model given with -M. MainForm_Load passes it to PropComm.SetMemoryModel, and a
        /// rejected value ends the application.
        /// </summary>
        public static Boolean ModelSpecified = false;
        public static String CmdLineModel = "";
		
        /// <summary>
        /// Flags and values filled by ProcessCmdLineArguments and acted on in MainForm_Load, for
        /// example "-P COM4 -B 115200".
        /// </summary>
        private Boolean PortSpecified = false;
        private Boolean BaudSpecified = false;
        private Boolean DbgPathSpecified = false;
        private String CmdLineDbgPath = "";
        private String CmdLinePort = "";
        private String CmdLineBaud = "";
        private String CmdLineStr = "";
        /// <summary>
        /// Copy of the arguments passed to the constructor; CmdLineStr holds the same words joined
        /// with spaces and is used in error messages.
        /// </summary>
        private string[] CmdLineArgs;
        /// <summary>
        /// Cleared by ProcessCmdLineArguments on any bad argument; MainForm_Load checks it first
        /// and exits the application.
        /// </summary>
        private bool CmdLineArgsValid = true;

        /// <summary>
        /// Marker ids given to the editor gutter: UBmarker for user breakpoints, VBmarker for armed
        /// virtual breakpoints. ClearGutterMarkers removes both.
        /// </summary>
        private int UBmarker = -1;
        private int VBmarker = -2;
        /// <summary>
        /// Path of the source file whose records are being parsed. SOURCE and INCSRC lines set it,
        /// and ProcessLinenumLine uses it to find the source index.
        /// </summary>
        public string CurrentFilePath = "";

        /// <summary>
        /// Kernel register numbers passed to ReadKernelLocation: PC gives the stop address, SP and
        /// FP give the bases for SP- and FP-relative variables, and CS gives the code offset read
        /// when a .dbg file is opened.
        /// </summary>
        private const uint KernelPC = 43;
        private const uint KernelSP = 44;         // 0x2c
        public const uint KernelFP = 45;         // 0x2d
        public const uint KernelCS = 50;
        /// <summary>
        /// Added to FP- and SP-relative addresses, to return addresses in the frame walk, and to
        /// the PC in WaitForBreak before they are used as listing addresses.
        /// </summary>
        public static UInt32 RelocationConstant;      // read from .dbg file

        /// <summary>
        /// Kernel register number of r0. GetKernelRxxValue adds the register number to it, so "r5"
        /// reads kernel location 51 + 5 = 56.
        /// </summary>
        public const uint KernelRbase = 51;      // 0x33

        const uint BreakFlagAddr = 0x7F10;            

        /// <summary>
        /// Word written over a code address to arm a breakpoint. RemoveBreakpointAt puts back the
        /// originalInstruction read for that address in BuildBreakpointInfoList.
        /// </summary>
        const uint BrkptInstruction = 0x5C3C0002;
        /// <summary>
        /// Sent instead of the saved instruction when resuming from AddressOfMain (see
        /// RunFromCurrentPosition).
        /// </summary>
        const uint NOP = 0;

        /// <summary>
        /// Read from kernel register KernelCS in OpenDbgFile and added to the PC in WaitForBreak to
        /// form the stop address.
        /// </summary>
        private UInt32 CodeOffset = 0;
        /// <summary>
        /// Listing address where the target is stopped. It is the key into DictSrcLineAtBrkpt and
        /// DictPCvalueToVisVars, and RunFromCurrentPosition matches it against brkAddr.
        /// </summary>
        private UInt32 CurrentlyStoppedAtAddress = 0;
        /// <summary>
        /// Function containing the stop address. It selects which breakpoints step commands arm or
        /// remove, and it forms the second half of don't-show keys.
        /// </summary>
        private string CurrentlyStoppedAtFunction = "main";

        /// <summary>
        /// A gutter click made while running only records the line here. WaitForBreak performs the
        /// toggle on its next polling pass.
        /// </summary>
        private bool BreakRequestPending = false;
        private int BreakLine;

        /// <summary>
        /// WaitForBreak clears this when the stop address is in FPinvalidList. FP-relative values
        /// then show a placeholder, and WriteFPoffsetValue does nothing.
        /// </summary>
        public static Boolean FPvalid = true; // FP register not valid until program leaves 'main'

        // v1.2 - now track what's going on with comm link
        public static Boolean CommLinkDown = false;
        /// <summary>
        /// Failure counts per kind, incremented by the retry loops of every hub and kernel
        /// transfer. PrintCommLinkStats prints them and resets them to zero, and OpenDbgFile clears
        /// them.
        /// </summary>
        public static int CommErrorsNAK = 0;
        public static int CommErrorsTimeout = 0;
        public static int CommErrorsChecksum = 0;
        public static int CommErrorsOther = 0;
        // end v1.2

        // v1.2 - improved shutdown sequence
        public static Boolean Running = false;
        /// <summary>
        /// Set on form close or shutdown; WaitForBreak checks it on entry and on every pass so it
        /// can leave its loop.
        /// </summary>
        bool ShutDownRequested = false;
        /// <summary>
        /// Makes ForceShutdown clear the output panel only the first time it runs, so later
        /// messages are appended below earlier ones.
        /// </summary>
        private int InitialForceShutDown = 1;

        /// <summary>
        /// True until ProcessDbgFile finishes. While it is true, FormClosing does not close the
        /// link and the shutdown handler does nothing.
        /// </summary>
        bool NotStartedYet = true;
        /// <summary>
        /// Set by the "reshow all" menu command so that one ProcessBreak call ignores
        /// DictNoShowVars; ProcessBreak clears it after listing.
        /// </summary>
        bool ShowAllVarsOnce = false;

        /// <summary>
        /// Address of main's first LINENUM record; it is the initial stop address after a .dbg file
        /// is processed. ProcessDbgFile resets it to 0, and 0 means not found yet.
        /// </summary>
        private UInt32 AddressOfMain = 0;
        /// <summary>
        /// Path of the file shown in the editor. Bookmarks are saved next to it as FileInUse +
        /// ".bmarks".
        /// </summary>
        private string FileInUse = "";

        /// <summary>
        /// Dialog instances created once and reused for every variable edit, array view and
        /// progress notice.
        /// </summary>
        ModifyVariableForm ModVars = new ModifyVariableForm();
        ReadWriteArraysForm ModArray = new ReadWriteArraysForm();
        InfoDisplayForm InfoDisplay = new InfoDisplayForm();

        /// <summary>
        /// Single shared link object. The static read and write helpers go through it, as do the
        /// other forms that read the debugger's statics.
        /// </summary>
        public static PropellerComm PropComm = new PropellerComm();

        /// <summary>
        /// True only when the file in the editor ends in ".c". Gutter clicks do nothing otherwise,
        /// for example while the .dbg file itself is shown.
        /// </summary>
        private bool BreakpointsAvailable = false;
        /// <summary>
        /// Breakpoint address of the first entry of each function in BreakpointInfoArray. Stopping
        /// on one of these makes FPvalid false, and DoStepInto uses it to tell whether it is at a
        /// function's first line.
        /// </summary>
        List<UInt32> FPinvalidList = new List<UInt32>();

        // data updated by ProcessDbgFile
        private struct BrkptInfo
        {
            /// <summary>
            /// Index into SourceFileList; with lineNum it identifies the line that the gutter
            /// markers and toggles work on.
            /// </summary>
            public int srcIndex;
            /// <summary>
            /// One-based line after GetBreakLineNum's mapping, so it can differ from the line the
            /// LINENUM key named.
            /// </summary>
            public int lineNum;
            /// <summary>
            /// First code address recorded for the line; the breakpoint instruction is written
            /// here.
            /// </summary>
            public UInt32 brkAddr;
            /// <summary>
            /// Instruction read from brkAddr while no breakpoints are in place. It is written back
            /// to disarm the breakpoint and sent as the replacement instruction when resuming from
            /// brkAddr.
            /// </summary>
            public UInt32 originalInstruction;
            public Boolean inPlace;   // is virtual breakpoint currently inserted ??
            public Boolean visible;   // is virtual breakpoint visible to the user ??
            public string funcName;   // name of function that 'brkAddr' appears in
            public bool framed;      // did compiler use stack frame in this function
        }

        /// <summary>
        /// Parallel lists indexed by source index. SourceFileList holds each path once, in
        /// first-seen order, which is also the combo box order. The scroll lists get one slot for
        /// every SOURCE or INCSRC line.
        /// </summary>
        List<string> SourceFileList = new List<string>();
        List<int> SourceLocBeginList = new List<int>();
        List<int> SourceLocEndList = new List<int>();
        List<int> SourceHorzScroll = new List<int>();
        List<int> SourceVertScroll = new List<int>();

        /// <summary>
        /// Per-function record. A FRAMED or NOFRAME line creates it, and the LINENUM addresses
        /// widen its range, which FunctionNameThatContainsAddress searches.
        /// </summary>
        private struct FuncInfo
        {
            public string functionName;
            public Boolean hasFrame;
            public UInt32 firstLocation;
            public UInt32 lastLocation;
        }
        /// <summary>
        /// Searched front to back, so when address ranges overlap the first matching function wins.
        /// </summary>
        List<FuncInfo> FunctionInfoList = new List<FuncInfo>();
        
        /// <summary>
        /// Global scalar or char array at a fixed hub address, exposed to the watch window.
        /// </summary>
        public struct GlobVarFileInfo
        {
            public string glbName;
            public string glbType;
            /// <summary>
            /// Zero for a scalar; otherwise the element count of a char array.
            /// </summary>
            public int    arraySize;
            public UInt32 glbLoc;           
        }
        /// <summary>
        /// Static so the watch window can read it. Filled by AddToWatchList and cleared when a new
        /// .dbg file is processed.
        /// </summary>
        public static List<GlobVarFileInfo> WatchGlobalsList = new List<GlobVarFileInfo>();

        /// <summary>
        /// Built and deduplicated here, then copied into BreakpointInfoArray, which is what every
        /// later operation uses.
        /// </summary>
        List<BrkptInfo> BreakpointsList = new List<BrkptInfo>();

        /// <summary>
        /// An array, so fields such as BreakpointInfoArray[k].inPlace can be assigned in place; a
        /// List&lt;struct&gt; indexer returns a copy and would not allow that. Entries of one
        /// function are expected to be adjacent, and the first of each run counts as the function's
        /// entry.
        /// </summary>
        BrkptInfo [] BreakpointInfoArray = new BrkptInfo[0];

        /// <summary>
        /// Value of DictSrcLineAtBrkpt: the "srcIndex:line" key and the function for one code
        /// address.
        /// </summary>
        private struct LineInfo
        {
            public string srcLine;   // example:  "3:402"
            public string funcName;  // name of function that this line appears in
        }

        /// <summary>
        /// One variable as parsed by ExtractVarInfo; varType is whatever text lies between the name
        /// and the '@'.
        /// </summary>
        private struct VarInfo
        {
            public string varName;
            public string varType;
            public string varLoc;
            // locations may be:
            //        0xNNNNNNNN
            //        (FP+n)
            //        (SP - n)
            //        r1 - r15  (kernel register #)
        }

        /// <summary>
        /// Keys of the form "name::function", for example "i::sum"; only the key's presence
        /// matters. ProcessBreak skips these variables unless ShowAllVarsOnce is set.
        /// </summary>
        Dictionary<string, int> DictNoShowVars = new Dictionary<string, int>();
        /// <summary>
        /// For each code address, the variables in scope there, innermost first, with duplicate
        /// names dropped. The last LINENUM record for an address wins.
        /// </summary>
        Dictionary<UInt32, List<VarInfo>> DictPCvalueToVisVars = new Dictionary<UInt32, List<VarInfo>>();
        /// <summary>
        /// Maps a code address to its "srcIndex:line" key and function. If several lines share an
        /// address, the last one written wins.
        /// </summary>
        Dictionary<UInt32, LineInfo> DictSrcLineAtBrkpt = new Dictionary<UInt32, LineInfo>();
        /// <summary>
        /// Maps "srcIndex:line" to the distinct addresses generated for that line, in file order;
        /// the first address is the one used for the breakpoint.
        /// </summary>
        Dictionary<string, List<UInt32>> DictLineNumToBrkpts = new Dictionary<string, List<UInt32>>();
        /// <summary>
        /// Locals keyed by function name. It is cleared at every SOURCE line, so it only holds the
        /// current file's functions while that file's LINENUM lines are processed.
        /// </summary>
        Dictionary<string, List<VarInfo>> DictVarsByFunction = new Dictionary<string, List<VarInfo>>();

        List<VarInfo> GlobalVarsList = new List<VarInfo>();  // every function sees these globals
        List<VarInfo> FileVarsList = new List<VarInfo>();    // all functions in same file see these globals

        // each file in SourceFileList gets a watcher
        List<FileSystemWatcher> fwInstances = new List<FileSystemWatcher>();

        /// <summary>
        /// Index of the file shown in the editor. It selects which breakpoints get gutter markers
        /// and which scroll slot is saved.
        /// </summary>
        private int SourceFileIndex = 0;
       
        /// <summary>
        /// Path of the last change reported by a watcher. It suppresses repeated Changed events for
        /// the same file until a different file changes.
        /// </summary>
        private string LastChangedFile = "";
        private string CurrentFileName = "";
        /// <summary>
        /// Set by RemoveAllVirtualBreakpoints and cleared by every arming routine, so a run with
        /// nothing newly armed skips the hub writes.
        /// </summary>
        private bool AllVirtualBreakPointsRemoved = true;

        /// <summary>
        /// Source index and one-based line of the stop address, set by PlaceStoppedAtMarker.
        /// HighlightStoppedAtLine compares the caret against them.
        /// </summary>
        private Int32 StoppedAtSrcIndex = 0;
        private Int32 StoppedAtLineNum = 1;

        /// <summary>
        /// Sentinel returned by FunctionNameThatContainsAddress when no function range contains an
        /// address. The frame walk stops on it.
        /// </summary>
        readonly string TopLevelName = "!! at top level !!";
        readonly string CRLF = "\r\n";
        readonly string WindowTitle = "Catalina Debugger";

        /// <summary>
        /// Memory view window, created once and shown by the Examine Memory menu command.
        /// </summary>
        private MemoryDump MD = new MemoryDump();

        /// <summary>
        /// Copies the arguments and parses them before any control exists, then builds the form and
        /// points the help provider at the help file in the startup folder.
        /// </summary>
        public CatalinaDebuggerForm(string[] args)
        {
            // The license is registered before InitializeComponent creates the three syntax editor
            // controls.
            EO.WinForm.Runtime.AddLicense("YOUR-EO-LICENSE-KEY");

            CmdLineArgs = new string[args.Length];
            for(int i = 0; i < args.Length; i++)
            {
                CmdLineArgs[i] = args[i];
                CmdLineStr += " " + args[i];
            }

            // Parse errors here only show a message and clear CmdLineArgsValid; MainForm_Load does
            // the actual exit.
            ProcessCmdLineArguments();
            InitializeComponent();
            helpProvider.HelpNamespace = Application.StartupPath + "\\BlackCatHelp.chm";
        }
        
        /// <summary>
        /// Each flag consumes the following argument as its value, so "-D prog.dbg -P COM4" sets
        /// the debug path and the port. A bare value without a flag hits the default case. A flag
        /// with no value indexes past the end of the array, and the catch reports that.
        /// </summary>
        private void ProcessCmdLineArguments()
        {
            if (CmdLineArgs.Length == 0)
            {
               return;
            }

            try
            {
                for (int i = 0; i < CmdLineArgs.Length; ++i)
                {
                    String arg = CmdLineArgs[i];

                    switch (arg)
                    {
                        case "-D":  // debug file
                            // The ++i both reads the value and skips it in the loop.
                            CmdLineDbgPath = CmdLineArgs[++i];
                            DbgPathSpecified = true;
                            break;

                        case "-P":  // port
                            CmdLinePort = CmdLineArgs[++i];
                            PortSpecified = true;
                            break;

                        case "-B":  // baud rate
                            CmdLineBaud = CmdLineArgs[++i];
                            BaudSpecified = true;
                            break;

                        case "-M":  // memory model
                            CmdLineModel = CmdLineArgs[++i];
                            ModelSpecified = true;
                            break;

                        // Stops at the first unknown token; arguments after it are not examined.
                        default:
                            MessageBox.Show("Invalid command line string.\r\n\r\n" + CmdLineStr, "Fatal Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            CmdLineArgsValid = false;
                            return;
                    }
                }
            }
            catch
            {
                // Reached when a flag is the last argument and its value is missing.
                MessageBox.Show("Invalid command line string.\r\n\r\n" + CmdLineStr, "Fatal Error",
                 MessageBoxButtons.OK, MessageBoxIcon.Stop);
                CmdLineArgsValid = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Removes both kinds of breakpoint marker from every gutter line before
        /// RestoreBreakpointMarkers redraws them.
        /// </summary>
        private void ClearGutterMarkers()
        {
            editor.Markers.Clear(UBmarker);
            editor.Markers.Clear(VBmarker);
        }

        /// <summary>
        /// Loads a file read-only into the main editor, restores its saved vertical scroll, loads
        /// its bookmark file and redraws breakpoint markers for .c files. It returns false, after a
        /// message, if the file cannot be loaded.
        /// </summary>
        private Boolean OpenFileInEditor(string fileToOpen)
        {
            editor.Focus();

            try
            {
                editor.SuspendLayout();
                editor.LoadFromFile(fileToOpen);
                editor.ResumeLayout();
                editor.ReadOnly = true;

                // Breakpoints can only be placed in .c sources, because only those lines have
                // entries in DictLineNumToBrkpts.
                BreakpointsAvailable = fileToOpen.EndsWith(".c");

                // Restores the view only when a scroll slot exists for this index. The horizontal
                // position goes to the left edge and the vertical one to the saved value, and each
                // SendMessage makes the control follow its bar.
                if (SourceHorzScroll.Count > SourceFileIndex)
                {
                    SetScrollPos(editor.Handle, SB_HORZ, 0, true);
                    SetScrollPos(editor.Handle, SB_VERT, SourceVertScroll[SourceFileIndex], true);
                    SendMessage(editor.Handle, WM_HSCROLL, SB_THUMBPOSITION, 0);
                    SendMessage(editor.Handle, WM_VSCROLL, SB_THUMBPOSITION, 0);
                    editor.Invalidate();
                }

                try
                {
                    bookmarkEditor.SuspendLayout();
                    bookmarkEditor.LoadFromFile(fileToOpen + ".bmarks");
                }
                catch
                {
                    bookmarkEditor.SuspendLayout();
                    bookmarkEditor.Clear();
                    bookmarkEditor.ResumeLayout();
                }
                finally
                {
                    bookmarkEditor.ResumeLayout();
                }

                // Redraws the gutter markers for the breakpoints that belong to SourceFileIndex.
                if (BreakpointsAvailable) RestoreBreakpointMarkers();

                return true; // success 

            }
            catch( Exception ex)
            {
                ShowException("Could not open .dbg file because: ", ex);
                return false; // failure
            }
        }
        /// <summary>
        /// Error dialog helpers; both use the error icon and the window title.
        /// </summary>
        private void ShowException(string header, Exception ex)
        {
            MessageBox.Show(this, header + ex.Message, WindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void ShowMessage(string msg)
        {
            MessageBox.Show(this, msg, WindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Applies the command-line options and saved window settings. If a port was given and
        /// opens, it loads the .dbg file directly; otherwise it leaves the user with the comm
        /// dialog.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {          
            if (!CmdLineArgsValid)
            {
                Application.Exit();
                return;
            }

            // Gives the bookmark panel the same caret-line colour as the source editor.
            bookmarkEditor.CaretLineBackColor = editor.CaretLineBackColor;

            // Restores the size and position saved by MainForm_FormClosing.
            Size = Catalina_Debug_Host.Properties.Settings.Default.mainFormSize;
            Location = Catalina_Debug_Host.Properties.Settings.Default.mainFormLocation;

            // A saved splitter distance is applied only if it leaves both panels at least their
            // minimum size; otherwise the designer value stays.
            int spl = Catalina_Debug_Host.Properties.Settings.Default.container1Split;
            if (spl > splitContainer1.Panel1MinSize &&
                spl < (this.Width - splitContainer1.Panel2MinSize))
                    splitContainer1.SplitterDistance = Catalina_Debug_Host.Properties.Settings.Default.container1Split;

            // Same bounds check for the horizontal split, which also subtracts the splitter's own
            // width.
            spl = Catalina_Debug_Host.Properties.Settings.Default.container3Split;
            if (spl > splitContainer3.Panel1MinSize &&
                spl < (splitContainer3.Height - splitContainer3.Panel2MinSize - splitContainer3.SplitterWidth))
                splitContainer3.SplitterDistance = Catalina_Debug_Host.Properties.Settings.Default.container3Split;

            // All three editors share one zoom level, saved on close from the main editor.
            editor.ZoomLevel = Catalina_Debug_Host.Properties.Settings.Default.zoomLevel;
            bookmarkEditor.ZoomLevel = outputEditor.ZoomLevel = editor.ZoomLevel;

            // use mainform location to position "var value change form and array handler form
            Point loc = Location;
            // The variable and array dialogs open 70 px right of and 150 px below the main
            // window's top-left corner.
            loc.X += 70;
            loc.Y += 150;
            ModVars.Location = loc;
            ModArray.Location = loc;

            // The baud rate is applied before the port is opened further down.
            if (BaudSpecified)
            {
                PropComm.SetBaudRate(CmdLineBaud);
            }

            // if command line specifies memory model
            if (ModelSpecified)
            {
                // An invalid -M value ends the application.
                if (!PropComm.SetMemoryModel(CmdLineModel))
                {
                    MessageBox.Show("Invalid command line string.\r\n\r\n" + CmdLineStr, "Fatal Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Application.Exit();
                    return;
                }
            }

            // if command line specifies port ... perform extra work to "set things right"
            if (PortSpecified)
            {
                // After a successful open, a -D path loads immediately and the method returns
                // without showing the comm dialog. A failed open falls through so the user can
                // choose a port.
                PropComm.SetPort(CmdLinePort);

                if (!PropComm.OpenCommLinkToProp())
                {
                    MessageBox.Show("Comm link to Propeller failed to open.\r\n\r\nCmd line args = "
                         + CmdLineStr, "Message from Management",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if( DbgPathSpecified) OpenDbgFile();
                    return;
                }
            }  

            // finally, if we didn't find a port on command line ... show comm dialog
            PropComm.Show();
            // Reached when no port was given or the given port failed to open.
            PropComm.BringToFront();

        }

        /// <summary>
        /// Saves window size, location, zoom and both splitter positions every time. It closes the
        /// link only after a .dbg file has been processed.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Catalina_Debug_Host.Properties.Settings.Default.mainFormSize = this.Size;
            Catalina_Debug_Host.Properties.Settings.Default.mainFormLocation = this.Location;
            Catalina_Debug_Host.Properties.Settings.Default.zoomLevel = editor.ZoomLevel;
            Catalina_Debug_Host.Properties.Settings.Default.container1Split = splitContainer1.SplitterDistance;
            Catalina_Debug_Host.Properties.Settings.Default.container3Split = splitContainer3.SplitterDistance;

            Catalina_Debug_Host.Properties.Settings.Default.Save();

            // NotStartedYet is true before any .dbg file has been fully processed, so there is no
            // session to end.
            if (NotStartedYet) return;
            // Lets a polling WaitForBreak leave its loop before the link is closed.
            ShutDownRequested = true;
            PropComm.CloseCommLinkToProp(); 
        }
		
        /// <summary>
        /// Modal find dialog bound to the source editor; it is disposed when closed.
        /// </summary>
        private void doFind()
        {
            using (FindForm form = new FindForm(editor))
            {
                form.ShowDialog(this);
            }
        }
        
		private void DoAddBookmark()
		{
			enableBookmarksToolStripMenuItem.Checked = true;
			splitContainer3.Panel2Collapsed = false;
            int line = editor.CaretPosition.Line;
            bookmarkEditor.SuspendLayout();
            // The braces are what extractEmbeddedLineNumber looks for when jumping back.
            bookmarkEditor.AppendText("{" + (line + 1).ToString() + "} " + editor.Lines[line]);
            bookmarkEditor.ResumeLayout();

            bookmarkEditor.SaveToFile(FileInUse + ".bmarks");
		}
		
		private void bookmarkHighlightedLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
			DoAddBookmark();
        }
        
        /// <summary>
        /// Deletes the caret line in the bookmark panel and saves the list at once.
        /// </summary>
        private void removeHighlightedBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bookmarkEditor.SuspendLayout();
            bookmarkEditor.LineDelete();
            bookmarkEditor.ResumeLayout();
            bookmarkEditor.SaveToFile(FileInUse + ".bmarks");
        }

        /// <summary>
        /// Returns the number inside the leading braces, for example "{12} x = 1;" gives 12. It
        /// returns -1 for a blank line.
        /// </summary>
        private int extractEmbeddedLineNumber(string bmarkLine)
        {
            char [] sep = { '{', '}' };
            string [] segment = bmarkLine.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segment.Length == 0) return -1;
            return int.Parse(segment[0]);
        }

        /// <summary>
        /// Gives the comm window focus once the main form is first shown.
        /// </summary>
        private void CatalinaDebuggerForm_Shown(object sender, EventArgs e)
        {
            PropComm.Focus();
        }

        /// <summary>
        /// First-pass handler: takes the text between the first pair of double quotes as the
        /// current path, for example SOURCE "src/a.c" ... gives "src/a.c". It only sets the name
        /// that AddToWatchList tags globals with.
        /// </summary>
        private void UpdateCurrentSource(string s)
        {
            string rest = s;

			int p = rest.IndexOf('"');
            if (p > 0) rest = rest.Remove(0, p + 1);
            p = rest.IndexOf('"');

            string source = rest.Remove(p);
            CurrentFilePath = source;
            CurrentFileName = Path.GetFileName(CurrentFilePath);
        }

        /// <summary>
        /// Second-pass SOURCE handler. It starts a new file scope, registers the path and records
        /// the file's code address range.
        /// </summary>
        private void ProcessSourceLine(string s)
        {
            // Clearing here keeps file-static globals and locals from one file out of the next
            // file's scope lists.
            FileVarsList.Clear();
            DictVarsByFunction.Clear();

            string rest = s;

            int p = rest.IndexOf('"');
            if (p > 0) rest = rest.Remove(0, p + 1);
            p = rest.IndexOf('"');

            string source = rest.Remove(p);
            rest = rest.Remove(0, p + 1);
            rest = rest.TrimStart();

            // The text after the quoted path must be a bracketed pair such as
            // "[0x00000500.0x00000a00]", which splits into two hex strings.
            char[] sep = { '[', '.', ']' };
            string[] location = rest.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (location.Length != 2)
            {
                ShowMessage("Unable to parse: " + s);
            }

            // A path seen again keeps its original index, so source indices stay stable.
            if (!SourceFileList.Contains(source))
            {
                SourceFileList.Add(source);
            }

            CurrentFilePath = source;
            CurrentFileName = Path.GetFileName(CurrentFilePath);

            // A scroll slot is added for every SOURCE line, even when the path was already listed.
            SourceHorzScroll.Add(0);
            SourceVertScroll.Add(0);

            // lop off initial "0x"
            location[0] = location[0].Remove(0, 2);
            location[1] = location[1].Remove(0, 2);

            try
            {
                // With the "0x" prefixes removed, "00000500" and "00000a00" give a begin of 0x500
                // and an end of 0xA00.
                int low = Int32.Parse(location[0], System.Globalization.NumberStyles.HexNumber);
                int high = Int32.Parse(location[1], System.Globalization.NumberStyles.HexNumber);
                SourceLocBeginList.Add(low);
                SourceLocEndList.Add(high);
            }

            catch (Exception ex)
            {
                ShowException("In ProcessSourceLine", ex);
            }
        }

        /// <summary>
        /// INCSRC handler: switches the current path just as SOURCE does, but keeps the file-level
        /// and local variable lists and records no address range.
        /// </summary>
        private void ProcessIncSourceLine(string s)
        {
            string rest = s;

            int p = rest.IndexOf('"');
            if (p > 0) rest = rest.Remove(0, p + 1);
            p = rest.IndexOf('"');

            string source = rest.Remove(p);

            if (!SourceFileList.Contains(source))
            {
                SourceFileList.Add(source);
            }

            CurrentFilePath = source;
            CurrentFileName = Path.GetFileName(CurrentFilePath);

            SourceHorzScroll.Add(0);
            SourceVertScroll.Add(0);
        }

        // expected format:   "main r1 @ (FP+4)"
        private string[] ExtractVarInfo(string s)
        {
            // The result has three entries. On a format error it is empty, so the callers'
            // Length == 3 checks fail.
            string[] retVal = new string[3];

            // The name runs up to the first space, and the remainder must contain exactly one '@'.
            // "i int @ r1" gives name "i", type "int", location "r1".
            int space = s.IndexOf(' ');
            if (space < 0)
            {
                ShowMessage("Invalid var info: " + s);
                return new string[0];
            }
            // Remove(space) keeps everything before the first space.
            retVal[0] = s.Remove(space);  // name

            string rest = s.Remove(0,space);  // pitch the name

            // A second '@' in the remainder makes the segment count 3 and rejects the whole entry.
            char[] sep = { '@' };
            string[] segment = rest.Split(sep);
            if (segment.Length != 2)
            {
                ShowMessage("Invalid var info: " + s);
                return new string[0];
            }

            // separate into type and location
            retVal[1] = segment[0].Trim();
            retVal[2] = segment[1].Trim();

            return retVal;
        }

        /// <summary>
        /// Drops the 9-character "GLOBFILE " prefix. The variable stays in FileVarsList until the
        /// next SOURCE line clears it, so it is visible only at LINENUM lines of the same file.
        /// </summary>
        private void ProcessFileVarLine(string s)
        {
            string [] result = ExtractVarInfo(s.Remove(0, 9));

            if (result.Length != 3)
            {
                ShowMessage("Invalid GLOBFILE line: " + s);
                return;
            }

            VarInfo info;
            info.varName = result[0];
            info.varType = result[1];
            info.varLoc = result[2];

            FileVarsList.Add(info);

            // Also offered to the watch window if it has a fixed hub address.
            AddToWatchList(info.varName, info.varType, info.varLoc);
        }

        /// <summary>
        /// Drops the 8-character "GLOBVAR " prefix. It runs in the first pass, so GlobalVarsList is
        /// complete before any LINENUM line is combined with it.
        /// </summary>
        private void ProcessGlobVarLine(string s)
        {
            string[] result = ExtractVarInfo(s.Remove(0, 8));

            if (result.Length != 3)
            {
                ShowMessage("Invalid GLOBVAR line: " + s);
                return;
            }

            VarInfo info;
            info.varName = result[0];
            info.varType = result[1];
            info.varLoc = result[2];

            GlobalVarsList.Add(info);

            AddToWatchList(info.varName, info.varType, info.varLoc);
        }

        // expected format:     GLOBFILE _w @int @ 0x00001048

        private void AddToWatchList(string name, string typeStr, string location)
        {
            try
            {
                 
                // Only fixed hub addresses can be watched; register- and frame-relative locations
                // are skipped.
                if (!location.StartsWith("0x"))
                {
                    return;  // wrong format
                }

                GlobVarFileInfo  g;
  
                // The file name is appended to the displayed name, for example "count (a.c)", so
                // globals with the same name from different files can be told apart.
                string fileMarker = " (" + CurrentFileName + ")";

                string temp = location.Remove(0, 2);
                // Addresses above 0xFFFF are excluded from the watch list.
                UInt32 addr = UInt32.Parse(temp, System.Globalization.NumberStyles.HexNumber);

                // exclude invalid values
                if (addr > 0x0000FFFF)
                {
                    return;
                }

                // Splitting "array[10](char)" on brackets and parentheses gives "array", "10",
                // "char", so segment[1] is the length and segment[2] the element type.
                char[] sep = { '(', ')', '[', ']' };
                string[] segment = typeStr.Split(sep, StringSplitOptions.RemoveEmptyEntries);

                // exclude structs, unions, enums
                if (segment[0] == "struct") return;
                if (segment[0] == "union") return;
                if (segment[0] == "enum") return;
                
                // check for arrays - only display char arrays
                if(segment[0].StartsWith("array"))
                {
                     // Non-char arrays are skipped; a char array is stored with its element count.
                     if(segment[2] != "char") return;

                     g.glbName = name + fileMarker;
                     g.glbType = "char";
                     g.arraySize = int.Parse(segment[1]);
                     g.glbLoc = addr;

                     WatchGlobalsList.Add(g);
                     return;
                }

                // should be left with just basic variable now ...
                g.glbName = name + fileMarker;
                // Whatever type text is left ("int", "float", ...) is passed to the watch window
                // as is.
                g.glbType = segment[0];
               
                g.arraySize = 0;   // signals that it is a variable

                g.glbLoc = addr;

                WatchGlobalsList.Add(g);
            }
            catch (Exception ex)
            {
                // Any parse failure, such as an empty type or a non-numeric array length, skips
                // the variable with a message.
                ShowMessage("Exception in AddToWatchList(): " + ex.Message);
                return;

            }
            return;
        }

        // expected format: LOCVAR _q1 [sum] @int r1 @ 0x00000D00
        //             or:  LOCVAR _z4 [sum] @array[10](char) (FP+12) @ (FP-31)
        //             or:  LOCVAR _pt [sum] @struct location(hub)* SP @ (FP+58)
        //             or:  LOCVAR _x3 [sum] @volatile int SP @ (FP-23)

        private void ProcessLocVarLine(string s)
        {
            // The 7-character "LOCVAR " prefix is dropped. The text up to '[' becomes the
            // DictVarsByFunction key, and the text after ']' goes to ExtractVarInfo.
            string rest = s.Remove(0, 7);  // remove "LOCVAR " from start

            int p = rest.IndexOf('[');
            if (p < 0)
            {
                ShowMessage("Invalid LOCVAR line: " + s);
                return;
            }

            // Remove(p) keeps everything before the '['.
            string functionName = rest.Remove(p);

            p = rest.IndexOf(']');
            if (p < 0)
            {
                ShowMessage("Invalid LOCVAR line: " + s);
                return;
            }

            // Everything up to and including ']' is dropped before the variable text is parsed.
            rest = rest.Remove(0, p + 1);  // discard function name 
            string[] result = ExtractVarInfo(rest.TrimStart());

            if (result.Length != 3)
            {
                ShowMessage("Invalid LOCVAR line: " + s);
                return;
            }

            VarInfo info;
            info.varName = result[0];
            info.varType = result[1];
            info.varLoc = result[2];

            // Appends to the function's existing list or starts a new one. Duplicates are kept
            // here and only filtered when a LINENUM line builds its visible list.
            if (DictVarsByFunction.ContainsKey(functionName))
            {
                List<VarInfo> list = DictVarsByFunction[functionName];
                list.Add(info);
                DictVarsByFunction[functionName] = list;
            }
            else
            {
                List<VarInfo> list = new List<VarInfo>();
                list.Add(info);
                DictVarsByFunction[functionName] = list;
            }
        }

        /// <summary>
        /// Widens the named function's address range to include a LINENUM address. Starting from
        /// MaxValue and 0, addresses 0x500, 0x520 and 0x510 leave first = 0x500 and last = 0x520.
        /// </summary>
        private void UpdateFunctionInfoList(string fname, uint location)
        {
            FuncInfo info;

            int n;
            for (n = 0; n < FunctionInfoList.Count; n++)
            {
                info = FunctionInfoList[n];
                if (info.functionName == fname)
                {
                    // A function never passed to this method keeps first > last, so
                    // FunctionNameThatContainsAddress never matches it.
                    if (info.firstLocation > location) info.firstLocation = location;
                    if (info.lastLocation < location) info.lastLocation = location;
                    FunctionInfoList[n] = info;
                    return;
                }
            }

            // The function must already be listed by a FRAMED or NOFRAME line that came earlier in
            // the file.
            ShowMessage("In UpdateFunctionInfoList() - could not find: " + fname);

        }

        // expected format: LINENUM [2:21][main] @0x00000500 var1 | var2 | ... | varn 
        private void ProcessLinenumLine(string s)
        {
            // The 8-character "LINENUM " prefix is dropped. One LINENUM record yields the
            // line-to-address entry, the address-to-line entry and the visible variables at that
            // address.
            string rest = s.Remove(0, 8);  // remove "LINENUM " from start

            // segment[0] is taken as the line number and segment[1] as the function, so "21[main]
            // @0x00000500 ..." gives line "21" and function "main".
            char[] sep = { '[', ',', ']' };
            string[] segment = rest.Split(sep);
            if (segment.Length < 2)
            {
                ShowMessage("Invalid LINENUM: " + s);
                return;
            }

            // Combined with the source index below it forms the dictionary key, for example
            // "2:21".
            string sourceLines = segment[0];

            // find the index of whatever source file we're processing
            int sourceIndex = -1;
            // The file is the one named by the last SOURCE or INCSRC line.
            for (int n = 0; n < SourceFileList.Count; n++)
            {
                if (SourceFileList[n] == CurrentFilePath)
                {
                    sourceIndex = n;
                    break;
                }
            }
            if (sourceIndex < 0)
            {
                ShowMessage("In ProcessLineNum() - couldn't find: " + CurrentFilePath);
                // If the path is not found, the last listed file is used after the message.
                sourceIndex = SourceFileList.Count - 1;
            }

            // find the real dictionary key buried in the LINENUM
            string srcLines = sourceIndex.ToString() + ":" + sourceLines; 

            // Used to group addresses under FuncInfo ranges and to attach the function's locals.
            string functionName = segment[1];

            // The address and variable list follow the first '@'.
            int p = rest.IndexOf('@');
            if (p < 0)
            {
                ShowMessage("Invalid LINENUM: " + s);
                return;
            }

            rest = rest.Remove(0, p + 1);

            char[] sep2 = { ' ' };
            segment = rest.Split(sep2, StringSplitOptions.RemoveEmptyEntries);
            if (segment.Length < 1)
            {
                ShowMessage("Invalid LINENUM: " + s);
                return;
            }

            // The first LINENUM of main in file order sets AddressOfMain, which is where debugging
            // starts.
            if (functionName == "main" && AddressOfMain == 0)
            {
                string addrMain = segment[0].Trim();
                addrMain = addrMain.Remove(0, 2);   // remove 0x 
                AddressOfMain = uint.Parse(addrMain, System.Globalization.NumberStyles.HexNumber);
            }

            // get address at start of the line
            rest = rest.Trim();

            // After the address token, the rest of the line is the '|'-separated list of variables
            // that become visible at this line.
            p = rest.IndexOf(' ');
            if (p >= 0)
            {
                rest = rest.Remove(0, p + 1);
            }
            else
            {
                // With no space after the address, no new variables are declared on this line.
                rest = ""; // line may not have any visible variables
            }

            // The address token, for example "0x00000500", parsed as hex without its prefix.
            UInt32 newLoc = UInt32.Parse(segment[0].Remove(0, 2), System.Globalization.NumberStyles.HexNumber);

            // Extends the function's address range so the caller lookup and the trace can find it
            // later.
            UpdateFunctionInfoList(functionName, newLoc);

            // each line number may have mutiple addresses because a given
            // source line may have more than one machine code sequence
            try
            {
                // Each new address is appended only once, so the first address seen for a line
                // stays at index 0, which is where its breakpoint goes.
                if (DictLineNumToBrkpts.ContainsKey(srcLines))
                {
                    List<UInt32> locs = DictLineNumToBrkpts[srcLines];
                    if (!locs.Contains(newLoc))
                    {
                        locs.Add(newLoc);
                        DictLineNumToBrkpts[srcLines] = locs;
                    }
                }
                else
                {
                    List<UInt32> locs = new List<UInt32>();
                    locs.Add(newLoc);
                    DictLineNumToBrkpts[srcLines] = locs;
                }
            }
            catch (Exception ex)
            {
                ShowException("At DictLineNumToBrkpts: ", ex);
            } 

            // Visible variables are assembled innermost first: this line's new variables, then the
            // function's locals, then the file's globals, then the program globals.
            List<VarInfo> redundantVarList = new List<VarInfo>();
            List<VarInfo> functionLocals = new List<VarInfo>();

            // list of local variables is preceded by function name
            try
            {
                // A function with no LOCVAR lines contributes nothing.
                if (DictVarsByFunction.ContainsKey(functionName))
                {
                    functionLocals = DictVarsByFunction[functionName];
                }
                else
                {
                    // some functions don't have locals
                }

            }
            catch (Exception ex)
            {
                ShowException("While searching for functionLocals: ", ex);
            } 

            // make sure rest is not empty ...
            if (rest != "")
            {
                // ExtractNewVisibleVars skips malformed entries after showing a message for each
                // one.
                redundantVarList = ExtractNewVisibleVars(rest);
            }

            // The order of these AddRange calls matters: EliminateObscuredVariables keeps the
            // first variable of each name, so inner scopes hide outer ones.
            redundantVarList.AddRange(functionLocals);
            redundantVarList.AddRange(FileVarsList);
            redundantVarList.AddRange(GlobalVarsList);

            // For example, a local "i" listed before a global "i" means only the local is shown at
            // this address.
            List<VarInfo> visList = EliminateObscuredVariables(redundantVarList);
            
            try
            {
                // Overwrites any earlier entry, so when two lines share an address the later
                // line's variables win.
                DictPCvalueToVisVars[newLoc] = visList;
            }
            catch (Exception ex)
            {
                ShowException("At DictPCvalueToVisVars: ", ex);
            } 

            try
            {
                LineInfo hold;
                hold.srcLine = srcLines;
                hold.funcName = functionName;
                // Likewise overwritten. GetBreakLineNum relies on this to report which line
                // actually owns an address.
                DictSrcLineAtBrkpt[newLoc] = hold;
            }
            catch (Exception ex)
            {
                ShowException("At DictSrcLineAtBrkpt: ", ex);
            } 
            
            return;
        }

        /// <summary>
        /// Keeps the first entry for each name and drops later ones in list order; a list of n
        /// entries costs up to n²/2 name comparisons.
        /// </summary>
        private List<VarInfo> EliminateObscuredVariables(List<VarInfo> redundantVarList)
        {
            List<VarInfo> trimmedList = new List<VarInfo>();
            bool varAlreadyPresent = false;

            try
            {
                foreach (VarInfo rawInfo in redundantVarList)
                {
                    varAlreadyPresent = false;
                    // Compares names only, so a variable hides another of the same name even if
                    // type and location differ.
                    for (int k = 0; k < trimmedList.Count; k++)
                    {
                        if (rawInfo.varName == trimmedList[k].varName)
                        {
                            varAlreadyPresent = true;
                            break;
                        }
                    }

                    if (!varAlreadyPresent)
                    {
                        trimmedList.Add(rawInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException("In EliminateObscuredVariables: ", ex);
            } 

            return trimmedList;
        }

        /// <summary>
        /// Parses "a int @ r1 | b int @ (FP+4)" into one VarInfo per '|' segment. Entries that
        /// ExtractVarInfo rejects are left out.
        /// </summary>
        private List<VarInfo> ExtractNewVisibleVars(string s)
        {
            List<VarInfo> newVarList = new List<VarInfo>();

            // VarInfo is a struct, so each Add stores a copy and reusing this one variable is
            // harmless.
            VarInfo info = new VarInfo();

            try
            {
                char[] sep = { '|' };
                string [] segment = s.Split(sep, StringSplitOptions.RemoveEmptyEntries);

                foreach (string var in segment)
                {
                    string[] newVar = ExtractVarInfo(var.Trim());
                    if (newVar.Length != 3) continue;
                    info.varName = newVar[0];
                    info.varType = newVar[1];
                    info.varLoc = newVar[2];

                    newVarList.Add(info);
                }
            }

            catch (Exception ex)
            {
                ShowException("In ExtractNewVisibleVars: ", ex);
            } 

            return newVarList;
        }

        /// <summary>
        /// Reads the second space-separated token of a RELOC line as the relocation offset, or "0"
        /// if there is none. It stores it in PropComm and in RelocationConstant.
        /// </summary>
        private void ProcessRelocLine(string line)
        {
            string addrStr = "0";

            char[] sep = { ' ' };
            string[] segment = line.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segment.Length < 2)
            {
                ShowMessage("Unable to parse: " + line);
            }
            else
            {
                addrStr = segment[1];
            }

            // PropComm receives the text form, while the static RelocationConstant holds the
            // converted number used by the address arithmetic here.
            PropComm.SetAddressRelocationOffset(addrStr);

            // and save it to be used in relocation calculations
            RelocationConstant = PropComm.HexConvert(addrStr);
        }

        /// <summary>
        /// Registers a function that uses a stack frame. Later LINENUM lines widen its address
        /// range.
        /// </summary>
        private void ProcessFramedLine(string line)
        {
            char[] sep = { ' ' };
            string[] segment = line.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segment.Length < 2)
            {
                ShowMessage("Unable to parse: " + line);
                return;
            }

            FuncInfo info;
            info.functionName = segment[1];
            info.hasFrame = true;

            // set to extreme opposites ... then adjust during source line processing
            info.firstLocation = UInt32.MaxValue;
            // These opposite extremes make the first address given to UpdateFunctionInfoList set
            // both ends.
            info.lastLocation = 0;
            
            FunctionInfoList.Add(info);

            return;
        }

        /// <summary>
        /// Same as ProcessFramedLine but marks the function frameless. Such functions cannot be
        /// found by the frame walk, so step-out arms all of their lines.
        /// </summary>
        private void ProcessNoframeLine(string line)
        {
            char[] sep = { ' ' };
            string[] segment = line.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segment.Length < 2)
            {
                ShowMessage("Unable to parse: " + line);
                return;
            }

            FuncInfo info;
            info.functionName = segment[1];
            info.hasFrame = false;

            // set to extreme opposites ... then trim down during source line processing
            info.firstLocation = UInt32.MaxValue;
            info.lastLocation = 0;
            
            FunctionInfoList.Add(info);
            return;
        }
        
        /// <summary>
        /// Parses the .dbg text already loaded into the editor in two passes, reads the original
        /// instructions behind every breakpoint, arms every line of main and shows the initial stop
        /// at main's first line.
        /// </summary>
        private void ProcessDbgFile()
        {
            
            // The last session's breakpoints come out of the hub first, so that the original
            // instructions read below are not breakpoint instructions.
            RemoveAllBreakpointsFromAllFiles();
            // clear dictionaries
            SourceFileList.Clear();
            // All tables from a previous session are emptied so that indices and addresses from
            // two files never mix.
            SourceLocBeginList.Clear();
            SourceLocEndList.Clear();
            SourceHorzScroll.Clear();
            SourceVertScroll.Clear();
			WatchGlobalsList.Clear();
            FPinvalidList.Clear();
            FunctionInfoList.Clear();
            DictLineNumToBrkpts.Clear();
            DictPCvalueToVisVars.Clear();
            DictSrcLineAtBrkpt.Clear();
            DictVarsByFunction.Clear();
            // The don't-show list is reset too, so every variable is listed again after a reload.
            DictNoShowVars.Clear();
            GlobalVarsList.Clear();

            // ready to process new file
            // clear output from any last process run:
            BreakpointsList.Clear();
            // Zero lets the first LINENUM for main set it again.
            AddressOfMain = 0;

            // Lets pending paint messages run so the window is drawn before the long parse begins.
            Application.DoEvents();
            Application.UseWaitCursor = true;
            
            // pop up a notice on screen
            PopupInfoDisplay("  BlackCat is processing .dbg file and building dictionaries...");

            string line;
            char[] sep;
            string rest;

            try
            {
                //
                // first pass finds the source files and the global variables ...
                //  
                foreach (var s in editor.Lines)
                {
                    // The editor holds the .dbg file at this point, so its lines are the records
                    // being parsed.
                    line = (string)s;

                    // The line ending is stripped before parsing, but prefixes are tested on the
                    // unstripped line.
                    sep = new char[] { '\r', '\n' };
                    rest = line.TrimEnd(sep);

                    try
                    {
                        // Only the current file name and the program globals are needed in this
                        // pass; the name tags each global for the watch list.
                        if (line.StartsWith("SOURCE")) UpdateCurrentSource(rest);
                        if (line.StartsWith("INCSRC")) UpdateCurrentSource(rest);
                        if (line.StartsWith("GLOBVAR")) ProcessGlobVarLine(rest);
                    }

                    catch (Exception ex)
                    {
                        ShowException("In ProcessDbgFile: {" + line + "}", ex);
                    }
                }

                //
                // second pass stocks the dictionaries
                //
                foreach (var s in editor.Lines)
                {
                    // Record handlers run in file order, so a SOURCE line must come before its
                    // file's GLOBFILE, LOCVAR and LINENUM lines, and FRAMED or NOFRAME before a
                    // function's LINENUM lines.
                    line = (string)s;

                    sep = new char[] { '\r', '\n' };
                    rest = line.TrimEnd(sep);

                    try
                    {
                        // Each test is independent, so a line matching more than one prefix is
                        // passed to each of those handlers.
                        if (line.StartsWith("FRAMED")) ProcessFramedLine(rest);
                        if (line.StartsWith("NOFRAME")) ProcessNoframeLine(rest);
                        if (line.StartsWith("SOURCE")) ProcessSourceLine(rest);
                        if (line.StartsWith("INCSRC")) ProcessIncSourceLine(rest);
                        if (line.StartsWith("GLOBFILE")) ProcessFileVarLine(rest);
                        if (line.StartsWith("LOCVAR")) ProcessLocVarLine(rest);
                        // A failure in one line shows a message and processing continues with the
                        // next line.
                        if (line.StartsWith("LINENUM")) ProcessLinenumLine(rest);
                        if (line.StartsWith("RELOC")) ProcessRelocLine(rest);

                        // An error line stops processing before the breakpoints are built and
                        // leaves NotStartedYet true, so step and run have no data.
                        if (line.StartsWith("====="))
                        {
                            Application.UseWaitCursor = false;
                            InfoDisplay.Hide();
                            MessageBox.Show("The .dbg file contains an error output line.\r\n\r\n", "Debug file error",
                                              MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }

                    catch (Exception ex)
                    {
                        ShowException("In ProcessDbgFile: {" + line + "}", ex);
                    }
                }

                // Combo box items are added in SourceFileList order, so a combo index equals a
                // source index; ProcessBreak depends on this.
                foreach (string sf in SourceFileList)
                {
                    cbxSourceFiles.Items.Add(sf);
                    // A change to any listed source file raises ForceShutdown.
                    PutWatchOnFile(sf);
                }
            }
            
            catch (Exception ex)
            {
                ShowException("In ProcessDbgFile outer loop: ", ex);
            }
                               
            // The flag is reset so the reads of original instructions in BuildBreakpointInfoList
            // are attempted even if an earlier session lost the link.
            CommLinkDown = false;
            BuildBreakpointInfoList();
               
            Application.UseWaitCursor = false;

            // comm link may have failed during the above steps ...
            if (CommLinkDown) { InfoDisplay.Hide(); return; }

            // initialize some values then process the initial break location
            FPvalid = true;
            // The session starts as if stopped at main's first line, which is why
            // RunFromCurrentPosition must find AddressOfMain in BreakpointInfoArray.
            CurrentlyStoppedAtAddress = AddressOfMain;
            CurrentlyStoppedAtFunction = "main";
            // Arms every line of main, so the first step stops at main's next line.
            SetVirtualBreakpointsInCurrentFunction();

            if (CommLinkDown) { InfoDisplay.Hide(); return; }

            labelRunStoppedAt.Text = "Stopped at:";
            labelRunStoppedAt.ForeColor = Color.Black;
            tbxStoppedAt.BackColor = Color.White;
            tbxStoppedAt.Text = "0x" + CurrentlyStoppedAtAddress.ToString("x");

            PlaceStoppedAtMarker();
            InfoDisplay.Hide();

            // The watch list can only be offered once WatchGlobalsList has been filled above.
            Watcher.FillSelectionList();

            // From here on, FormClosing and the shutdown handler treat the session as live.
            NotStartedYet = false;  // signals ok to file save callbacks
            Running = false;
            // Opens the source at main's first line and lists the visible variables.
            ProcessBreak();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form before the editors. Each
        /// step or run key acts only while its button is enabled, so it is ignored while the target
        /// runs.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                ShowHelp();
            }
            else if (e.KeyCode == Keys.F10)
            {
                // e.Handled stops the editors from also acting on the key.
                if( toolBtnSingleStep.Enabled ) DoSingleStep();
                e.Handled = true;
            } 
            else if (e.KeyCode == Keys.F11)
            {
                if (toolBtnStepInto.Enabled) DoStepInto();
                e.Handled = true;
            } 
            else if (e.KeyCode == Keys.F12)
            {
                if (toolBtnStepOut.Enabled) DoStepOut();
                e.Handled = true;
            } 
            else if (e.KeyCode == Keys.F5)
            {
                if (toolBtnRun.Enabled) DoRun();
                e.Handled = true;
            } 
            else if (e.KeyCode == Keys.F2)
            {
                // increase zoom
                editor.ZoomLevel += 1;
                // The other two editors follow the main editor's zoom.
                outputEditor.ZoomLevel = bookmarkEditor.ZoomLevel = editor.ZoomLevel;
            }
            else if (e.KeyCode == Keys.F3)
            {
                // decrease zoom
                editor.ZoomLevel -= 1;
                outputEditor.ZoomLevel = bookmarkEditor.ZoomLevel = editor.ZoomLevel;
            }
        }
        /// <summary>
        /// Shows the progress notice 20 px right of and 100 px below the main window's corner.
        /// Callers hide it when their work is done.
        /// </summary>
        private void PopupInfoDisplay(string infoToShow)
        {
            Point infoLoc = Location;
            infoLoc.X += 20;
            infoLoc.Y += 100;

            InfoDisplay.Location = infoLoc;

            InfoDisplay.SetInfoLabel(infoToShow);
            InfoDisplay.Show();
        }
        /// <summary>
        /// Turns every "srcIndex:line" key into one BrkptInfo, with the real line, first address,
        /// function and the instruction now stored there. It then marks framing and records each
        /// function's first breakpoint address in FPinvalidList.
        /// </summary>
        private void BuildBreakpointInfoList()
        {
            foreach (var entry in DictLineNumToBrkpts)
            {
                char[] sep = { ':' };
                string[] hold = entry.Key.Split(sep);
                int sourceIndex = int.Parse(hold[0]);
                int sourceLine = int.Parse(hold[1]);

                UInt32 actualBreakAddr;
                string funcName;
                int actualBreakLine = GetBreakLineNum(sourceIndex, sourceLine, out actualBreakAddr, out funcName, false);

                BrkptInfo b = new BrkptInfo();
                b.srcIndex = sourceIndex;
                b.lineNum = actualBreakLine;
                b.brkAddr = actualBreakAddr;
                b.funcName = funcName; 

                // Breakpoints were removed at the start of ProcessDbgFile, so the word read here
                // is the program's own instruction.
                ReadHubListingLocation(actualBreakAddr, true, out b.originalInstruction);  // code=true, read hub opcode
                if (CommLinkDown)
                {
                    MessageBox.Show("Communication link to propeller failed.\r\n\r\nDebugger initialization could not be completed.\r\n", "Propeller Communication Failure",
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // On link failure the method returns before the copy below, so
                    // BreakpointInfoArray keeps its previous contents.
                    return;
                }

                b.inPlace = false;
                b.visible = false;

                // Keys that map to the same real line and file produce only one entry.
                Boolean alreadyHaveThis = false;
                for (int k = 0; k < BreakpointsList.Count; k++)
                {
                    if (BreakpointsList[k].lineNum == actualBreakLine && BreakpointsList[k].srcIndex == sourceIndex)
                    {
                        alreadyHaveThis = true;
                        break;
                    }
                }
                if (!alreadyHaveThis)
                {
                    BreakpointsList.Add(b);
                }
            }

            // From here on all state changes go into the array copy; BreakpointsList is not
            // updated again.
            BreakpointInfoArray = BreakpointsList.ToArray();

            string curFnName = "";

            // The scan treats consecutive entries with the same function name as one function, so
            // the first of each run is that function's entry.
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                BreakpointInfoArray[k].framed = HasFrame(BreakpointInfoArray[k].funcName); 

                // Later lines of the same function are skipped; only the first entry's address is
                // recorded.
                if (BreakpointInfoArray[k].funcName == curFnName)
                {
                    continue;
                }
                curFnName = BreakpointInfoArray[k].funcName;

                // at this point, we're looking at the first line of the next function
                if (BreakpointInfoArray[k].framed)
                {
                    // Both branches record the first address, framed or not, so FPvalid is false
                    // at every function's first line.
                    FPinvalidList.Add(BreakpointInfoArray[k].brkAddr);
                }
                else  // not framed
                {
                    FPinvalidList.Add(BreakpointInfoArray[k].brkAddr);
                }
            }
        }
        /// <summary>
        /// Looks up the FRAMED or NOFRAME flag. An unknown function shows a warning and counts as
        /// frameless.
        /// </summary>
        private Boolean HasFrame(string funcName)
        {
            foreach (FuncInfo info in FunctionInfoList)
            {
                if (info.functionName == funcName)
                    return info.hasFrame;
            }

            MessageBox.Show( "In HasFrame(): could not find " + funcName, "Error in program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void ClearCommStats()
        {
            CommErrorsNAK = 0;
            CommErrorsTimeout = 0;
            CommErrorsChecksum = 0;
            CommErrorsOther = 0;
        }

        /// <summary>
        /// Reads one word at a listing address through PropComm. Callers pass codeFlag true for
        /// instructions and false for data. Returns true only on a good packet; if the link is
        /// already down it returns false with locValue 0.
        /// </summary>
        public static Boolean ReadHubListingLocation(UInt32 addr, Boolean codeFlag, out UInt32 locValue)
        {
            locValue = 0x0;
            if (CommLinkDown) return false;

            PropellerComm.CommState status;
            // Each transfer is tried at most three times. Every failure is counted by kind. After
            // the third failure the link is marked down and closed; later hub listing reads
            // and writes then return early, with no message.
            for (int k = 0; k < 3; k++)
            {
                locValue = PropComm.ReadContentsOfListingAddress(addr, codeFlag, out status);

                switch (status)
                {
                    case PropellerComm.CommState.GoodPacket:
                        return true;

                    case PropellerComm.CommState.NAKed:
                        CommErrorsNAK++;
                        break;

                    case PropellerComm.CommState.ChecksumError:
                        CommErrorsChecksum++;
                        break;

                    case PropellerComm.CommState.TimedOut:
                        CommErrorsTimeout++;
                        break;

                    default:
                        CommErrorsOther++;
                        break;
                }
            }

            CommLinkDown = true;
            PropComm.CloseCommLinkToProp();
            
            MessageBox.Show("The communications link is down !!", "Urgent message from Management",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Absolute-address write with the same three-try policy; an ACK or a good packet counts as
        /// success. Unlike WriteHubListingLocation, it does not check CommLinkDown before trying.
        /// </summary>
        private Boolean WriteHubAbsoluteLocation(UInt32 addr, UInt32 data, Boolean codeFlag)
        {
            PropellerComm.CommState status;
           
            for (int k = 0; k < 3; k++)
            {
                PropComm.WriteDataToHubAtAbsoluteAddress(data, addr, codeFlag, out status);
            
                switch (status)
                {
                    // A write is confirmed either by an ACK or by a data packet.
                    case PropellerComm.CommState.ACKed:
                        return true;

                    case PropellerComm.CommState.GoodPacket:
                        return true;

                    case PropellerComm.CommState.NAKed:
                        CommErrorsNAK++;
                        break;

                    case PropellerComm.CommState.ChecksumError:
                        CommErrorsChecksum++;
                        break;

                    case PropellerComm.CommState.TimedOut:
                        CommErrorsTimeout++;
                        break;

                    default:
                        CommErrorsOther++;
                        break;
                }

            }

            CommLinkDown = true;
            PropComm.CloseCommLinkToProp();
            
            MessageBox.Show("The communications link is down !!", "Urgent message from Management",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return false;
        }

        /// <summary>
        /// Reads a kernel register, retrying three times. After three failures it marks the link
        /// down and returns the last attempt's value, so callers cannot tell a failed read from a
        /// real value.
        /// </summary>
        public static UInt32 ReadKernelLocation(UInt32 addr)
        {
            PropellerComm.CommState status;
            UInt32 result = 0;

            for (int k = 0; k < 3; k++)
            {
                result = PropComm.ReadKernelLocation(addr, out status);

                switch (status)
                {
                    case PropellerComm.CommState.GoodPacket:
                        return result;

                    case PropellerComm.CommState.NAKed:
                        CommErrorsNAK++;
                        break;

                    case PropellerComm.CommState.ChecksumError:
                        CommErrorsChecksum++;
                        break;

                    case PropellerComm.CommState.TimedOut:
                        CommErrorsTimeout++;
                        break;

                    default:
                        CommErrorsOther++;
                        break;
                }
            }

            CommLinkDown = true;
            PropComm.CloseCommLinkToProp();

            MessageBox.Show("The communications link is down !!", "Urgent message from Management",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Reached only after three failures; result still holds whatever the last attempt
            // returned.
            return result;
        }
        /// <summary>
        /// Writes a kernel register with the same three-try policy; it has no return value, so
        /// failure shows only through CommLinkDown.
        /// </summary>
        public static void WriteKernelLocation(UInt32 data, UInt32 addr)
        {
            PropellerComm.CommState status;

            for (int k = 0; k < 3; k++)
            {
                // Both values go as lowercase hex text; the address gets a leading "0", so
                // register 45 is sent as "02d".
                PropComm.WriteDataToKernel(data.ToString("x"), "0" + addr.ToString("x"), out status);

                switch (status)
                {
                    case PropellerComm.CommState.GoodPacket:
                        return;

                    case PropellerComm.CommState.ACKed:
                        return;

                    case PropellerComm.CommState.NAKed:
                        CommErrorsNAK++;
                        break;

                    case PropellerComm.CommState.ChecksumError:
                        CommErrorsChecksum++;
                        break;

                    case PropellerComm.CommState.TimedOut:
                        CommErrorsTimeout++;
                        break;

                    default:
                        CommErrorsOther++;
                        break;
                }
            }

            CommLinkDown = true;
            PropComm.CloseCommLinkToProp();
            MessageBox.Show("The communications link is down !!", "Urgent message from Management",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);

      }

        /// <summary>
        /// Sends the instruction the target is to run in place of the breakpoint it is stopped on;
        /// the result is true on an ACK or a good packet.
        /// </summary>
        private Boolean SendReplacementInstruction(UInt32 instruction)
        {
            PropellerComm.CommState status;

            for (int k = 0; k < 3; k++)
            {
                PropComm.SendBreakPointReplacementInstruction(instruction, out status);

                switch (status)
                {
                    case PropellerComm.CommState.ACKed:
                        return true;

                    case PropellerComm.CommState.GoodPacket:
                        return true;

                    case PropellerComm.CommState.NAKed:
                        CommErrorsNAK++;
                        break;

                    case PropellerComm.CommState.ChecksumError:
                        CommErrorsChecksum++;
                        break;

                    case PropellerComm.CommState.TimedOut:
                        CommErrorsTimeout++;
                        break;

                    default:
                        CommErrorsOther++;
                        break;
                }
            }

            CommLinkDown = true;
            PropComm.CloseCommLinkToProp();
            MessageBox.Show("The communications link is down !!", "Urgent message from Management",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return false;
        }

        /// <summary>
        /// Writes one word at a listing address and returns false at once if the link is already
        /// down. Arming and disarming breakpoints, and variable writes, all end up here.
        /// </summary>
        public static Boolean WriteHubListingLocation(UInt32 data, UInt32 addr, Boolean codeFlag)
        {
            if (CommLinkDown == true)
            {
                return false;
            }

            PropellerComm.CommState status;

            for (int k = 0; k < 3; k++)
            {
                PropComm.WriteDataToHubAtListingAddress(data, addr, codeFlag, out status);

                switch (status)
                {
                    case PropellerComm.CommState.ACKed:
                        return true;

                    case PropellerComm.CommState.GoodPacket:
                        return true;

                    case PropellerComm.CommState.NAKed:
                        CommErrorsNAK++;
                        break;

                    case PropellerComm.CommState.ChecksumError:
                        CommErrorsChecksum++;
                        break;

                    case PropellerComm.CommState.TimedOut:
                        CommErrorsTimeout++;
                        break;

                    default:
                        CommErrorsOther++;
                        break;
                }
            }

            CommLinkDown = true;
            PropComm.CloseCommLinkToProp();
            MessageBox.Show("The communications link is down !!", "Urgent message from Management",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
        /// <summary>
        /// Creates a watcher for a single file; its events lead to ForceShutdown, because a changed
        /// source or listing no longer matches the loaded program.
        /// </summary>
        private void PutWatchOnFile(string file)
        {
            FileSystemWatcher fw = new FileSystemWatcher();
            fwInstances.Add(fw);

            fw.BeginInit();

            // The watcher covers the file's folder filtered to its name; with
            // IncludeSubdirectories, files of the same name in subfolders also raise events.
            fw.Path = Path.GetDirectoryName(file);
            fw.Filter = Path.GetFileName(file);
            fw.IncludeSubdirectories = true;
            fw.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;

            fw.Changed += new FileSystemEventHandler(fileSystemWatcher_Changed);
            fw.Deleted += new FileSystemEventHandler(fileSystemWatcher_Deleted);
            fw.Created += new FileSystemEventHandler(fileSystemWatcher_Created);
            fw.Renamed += new RenamedEventHandler(fileSystemWatcher_Renamed);

            // SynchronizingObject makes the watcher raise its events on the form's UI thread, so
            // the handlers can touch controls directly.
            fw.SynchronizingObject = this;
            fw.EnableRaisingEvents = true;

            fw.EndInit();
        }

		/// <summary>
		/// Opens a .dbg file from the dialog or the -D path, after checking that the link is open
		/// and the target is stopped at a breakpoint. It then records the code offset, resets comm
		/// statistics and old file watchers, and processes the file.
		/// </summary>
		private void OpenDbgFile()
        {
            // Stays true until ProcessDbgFile completes, so closing the form during the load does
            // not try to end a session.
            NotStartedYet = true;

            if (!PropComm.PortToPropellerIsOpen())
            {
                MessageBox.Show("The comm link to the Propeller is not open.\r\n\r\n", "Message from Management",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            PropellerComm.CommState status;
            // A target not at a breakpoint is treated as running and cannot be loaded.
            Running = !PropComm.AtBreakpoint(out status);
            if (Running)
            {
                MessageBox.Show("The Propeller is running !!!\r\n\r\nThe debugger cannot control a running program.", "Major oops...",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // first thing to do is discover the offset of the code in memory
            CodeOffset = ReadKernelLocation(KernelCS);

            // and clear the communication statistics
            ClearCommStats();

            // The combo list and old watchers are dropped before the new file's sources are added
            // back in ProcessDbgFile.
            fileToolStripMenuItem.HideDropDown();
            cbxSourceFiles.Items.Clear();
            foreach (FileSystemWatcher fw in fwInstances)
            {
                fw.Dispose();
            }
            // With no -D path, the user picks a file, starting in the folder used last.
            if (!DbgPathSpecified)
            {
                openFileDialog.Filter = "dbg files|*.dbg";
                openFileDialog.FileName = "";
                openFileDialog.InitialDirectory = Catalina_Debug_Host.Properties.Settings.Default.lastDbgDirectory;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The .dbg file is loaded into the main editor first; ProcessDbgFile parses it
                    // from there.
                    if (!OpenFileInEditor(openFileDialog.FileName)) return;
                    FileInUse = openFileDialog.FileName;
                    PutWatchOnFile(FileInUse);
                    Catalina_Debug_Host.Properties.Settings.Default.lastDbgDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                    Catalina_Debug_Host.Properties.Settings.Default.Save();
                    // Runs only after the file is shown, watched and its folder saved as the new
                    // default.
                    ProcessDbgFile();
                }
            }
            else
            {
                if (!OpenFileInEditor(CmdLineDbgPath))
                {
                    // Clearing the flag makes the next open use the dialog instead of the bad
                    // path.
                    DbgPathSpecified = false;
                    MessageBox.Show("Invalid path to .dbg file\r\n\r\nCmd line: " + CmdLineStr, "Major oops...",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;

                }
                else
                {
                    FileInUse = CmdLineDbgPath;
                    PutWatchOnFile(FileInUse);
                    ProcessDbgFile();
                }
            }
		}

        private void ParseSrcLine(string s, out int srcIndex, out int lineNum)
        {
            srcIndex = lineNum = 0;

            try
            {
                char [] sep = { ':' };
                string[] segment = s.Trim().Split(sep);

                srcIndex = int.Parse(segment[0]);
                lineNum = int.Parse(segment[1]);
            }
            catch (Exception ex)
            {
                ShowException("Input to ParseSrcLine was |" + s + "| ", ex);
            }
        }

        /// <summary>
        /// Arms the non-user breakpoints of the file shown in the editor. Entries already in place
        /// are written again, and user breakpoints are skipped.
        /// </summary>
        private void SetVirtualBreakpointsInCurrentSource() // <- this usage was when 'step out' was pressed
        {
            AllVirtualBreakPointsRemoved = false;
            if (CommLinkDown) return;
            if (BreakpointInfoArray.Length == 0) return;

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].srcIndex != SourceFileIndex)
                {
                    continue;
                }

                // Visible entries are the user's and are never rewritten here.
                if (BreakpointInfoArray[k].visible)
                {
                    continue;
                }

                BreakpointInfoArray[k].inPlace = true;
                SetBreakpointAt(BreakpointInfoArray[k].brkAddr);

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Arms every line of CurrentlyStoppedAtFunction that is not already armed, so execution
        /// stops at the next line reached in that function.
        /// </summary>
        private void SetVirtualBreakpointsInCurrentFunction()  // 'stepInto()
        {
            AllVirtualBreakPointsRemoved = false;
            if (CommLinkDown) return;
            if (BreakpointInfoArray.Length == 0) return;

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].funcName != CurrentlyStoppedAtFunction)
                {
                    continue;
                }

                // Skipping armed entries avoids a hub write, and any user breakpoint in the
                // function is left as it is.
                if (BreakpointInfoArray[k].inPlace)
                {
                    continue;
                }

                BreakpointInfoArray[k].inPlace = true;
                SetBreakpointAt(BreakpointInfoArray[k].brkAddr);

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Arms only the first entry of each function (the first of each run in
        /// BreakpointInfoArray), so execution stops as soon as any function is entered.
        /// </summary>
        private void SetVirtualBreakpointsAtStartOfEachFunction()  // 'stepInto()
        {
            if (CommLinkDown) return;
            AllVirtualBreakPointsRemoved = false;
            if (BreakpointInfoArray.Length == 0) return;

            string curFN = "";
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                // Entries after the first of each function are ignored.
                if (BreakpointInfoArray[k].funcName == curFN)
                {
                    continue; // not first line of new function
                }

                curFN = BreakpointInfoArray[k].funcName;

                if (BreakpointInfoArray[k].visible)
                {
                    continue;
                }

                BreakpointInfoArray[k].inPlace = true;
                SetBreakpointAt(BreakpointInfoArray[k].brkAddr);

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Undoes SetVirtualBreakpointsAtStartOfEachFunction: disarms each function's first entry
        /// unless it is a user breakpoint.
        /// </summary>
        private void RemoveVirtualBreakpointsAtStartOfEachFunction()  // 'stepInto()
        {
            if (CommLinkDown) return;
            if (BreakpointInfoArray.Length == 0) return;

            string curFN = "";
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].funcName == curFN)
                {
                    continue; // not first line of new function
                }

                curFN = BreakpointInfoArray[k].funcName;

                if (!BreakpointInfoArray[k].inPlace)
                {
                    continue;
                }

                // A user breakpoint on a function's first line stays armed.
                if (!BreakpointInfoArray[k].visible)
                {
                    BreakpointInfoArray[k].inPlace = false;
                    RemoveBreakpointAt(BreakpointInfoArray[k].brkAddr, BreakpointInfoArray[k].originalInstruction);
                }

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Disarms the current function's virtual breakpoints except its first entry, so that entry
        /// still fires if the function is called again.
        /// </summary>
        private void RemoveVirtualBreakpointsInCurrentFunction()
        {
            if (BreakpointInfoArray.Length == 0) return;
            if (CommLinkDown) return;

            Boolean firstTime = true;
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                // first line of a function is skipped, so we need to
                // check for position in function ...

                if (BreakpointInfoArray[k].funcName != CurrentlyStoppedAtFunction)
                {
                    continue;
                }
                else if( firstTime)
                {
                    // The first entry of the current function is passed over.
                    firstTime = false;
                    continue;
                }

                if (BreakpointInfoArray[k].visible)
                {
                    continue;
                }

                BreakpointInfoArray[k].inPlace = false;
                RemoveBreakpointAt(BreakpointInfoArray[k].brkAddr, BreakpointInfoArray[k].originalInstruction);

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Disarms every virtual breakpoint across all files and leaves only user breakpoints in
        /// the hub. DoRun calls it before resuming.
        /// </summary>
        private void RemoveAllVirtualBreakpoints()  // *** COMM LINK FIRST CALL IN RUN ROUTINE
        {
            if (CommLinkDown) return;
            // Skips all hub writes when nothing has been armed since the last full removal.
            if (AllVirtualBreakPointsRemoved) return;
            if (BreakpointInfoArray.Length == 0) return;

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].visible)
                {
                    continue;
                }

                BreakpointInfoArray[k].inPlace = false;
                RemoveBreakpointAt(BreakpointInfoArray[k].brkAddr, BreakpointInfoArray[k].originalInstruction);

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
            AllVirtualBreakPointsRemoved = true;
        }

        /// <summary>
        /// Flips the first entry matching file and line between user breakpoint and cleared,
        /// writing the breakpoint or the saved instruction at once.
        /// </summary>
        private void ToggleVisibleBreakOnLine(int srcIndex, int lineNum)
        {
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].srcIndex != srcIndex)
                {
                    continue;
                }

                if (BreakpointInfoArray[k].lineNum != lineNum)
                {
                    continue;
                }

                // Arming a user breakpoint also marks it in place; clearing it also clears
                // inPlace, even if a step had armed it.
                BreakpointInfoArray[k].visible = !BreakpointInfoArray[k].visible;

                if (BreakpointInfoArray[k].visible)
                {
                    BreakpointInfoArray[k].inPlace = true;
                    SetBreakpointAt(BreakpointInfoArray[k].brkAddr);
                }
                else
                {
                    BreakpointInfoArray[k].inPlace = false;
                    RemoveBreakpointAt(BreakpointInfoArray[k].brkAddr, BreakpointInfoArray[k].originalInstruction);
                }

                // Only one entry per file and line exists (BuildBreakpointInfoList deduplicates),
                // so the search stops at the first match.
                return;
            }
        }

        /// <summary>
        /// True only if the line in the current file carries a user breakpoint; armed virtual
        /// breakpoints count as no breakpoint.
        /// </summary>
        private Boolean LineAlreadyHasBreakpoint(int line)
        {
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].srcIndex != SourceFileIndex)
                {
                    continue;
                }

                if (BreakpointInfoArray[k].lineNum != line)
                {
                    continue;
                }

                // The first matching entry decides.
                return BreakpointInfoArray[k].visible;
            }

            return false;
        }

        /// <summary>
        /// Handles gutter clicks: removes an existing user breakpoint, or maps the clicked line to
        /// a line that has code and places one there. While running, placement is allowed only when
        /// PropComm.LMMmemoryModelInUse() is true, and the write is deferred to WaitForBreak.
        /// </summary>
        private void editor_MarkerAreaClick(Editor editor, MarginClickEventArgs e)
        {
            BreakRequestPending = false;

            // Without LMM, a click while running is refused.
            if (Running)
            {
                if (!PropComm.LMMmemoryModelInUse())
                {
                    MessageBox.Show("Breakpoints cannot be placed while program is running.",
                                                    "Message from management...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        
            // e.Line is zero-based, so sourceLine is one more.
            if (!BreakpointsAvailable) return;  // not a .c file - no breakpoints available
            // OK not running ... safe to add or remove breakpoints

            int sourceLine = e.Line + 1;

            // did the user click on a line that already had a breakpoint ??
            if (LineAlreadyHasBreakpoint(sourceLine))  // checks "visible" field in BreakpointInfoArray[]
            {
                // While stopped, the hub is written now; while running, WaitForBreak does the
                // toggle on its next pass.
                if (!Running)
                {
                    ToggleVisibleBreakOnLine(SourceFileIndex, sourceLine);
                }
                else
                {
                    // BreakLine tells WaitForBreak which line to toggle.
                    BreakLine = sourceLine;
                    BreakRequestPending = true;
                }
                RestoreBreakpointMarkers();
                return;
            }
                
            // FIND THE REAL SOURCE LINE NUMBER ... 
            UInt32 breakAddr;
            string funcName;

            // GetBreakLineNum returns 0 when the line has no code, or the line that really owns
            // the code if it differs from the clicked one.
            BreakLine = GetBreakLineNum(SourceFileIndex, sourceLine, out breakAddr, out funcName, true);
            // 0 cannot be a real line, since lines start at 1.
            if (BreakLine == 0)
            {
                outputEditor.AppendText("No code here.\r\n");
                outputEditor.GoToLine(outputEditor.Lines.Count);

                // erase that accidental selection
                editor.GoToLine(e.Line);
            }
            else
            {
                // Asks before placing the breakpoint on the line that actually owns the code.
                if (BreakLine != sourceLine)
                {
                    DialogResult result =
                        MessageBox.Show("Compiler optimizations have resulted in the code expected at this line (" + sourceLine.ToString() + ")\r\nappearing instead at line " + BreakLine.ToString() + ".\r\n\r\nDo you want to place a breakpoint on that line?",
                                         "Information",
                                        MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        if (!Running)
                        {
                            ToggleVisibleBreakOnLine(SourceFileIndex, BreakLine);
                        }
                        else
                        {
                            // BreakLine already holds the mapped line, so the deferred toggle
                            // lands there.
                            BreakRequestPending = true;
                        }
                    }
                }
                else
                {
                    if (!Running)
                    {
                        ToggleVisibleBreakOnLine(SourceFileIndex, BreakLine);
                    }
                    else
                    {
                        BreakRequestPending = true;
                    }
                }
                RestoreBreakpointMarkers();
            }
        }
        /// <summary>
        /// Restores the saved instruction at addr. It does nothing and returns false if the link is
        /// down.
        /// </summary>
        private Boolean RemoveBreakpointAt(UInt32 addr, UInt32 originalInstruction)
        {
            if (CommLinkDown) return false;

            return WriteHubListingLocation(originalInstruction, addr, true);
        }
        /// <summary>
        /// Writes BrkptInstruction at addr. It does nothing and returns false if the link is down.
        /// </summary>
        private Boolean SetBreakpointAt(UInt32 addr)
        {
            if (CommLinkDown) return false;

            return WriteHubListingLocation(BrkptInstruction, addr, true);
        }

        /// <summary>
        /// Redraws gutter markers for the current file from BreakpointInfoArray, then refreshes the
        /// stop position.
        /// </summary>
        private void RestoreBreakpointMarkers()
        {
            ClearGutterMarkers();

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].srcIndex != SourceFileIndex)
                {
                    continue;
                }

                if (!BreakpointInfoArray[k].inPlace)
                {
                    continue;
                }

                if (BreakpointInfoArray[k].visible)
                {
                    // lineNum is one-based and editor marker rows are zero-based.
                    editor.Markers[BreakpointInfoArray[k].lineNum - 1].AddMarker(UBmarker);
                }
                else
                {
                    // Armed virtual breakpoints get a marker only while the "Show Virtual
                    // Breakpoints" option is checked.
                    if (toolStripMenuItemShowVirtualBreakpoints.Checked == true)
                            editor.Markers[BreakpointInfoArray[k].lineNum - 1].AddMarker(VBmarker);
                }
            }

            // Refreshes StoppedAtSrcIndex and StoppedAtLineNum from the current stop address.
            PlaceStoppedAtMarker();
        }

        /// <summary>
        /// Looks up the stop address in DictSrcLineAtBrkpt and stores its file index and line for
        /// HighlightStoppedAtLine; it sets no marker itself.
        /// </summary>
        private void PlaceStoppedAtMarker()
        {
            string lineSpec = "??:??";
            if (DictSrcLineAtBrkpt.ContainsKey(CurrentlyStoppedAtAddress))
            {
                lineSpec = DictSrcLineAtBrkpt[CurrentlyStoppedAtAddress].srcLine;
            }
            else
            {
                MessageBox.Show("In PlaceStoppedAtMarker: DictSrcLineAtBrkpt had no entry for 0x"
                                      + CurrentlyStoppedAtAddress.ToString("x"), "Big Oops",
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // If the address is unknown, the previous stop position is kept.
                return;
            }

            int srcIndex, srcLine;
            ParseSrcLine(lineSpec, out srcIndex, out srcLine);

            StoppedAtSrcIndex = srcIndex;
            StoppedAtLineNum = srcLine;
        }

        /// <summary>
        /// Jumps the source editor to the line number stored in the selected bookmark, for example
        /// "{12} ..." moves to line index 11.
        /// </summary>
        private void goTolineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int line = bookmarkEditor.CaretPosition.Line;
            int target = extractEmbeddedLineNumber(bookmarkEditor.Lines[line]);

            if (target < 1)
            {
                MessageBox.Show("Invalid bookmark selection.",
                                WindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Bookmark numbers are one-based; GoToLine takes a zero-based index.
            editor.GoToLine(target - 1);
            editor.Focus();
        }

        /// <summary>
        /// Empties the bookmark panel and saves the empty list for the current file.
        /// </summary>
        private void clearBookmarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bookmarkEditor.SuspendLayout();
            bookmarkEditor.Clear();
            bookmarkEditor.ResumeLayout();
            bookmarkEditor.SaveToFile(FileInUse + ".bmarks");
        }
        /// <summary>
        /// Writes every saved instruction back and clears both flags on every entry, removing user
        /// and virtual breakpoints in every file.
        /// </summary>
        private void RemoveAllBreakpointsFromAllFiles()
        {
            if (CommLinkDown) return;
            if (BreakpointInfoArray.Length == 0) return;
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                BreakpointInfoArray[k].inPlace = false;
                BreakpointInfoArray[k].visible = false;
                // Unlike the narrower removal routines, this writes every entry back, even ones
                // not marked inPlace.
                WriteHubListingLocation(BreakpointInfoArray[k].originalInstruction, BreakpointInfoArray[k].brkAddr, true);
                if (CommLinkDown) return;
            }

            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Shows the standard link-down warning.
        /// </summary>
        private void PopupCommLinkDownMessage()
        {
            MessageBox.Show("The communications link is down !!", "Urgent message from Management",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns the line that owns the first address generated for sourceLine, filling in that
        /// address and its function. It returns 0 if the line has no code or the address has no
        /// line record.
        /// </summary>
        private int GetBreakLineNum(int sourceIndex, int sourceLine, out UInt32 breakAddr, out string funcName, Boolean showBrkpts)
        {
            breakAddr = 0;
            funcName = "";

            // create index by appending SourceFileIndex and clicked line
            string srcLines = sourceIndex.ToString() + ":" + sourceLine.ToString();

            // now need to check whether or not the line clicked on is really valid
            // to place a break point on.

            if (!DictLineNumToBrkpts.ContainsKey(srcLines)) return 0;
            List<UInt32> locs = DictLineNumToBrkpts[srcLines];

            // The first address in file order is the breakpoint location for the line.
            breakAddr = locs[0];

            if (!DictSrcLineAtBrkpt.ContainsKey(breakAddr)) return 0;

            // Because DictSrcLineAtBrkpt keeps the last line written for an address, this can name
            // a later line than the one clicked.
            LineInfo hold = DictSrcLineAtBrkpt[locs[0]];
            string lineSpec = hold.srcLine;
            funcName = hold.funcName;

            int brSrcIndex, brSrcLine;
            ParseSrcLine(lineSpec, out brSrcIndex, out brSrcLine);
            return brSrcLine;
        }

        /// <summary>
        /// One-shot: the designer starts this timer at 500 ms, and the handler applies the C++
        /// parser and regular fonts to the three editors, then disables itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // seems to work better with delayed highlighting ... this dumb method
            // is the result of much experimentation ...
            editor.SyntaxParser = EO.WinForm.SyntaxEditor.Parser.SyntaxParser.CPP;
            editor.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular,
              System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            bookmarkEditor.SyntaxParser = EO.WinForm.SyntaxEditor.Parser.SyntaxParser.CPP;
            bookmarkEditor.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular,
              System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            outputEditor.SyntaxParser = EO.WinForm.SyntaxEditor.Parser.SyntaxParser.CPP;
            outputEditor.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular,
              System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            timer1.Enabled = false;
        }

        /// <summary>
        /// The .dbg file can only be opened over a live link, because processing reads instructions
        /// from the target.
        /// </summary>
        private void openDbgFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PropComm.PortToPropellerIsOpen())
                OpenDbgFile();
            else
            {
                MessageBox.Show("Please open the connection to the Propeller chip\r\n\r\nbefore selecting a .dbg file.",
                        "Message from management...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
		
        private void toolBtnSingleStep_Click(object sender, EventArgs e)
        {
            DoSingleStep();
        }

        /// <summary>
        /// Single step: arms only the current function's lines (user breakpoints elsewhere stay
        /// armed), so the target stops at the next line reached here.
        /// </summary>
        private void DoSingleStep()
        {
            if (Running) return;
            // The buttons stay disabled until ProcessBreak re-enables them after the next stop.
            DisableStepRunButtons();
            // Virtual breakpoints left elsewhere by earlier step-into or step-out commands are
            // removed first, so a call from this line does not stop inside the callee.
            RemoveVirtualBreakpointsExceptInCurrentFunction();
            SetVirtualBreakpointsInCurrentFunction();
            // Runs synchronously: it returns after WaitForBreak sees the next stop.
            RunFromCurrentPosition();
        }
        /// <summary>
        /// True if any entry, user or virtual, is marked in place.
        /// </summary>
        private Boolean ThereIsAbreakpointSet()
        {
            for (int m = 0; m < BreakpointInfoArray.Length; m++)
            {
                if (BreakpointInfoArray[m].inPlace) return true;
            }
            return false;
        }
        /// <summary>
        /// Resumes the target from the stop address by sending the saved instruction for that
        /// address, then polls for the next stop if one can happen.
        /// </summary>
        private void RunFromCurrentPosition()
        {
            // comm link may have failed during an earlier step
            if (CommLinkDown) return;

            // The stop address must be a breakpoint address; the first matching entry supplies the
            // instruction.
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].brkAddr != CurrentlyStoppedAtAddress)
                {
                    continue;
                }

                // The instruction that the breakpoint word at this address replaced.
                UInt32 instruction = BreakpointInfoArray[k].originalInstruction;
                if (CurrentlyStoppedAtAddress == AddressOfMain)
                {
                    // PREVENTS REBOOT ON "ARGUMENT ERROR 170"
                    instruction = NOP;
                }

                // The label and box show the running state before the link call, because
                // WaitForBreak may poll for a long time.
                Running = true;
                labelRunStoppedAt.Text = "Running...";
                labelRunStoppedAt.ForeColor = Color.Red;
                tbxStoppedAt.BackColor = Color.Green;
                tbxStoppedAt.Text = "";

                // On failure the method returns with Running false, and the step and run buttons
                // stay disabled.
                if (!SendReplacementInstruction(instruction))
                {
                    // comm link to the propeller must have failed ...
                    MessageBox.Show("Communication link failed.",
                              "Comm Link Failure", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Running = false;
                    return;
                }
                else
                {
                  // With nothing armed and no LMM, nothing can stop the target, so no polling
                  // starts: Running stays true and the buttons stay disabled.
                  if( ThereIsAbreakpointSet() || 
                      PropComm.LMMmemoryModelInUse())  WaitForBreak();
                  return;
                }
            }
            // This is reached when no BreakpointInfoArray entry matches the stopped address.
            MessageBox.Show("Program error: couldn't find replacement instruction\r\n\r\nto allow the program to run.",
                      "Programming error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return;

        }

        /// <summary>
        /// Disables all four step and run buttons. The keyboard shortcuts check the same Enabled
        /// flags, so they stop working too.
        /// </summary>
        private void DisableStepRunButtons()
        {
            toolBtnSingleStep.Enabled = false;
            toolBtnStepInto.Enabled = false;
            toolBtnStepOut.Enabled = false;
            toolBtnRun.Enabled = false;
        }
        private void EnableStepRunButtons()
        {
            toolBtnSingleStep.Enabled = true;
            toolBtnStepInto.Enabled = true;
            toolBtnStepOut.Enabled = true;
            toolBtnRun.Enabled = true;
        }

        private void toolBtnStepInto_Click(object sender, EventArgs e)
        {
            DoStepInto();
        }

        /// <summary>
        /// Step into: at a function's first line it arms the rest of that function; elsewhere it
        /// arms every function's first line, so the next call made is caught at its entry.
        /// </summary>
        private void DoStepInto()
        {
            if (Running) return;
            DisableStepRunButtons();

            // FPinvalidList holds the first breakpoint address of each function.
            if (FPinvalidList.Contains(CurrentlyStoppedAtAddress))
            {
                SetVirtualBreakpointsInCurrentFunction();
                RunFromCurrentPosition();
            }
            else
            {
                // Other virtual breakpoints already armed stay in place, so a stop on the current
                // function's next line is still possible.
                SetVirtualBreakpointsAtStartOfEachFunction();
                RunFromCurrentPosition();
            }
        }

        private void toolBtnStepOut_Click(object sender, EventArgs e)
        {
            DoStepOut();
        }

        /// <summary>
        /// Step out: arms every function entry, every line of frameless functions and every line of
        /// the caller found through the frame pointer, disarms the current function's lines except
        /// its entry, then resumes.
        /// </summary>
        private void DoStepOut()
        {
            // At a function's first line, one step into runs and completes first, so this method
            // performs two runs in that case.
            if (AtEntryPointOfCurrentFunction()) DoStepInto(); // get us past "optimized out" test

            // Function entries and frameless functions are armed because the frame walk cannot see
            // frameless callers.
            SetVirtualBreakpointsAtStartOfEachFunction();
            SetVirtualBreakpointsOnAllLinesOfUnframedFunctions();
            // The current function's entry stays armed, so a recursive call still stops.
            RemoveVirtualBreakpointsInCurrentFunction();
            // Reads the caller from the saved frame, so FP must already be set up; that is why the
            // entry case above steps first.
            string callerName = GetNameOfCaller();
            // A return address outside every function's range is treated as a return into main.
            if (callerName == TopLevelName) callerName = "main";
            if (callerName != "") SetVirtualBreakpointsOnAllLinesOfFunction(callerName);

            RunFromCurrentPosition();
        }

        /// <summary>
        /// Finds the caller's name from the frame at KernelFP: FP 0 means main; otherwise the
        /// return address is read at FP + 4 and mapped to a function.
        /// </summary>
        private string GetNameOfCaller()
        {
            UInt32 prevFP = ReadKernelLocation(KernelFP);

            // A frame pointer of 0 is the end of the frame chain.
            if (prevFP == 0)
            {
                return "main"; // FP = 0 indicates a return to main()
            }

            UInt32 returnPoint;
            // Example: FP 0x100 with RelocationConstant 0x200 reads the word at 0x304; a stored
            // 0x1A0 then becomes 0x1A0 + 0x200 − 4 = 0x39C before the range lookup.
            ReadHubListingLocation(prevFP + 4 + RelocationConstant, false, out returnPoint);  // code = false

            // check list of entry/exit addresses for all the functions ...     
            returnPoint += RelocationConstant - 4;
            return FunctionNameThatContainsAddress(returnPoint);
        }

        /// <summary>
        /// Returns the first function whose [firstLocation, lastLocation] range holds the address,
        /// or TopLevelName if none does.
        /// </summary>
        private string FunctionNameThatContainsAddress(uint address)
        {
            foreach (FuncInfo info in FunctionInfoList)
            {
                // Bounds are inclusive at both ends.
                if (address < info.firstLocation) continue;
                if (address > info.lastLocation) continue;
                return info.functionName;
            }

            return TopLevelName;
        }

        /// <summary>
        /// Arms every line of the named function that is not yet armed; DoStepOut uses it on the
        /// caller, so execution stops at the first caller line reached after the return.
        /// </summary>
        private void SetVirtualBreakpointsOnAllLinesOfFunction(string functionName)
        {
            AllVirtualBreakPointsRemoved = false;
            if (CommLinkDown) return;
            if (BreakpointInfoArray.Length == 0) return;

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].funcName != functionName)
                {
                    continue;
                }

                if (BreakpointInfoArray[k].inPlace)
                {
                    continue;
                }

                BreakpointInfoArray[k].inPlace = true;
                // Entries newly armed here are always virtual, since only entries not yet in place
                // reach this point.
                BreakpointInfoArray[k].visible = false;
                SetBreakpointAt(BreakpointInfoArray[k].brkAddr);

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Arms every line of every frameless function, which the frame walk cannot see, so
        /// stepping out through one still stops.
        /// </summary>
        private void SetVirtualBreakpointsOnAllLinesOfUnframedFunctions()
        {
            AllVirtualBreakPointsRemoved = false;
            if (CommLinkDown) return;
            if (BreakpointInfoArray.Length == 0) return;

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].framed)
                {
                    continue;
                }

                if (BreakpointInfoArray[k].inPlace)
                {
                    continue;
                }

                BreakpointInfoArray[k].inPlace = true;
                BreakpointInfoArray[k].visible = false;
                SetBreakpointAt(BreakpointInfoArray[k].brkAddr);

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Disarms virtual breakpoints in all functions except the current one; user breakpoints
        /// stay armed.
        /// </summary>
        private void RemoveVirtualBreakpointsExceptInCurrentFunction()
        {
            if (BreakpointInfoArray.Length == 0) return;
            if (CommLinkDown) return;

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].funcName == CurrentlyStoppedAtFunction)
                {
                    continue;
                }

                if (BreakpointInfoArray[k].visible)
                {
                    continue;
                }

                BreakpointInfoArray[k].inPlace = false;
                RemoveBreakpointAt(BreakpointInfoArray[k].brkAddr, BreakpointInfoArray[k].originalInstruction);

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }

        /// <summary>
        /// Disarms the virtual breakpoints of frameless functions, the reverse of
        /// SetVirtualBreakpointsOnAllLinesOfUnframedFunctions.
        /// </summary>
        private void RemoveVirtualBreakpointsFromUnframedFunctions()
        {
            if (CommLinkDown) return;
            if (BreakpointInfoArray.Length == 0) return;

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].framed)
                {
                    continue;
                }

                if (!BreakpointInfoArray[k].inPlace)
                {
                    continue;
                }

                if (!BreakpointInfoArray[k].visible)
                {
                    BreakpointInfoArray[k].inPlace = false;
                    RemoveBreakpointAt(BreakpointInfoArray[k].brkAddr, BreakpointInfoArray[k].originalInstruction);
                }

                if (CommLinkDown) return;
            }
            RestoreBreakpointMarkers();
        }


        /// <summary>
        /// Opens a .dbg file without the link check that openDbgFileToolStripMenuItem_Click makes;
        /// OpenDbgFile still refuses a closed port.
        /// </summary>
        private void toolBtnOpenDbgFile_Click(object sender, EventArgs e)
        {
            OpenDbgFile();
        }
     
		/// <summary>
		/// A right-button press zooms out; every press syncs the other editors to the main editor's
		/// zoom.
		/// </summary>
		private void toolBtnFontSizeChange_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) editor.ZoomLevel -= 1;
			outputEditor.ZoomLevel = bookmarkEditor.ZoomLevel = editor.ZoomLevel;
        }
	
		private void toolBtnFind_Click(object sender, EventArgs e)
        {
            doFind();
        }

        private void toolBtnPropCommLink_Click(object sender, EventArgs e)
        {
            PropComm.Show();
            PropComm.BringToFront();
        }

        /// <summary>
        /// A listed source or the .dbg file changed on disk, so the loaded program no longer
        /// matches it.
        /// </summary>
        private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            //
            // a change may be reported more than once for the
            // same file .... here is a workaround to avoid that ...
            //
            if (e.FullPath == LastChangedFile) return;
            // Once a path is recorded, further Changed events for it are ignored until another
            // file changes.
            LastChangedFile = e.FullPath;

            string msg = e.FullPath + " has been modified.";
            ForceShutdown(msg);
        }

        /// <summary>
        /// Marks the session dead: disables stepping, colours the output panel as a warning and
        /// appends the message. The link itself is left open.
        /// </summary>
        private void ForceShutdown(string whatHappened)
        {
            DisableStepRunButtons();
            outputEditor.SyntaxParser = EO.WinForm.SyntaxEditor.Parser.SyntaxParser.Batch;
            outputEditor.BackColor = Color.LightSalmon;

            // Only the first forced shutdown clears the panel, so a burst of file events produces
            // one list of messages.
            if (InitialForceShutDown == 1)
            {
                outputEditor.Clear();
                InitialForceShutDown = 0;
            }

            outputEditor.AppendText(CRLF);
            outputEditor.AppendText("' " + whatHappened + "\r\n\r\n");
            outputEditor.AppendText("' You must now shutdown BlackCat and reload the binary.\r\n\r\n");
            // Scrolls the output panel to its last line so the new message is visible.
            outputEditor.GoToLine(outputEditor.Lines.Count - 1);
        }

        /// <summary>
        /// Deletions are deliberately not reported.
        /// </summary>
        private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            return;
        }
		
        /// <summary>
        /// A file created under a watched name is reported with its change type.
        /// </summary>
        private void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            string msg = e.FullPath + " " + e.ChangeType.ToString();
            ForceShutdown(msg);
        }

        /// <summary>
        /// Renames to a ".backup" name are ignored; any other rename counts as a modification.
        /// </summary>
        private void fileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            if (e.FullPath.EndsWith(".backup")) return;                     // v1.22
            string msg = e.FullPath + " has been modified.";
            ForceShutdown(msg);
        }

        /// <summary>
        /// Writes a value to a frame-relative local whose location splits on parentheses into two
        /// pieces with an integer second piece, for example "FP(-12)". It does nothing while
        /// FPvalid is false.
        /// </summary>
        public static void WriteFPoffsetValue(string loc, UInt32 valueToStore)
        {
            // At a function's first line the frame pointer does not yet describe this function.
            if (!FPvalid) return;

            // "FP(-12)" splits into "FP" and "-12".
            char[] sep = { '(', ')' };
            string[] segment = loc.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segment.Length != 2)
            {
                MessageBox.Show("Invalid FP format: " + loc, "Major oops",
                       MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            int delta = 0;
            try
            {
                // If parsing fails, delta stays 0 after the message and the write goes to FP
                // itself.
                delta = int.Parse(segment[1]);
            }
            catch
            {
                MessageBox.Show("Invalid FP format: " + loc, "Major oops",
                      MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            UInt32 fp = ReadKernelLocation(KernelFP);
            // With fp 0x1000 and delta −12, loc2 is 0xFF4; RelocationConstant is then added to
            // form the listing address.
            UInt32 loc2 = (UInt32)(fp + delta);
            // codeFlag false: this is a data write.
            WriteHubListingLocation(valueToStore, loc2 + RelocationConstant, false);

            return;
        }

        /// <summary>
        /// Reads a frame-relative local, parsed as in WriteFPoffsetValue. It does not check FPvalid
        /// itself; GetVariableValue does that before calling it.
        /// </summary>
        private UInt32 GetFPoffsetValue(string loc)
        {
            char[] sep = { '(', ')' };
            string[] segment = loc.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segment.Length != 2)
            {
                MessageBox.Show("Invalid FP format: " + loc, "Major oops",
                       MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return 0;
            }

            int delta = 0;
            try
            {
                delta = int.Parse(segment[1]);
            }
            catch
            {
                MessageBox.Show("Invalid FP format: " + loc, "Major oops",
                      MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            UInt32 fp = ReadKernelLocation(KernelFP);
            UInt32 loc2 = (UInt32)(fp + delta);
            UInt32 retVal;
            ReadHubListingLocation(loc2 + RelocationConstant, false, out retVal);
            return retVal;
        }

        /// <summary>
        /// Reads a stack-relative value: "SP(8)" reads the word at SP + 8 + RelocationConstant.
        /// </summary>
        private UInt32 GetSPoffsetValue(string loc)
        {
            char[] sep = { '(', ')' };
            string[] segment = loc.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segment.Length != 2)
            {
                MessageBox.Show("Invalid SP format: " + loc, "Major oops",
                       MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return 0;
            }

            int delta = 0;
            try
            {
                delta = int.Parse(segment[1]);
            }
            catch
            {
                MessageBox.Show("Invalid SP format: " + loc, "Major oops",
                      MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            UInt32 sp = ReadKernelLocation(KernelSP);
            UInt32 loc2 = (UInt32)(sp + delta);
            UInt32 retVal;
            ReadHubListingLocation(loc2 + RelocationConstant, false, out retVal);
            return retVal;
        }
 
        /// <summary>
        /// Reads kernel register rN: "r5" reads location KernelRbase + 5. Unparseable text reads
        /// r0, and numbers above 23 are clamped to 23 after a message.
        /// </summary>
        private UInt32 GetKernelRxxValue(string reg)
        {
            string kernelOffset = reg.Remove(0, 1); // strip off the 'r'

            UInt32 num = 0;
            try
            {
                num = UInt32.Parse(kernelOffset);
            }
            catch
            {
                num = 0;
            }

            // After this check, 23 is the highest register read.
            if (num > 23)
            {
                MessageBox.Show("Invalid register number!", "Major oops",
                                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                num = 23;
            }

            // Register r0 is at KernelRbase.
            UInt32 kernelLoc = KernelRbase + num;

            return ReadKernelLocation(kernelLoc);
        }

        /// <summary>
        /// Reads a word at a fixed hub address given as "0x..." text, for example "0x00001048"
        /// reads 0x1048. It returns 0 after a message on bad text or a failed read.
        /// </summary>
        private UInt32 GetHubListingValue(string loc, Boolean codeFlag)
        {
            UInt32 locInt;
            UInt32 locValue;
            // The first two characters, "0x", are dropped before hex parsing.
            string locSeg = loc.Remove(0, 2);
            try
            {
                locInt = UInt32.Parse(locSeg, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                MessageBox.Show("Invalid hub address format: " + loc, "Major oops",
                              MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return 0;
            }

            if (ReadHubListingLocation(locInt, codeFlag, out locValue))
                return locValue;

            MessageBox.Show("Failed to read hub address: " + loc, "Major oops",
                          MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return 0;
        }

        /// <summary>
        /// Chooses how to read a variable from its location prefix: "r" means a kernel register,
        /// "FP" frame-relative, "SP" stack-relative and "0x" a fixed hub address. It returns the "
        /// = ..." text appended after the name.
        /// </summary>
        private string GetVariableValue(string type, string loc)
        {
            UInt32 retVal;

            // "r" is tested first, so any location starting with that letter is read as a
            // register.
            if (loc.StartsWith("r"))
            {
                retVal = GetKernelRxxValue(loc);
                return FormatBasedOnType(type, retVal);
            }

            if (loc.StartsWith("FP"))
            {
                if (FPvalid)
                {
                    retVal = GetFPoffsetValue(loc);
                    return FormatBasedOnType(type, retVal);
                }
                else
                {
                    // No read is attempted while the frame pointer is not valid.
                    return " = ????? FP_not_set_yet";
                }
            }

            if (loc.StartsWith("SP"))
            {
                retVal = GetSPoffsetValue(loc);
                return FormatBasedOnType(type, retVal);
            }

            if (loc.StartsWith("0x"))
            {
                retVal = GetHubListingValue(loc, false);
                return FormatBasedOnType(type, retVal);
            }

            // Locations with any other prefix, for example one starting with "(", are not read.
            return " = read of this type not implemented";
        }

        /// <summary>
        /// Reinterprets the raw 32-bit word. The type text "(float)" prints as a single-precision
        /// value; any other type prints as signed decimal and hex, so 0xFFFFFFFF gives " = -1
        /// 0xffffffff".
        /// </summary>
        private String FormatBasedOnType(String type, UInt32 value)
        {
            byte[] holdVal = BitConverter.GetBytes(value);
            
            // Only this exact type string is treated as floating point.
            if (type == "(float)")
            {
                float f = BitConverter.ToSingle(holdVal, 0);

                return " = " + f.ToString();
            }
         
            // Hex formatting of a negative Int32 prints its two's-complement bits.
            Int32 v = BitConverter.ToInt32(holdVal, 0);
         
            return " = " + v.ToString() + "  0x" + v.ToString("x");
        }

        /// <summary>
        /// Shows a stop: opens the source file at the stop line, selects it in the combo box, and
        /// appends "In: function() at line N" plus one line per visible variable. It re-enables the
        /// step buttons at the end.
        /// </summary>
        private void ProcessBreak()
        {
            // DictPCvalueToVisVars and DictSrcLineAtBrkpt are filled together, so passing this
            // check also makes the lookup below valid.
            if (!DictPCvalueToVisVars.ContainsKey(CurrentlyStoppedAtAddress))
            {
                outputEditor.AppendText("No such code address: 0x" + CurrentlyStoppedAtAddress.ToString("x")
                                                                                             + CRLF);
                return;
            }

            tbxStoppedAt.Text = "0x" + CurrentlyStoppedAtAddress.ToString("x");
            LineInfo info;
            info = DictSrcLineAtBrkpt[CurrentlyStoppedAtAddress];
            string lineSrc = info.srcLine;

            int sourceLine;
            // Writes the source index straight into SourceFileIndex, so the file index follows the
            // stop.
            ParseSrcLine(lineSrc, out SourceFileIndex, out sourceLine);
            FileInUse = SourceFileList[SourceFileIndex];
            OpenFileInEditor(FileInUse);
            // If this changes the selection, cbxSourceFiles_SelectedIndexChanged also runs and
            // loads the file a second time.
            cbxSourceFiles.SelectedIndex = SourceFileIndex;
            editor.GoToLine(sourceLine - 1);
            editor.Focus();

            PlaceStoppedAtMarker();

            String funcStr = CurrentlyStoppedAtFunction + "()";
            outputEditor.AppendText("In: " +funcStr + " at line " + sourceLine.ToString() + CRLF);
            // Variables are listed innermost first, as EliminateObscuredVariables left them.
            List<VarInfo> varList = DictPCvalueToVisVars[CurrentlyStoppedAtAddress];

            var appendBuffer = "";
            foreach (var entry in varList)
            {
                // Hidden variables are keyed per function, so hiding "i" in one function does not
                // hide an "i" elsewhere.
                if (!ShowAllVarsOnce)
                {
                     if (DictNoShowVars.ContainsKey(entry.varName + "::" + CurrentlyStoppedAtFunction))
                        continue;
                }

                string val = GetVariableValue(entry.varType, entry.varLoc);
                // Produces lines like " count = 3  0x3 int @ r1". The leading space, the '=' and
                // the '@' are what the output panel's context menu handlers parse.
                appendBuffer += " " + entry.varName + val + " " + entry.varType + " @ " + entry.varLoc + CRLF;
            }
            // The override lasts for this one listing only.
            ShowAllVarsOnce = false;
            outputEditor.AppendText(appendBuffer);


            outputEditor.AppendText( CRLF);
            outputEditor.GoToLine(outputEditor.Lines.Count);

            // Re-enables the buttons that the step or run command disabled.
            EnableStepRunButtons();
        }

        private void clearOutputPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            outputEditor.Clear();
        }

        /// <summary>
        /// Saves the outgoing file's scroll bars into its slot, then loads the file chosen in the
        /// combo box.
        /// </summary>
        private void cbxSourceFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SourceFileIndex still names the previous file at this point.
            SourceVertScroll[SourceFileIndex] = GetScrollPos(editor.Handle, SB_VERT);
            SourceHorzScroll[SourceFileIndex] = GetScrollPos(editor.Handle, SB_HORZ);

            FileInUse = cbxSourceFiles.Text;
            SourceFileIndex = cbxSourceFiles.SelectedIndex;
            OpenFileInEditor(FileInUse);
        }

        private void removeAllBreakpointsFromAllFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveAllBreakpointsFromAllFiles();
        }

        private void toolBtnRun_Click(object sender, EventArgs e)
        {
            DoRun();
        }

        /// <summary>
        /// Run: disarms all virtual breakpoints so only user breakpoints can stop the target,
        /// clears the stop highlight and resumes.
        /// </summary>
        private void DoRun()
        {
            if (Running) return;
            DisableStepRunButtons();
            RemoveAllVirtualBreakpoints();
            // -1 cannot match any caret line, so the red stop highlight stays off while running.
            StoppedAtLineNum = -1;
            editor.CaretLineBackColor = Color.White;
            RunFromCurrentPosition();
        }

        /// <summary>
        /// Polls the target until it reports a breakpoint, the link goes down or shutdown is
        /// requested. While waiting it pumps UI messages and carries out deferred watch updates and
        /// breakpoint toggles.
        /// </summary>
        private void WaitForBreak()
        {
            // The loop below checks the same flag on every pass.
            if (ShutDownRequested) return;

            try
            {
                // Each pass makes one AtBreakpoint query over the link.
                while (true)
                {
                    if (CommLinkDown) return;
                    if (ShutDownRequested) return;

                    PropellerComm.CommState status;


                    // The first stop seen ends the loop.
                    if (PropComm.AtBreakpoint(out status))
                    {
                        Running = false;

                        // The reported PC is adjusted by CodeOffset, minus 4, plus
                        // RelocationConstant: PC 0x600 with offset 0x10 and relocation 0 gives
                        // stop address 0x60C.
                        CurrentlyStoppedAtAddress = ReadKernelLocation(KernelPC) + CodeOffset;
                        CurrentlyStoppedAtAddress -= 4;
                        CurrentlyStoppedAtAddress += RelocationConstant;

                        // Stopping on a function's first breakpoint address means the frame
                        // pointer is not set up yet.
                        FPvalid = !FPinvalidList.Contains(CurrentlyStoppedAtAddress);

                        // FIND THE FUNCTION THAT WE STOPPED IN ...
                        LineInfo info;
                        // An address missing from the table throws here, and the catch below
                        // reports it with the address.
                        info = DictSrcLineAtBrkpt[CurrentlyStoppedAtAddress];
                        CurrentlyStoppedAtFunction = info.funcName;

                        labelRunStoppedAt.Text = "Stopped at:";
                        labelRunStoppedAt.ForeColor = Color.Black;
                        tbxStoppedAt.BackColor = Color.White;
                        tbxStoppedAt.Text = "0x" + CurrentlyStoppedAtAddress.ToString("x");

                        PlaceStoppedAtMarker();
                        HighlightStoppedAtLine();
                        // ProcessBreak re-enables the step and run buttons.
                        ProcessBreak();

                        // v1.35
                        Watcher.UpDateWatchedValues();

                        return;
                    }

                    // Lets menus, timers and gutter clicks run inside this loop; the flags below
                    // are how those handlers hand work back to it.
                    Application.DoEvents();
                    // v1.35
                    if (WatchTimerElapsed)
                    {
                        WatchTimerElapsed = false;
                        Watcher.UpDateWatchedValues();
                    }

                    // A toggle requested from a gutter click while running is carried out here.
                    if (BreakRequestPending)
                    {
                        BreakRequestPending = false;
                        ToggleVisibleBreakOnLine(SourceFileIndex, BreakLine);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("In WaitForBreak(): exception - " + ex.Message + " (brkpt addr = " + CurrentlyStoppedAtAddress.ToString() + ")");
            }
        }

        /// <summary>
        /// Ends the session: once the form has a live session and the link is up, a stopped target
        /// has all breakpoints removed and is resumed before the link is closed. Either way, later
        /// communication is disabled.
        /// </summary>
        private void shutdownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (NotStartedYet) return; // if dbg is still being processed ...
            if (CommLinkDown) return;
            
            ShutDownRequested = true; // should cause Run and WaitForBreak to terminate if they're running

            // If WaitForBreak is polling, it leaves its loop because ShutDownRequested is now set.
            if (!Running)   // the Run and WaitForBreak functions aren't running, so this is safe ..
            {
                PopupInfoDisplay("   BlackCat is removing all program breakpoints...");

                RemoveAllBreakpointsFromAllFiles();
                // All breakpoints are gone, so the target runs freely. Under LMM, WaitForBreak is
                // entered but returns at once because ShutDownRequested is set.
                RunFromCurrentPosition();
                PropComm.CloseCommLinkToProp();
                DisableStepRunButtons();
                InfoDisplay.Hide();
            }
            // Makes every later read, write and arming routine return early.
            CommLinkDown = true;      // should cause all read/write proper communications to exit
        }

        /// <summary>
        /// Prints the error counters to the output panel, or a link-down notice, then resets all
        /// four counters to zero in either case.
        /// </summary>
        private void PrintCommLinkStats()
        {
            outputEditor.AppendText("\r\n\r\n");
            outputEditor.AppendText("Propeller/BlackCat communication link statistics:\r\n\r\n");

            if (!CommLinkDown)
            {
                outputEditor.AppendText("   Nak count  = " + CommErrorsNAK.ToString() + CRLF);
                outputEditor.AppendText("   Timeouts   = " + CommErrorsTimeout.ToString() + CRLF);
                outputEditor.AppendText("   Bad chksum = " + CommErrorsChecksum.ToString() + CRLF);
                outputEditor.AppendText("   Other errs = " + CommErrorsOther.ToString() + "\r\n\r\n");
                outputEditor.AppendText("Comm stats reset to zero.\r\n");
            }
            else
            {
                outputEditor.AppendText("   Comm Link is down.\r\n");
            }

            CommErrorsNAK = CommErrorsTimeout = CommErrorsChecksum = CommErrorsOther = 0;
            
            outputEditor.AppendText("\r\n\r\n");
        }

        private void showCommStatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintCommLinkStats();
            outputEditor.GoToLine(outputEditor.Lines.Count -1);
        }

        /// <summary>
        /// Opens the variable editor for the output line under the caret. The line must be in the
        /// last listing block, since older blocks may describe variables that are out of scope now.
        /// </summary>
        private void ModifyVariableAtClickedOnLine()
        {
            int line = outputEditor.CaretPosition.Line;
            // Scans from the caret line to the end. Any "In:" header found means a newer stop was
            // listed after this line, or the caret is on a header itself.
            for ( ;line <  outputEditor.Lines.Count; ++line)
            {
                if (outputEditor.Lines[line].StartsWith("In:"))
                {
                    MessageBox.Show("The variable you selected is possibly not \"in scope\"\r\n",
                                    "Message from Management", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }

            string s = outputEditor.Lines[outputEditor.CaretPosition.Line];

            // " count = 3  0x3 int @ r1" splits into the name, the value-and-type text, and the
            // location.
            char[] splitA = {'=', '@'};
            string[] segments = s.Split(splitA, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length != 3)
            {
                MessageBox.Show("Unexpected variable information.\r\n\r\n Did you remember to select a line before right clicking?\r\n",
                                "Message from Management", MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning);
               
            }
            else
            {
                // Drops the last two characters of the location segment before handing it to the
                // dialog.
                string holdStr = segments[2].Remove(segments[2].Length - 2, 2);

                ModVars.SetVarName(segments[0].TrimStart());
                ModVars.SetVarLoc(holdStr);
                ModVars.ShowDialog();
            }
        }
        private void modifyVariableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ModifyVariableAtClickedOnLine();
        }

        /// <summary>
        /// Writes a note to the output panel when F10 reaches the form's preview handler.
        /// </summary>
        private void CatalinaDebuggerForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
              outputEditor.AppendText("F10 pressed");
        }

        /// <summary>
        /// Like ModifyVariableAtClickedOnLine, but also takes the type text from its first '(' on,
        /// for example "(char)", so the array dialog knows the element type.
        /// </summary>
        private void ModifyArrayAtClickedOnLine()
        {
            int line = outputEditor.CaretPosition.Line;
            for (; line < outputEditor.Lines.Count; ++line)
            {
                if (outputEditor.Lines[line].StartsWith("In:"))
                {
                    MessageBox.Show("The variable you selected is possibly not \"in scope\"\r\n",
                                    "Message from Management", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }

            string s = outputEditor.Lines[outputEditor.CaretPosition.Line];

            char[] splitA = { '=', '@' };
            string[] segments = s.Split(splitA, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length != 3)
            {
                MessageBox.Show("Unexpected variable information.\r\n\r\n Did you remember to select a line before right clicking?\r\n",
                                "Message from Management",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {

                // check whether this is array of ints or array of chars
                int parenLoc = segments[1].IndexOf("(");
                // A type without a parenthesis is treated as not an array line.
                if (parenLoc < 0)
                {
                    MessageBox.Show("Unexpected variable information.\r\n\r\n Did you remember to select a line before right clicking?\r\n",
                        "Message from Management",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The type text from the '(' to the end, with trailing spaces removed.
                string arrayType = segments[1].Remove(0, parenLoc).TrimEnd();
                string holdStr = segments[2].Remove(segments[2].Length - 2, 2);

                ModArray.SetVarName(segments[0].Trim());
                ModArray.SetVarLoc(holdStr);
                ModArray.SetVarType(arrayType);
                ModArray.ShowDialog();
            }
        }
        /// <summary>
        /// Array contents can only be viewed or changed while the target is stopped.
        /// </summary>
        private void readWriteArrayVariableToolStripMenu_Click(object sender, EventArgs e)
        {
            if (Running)
            {
                MessageBox.Show("Your program must be stopped to use this funcion.",
                                                "Message from Management",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ModifyArrayAtClickedOnLine();
        }

        private void removeAllBreakpointsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RemoveAllBreakpointsFromAllFiles();
        }

        private void editor_MouseHover(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Hides the caret line's variable in the current function. Only variable lines start with
        /// a space, so headers and blank lines are refused.
        /// </summary>
        private void addThisVariableToDontShowListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string s = outputEditor.Lines[outputEditor.CaretPosition.Line];

            if (!s.StartsWith(" "))
            {
                MessageBox.Show("Did you remember to select a line before right clicking?",
                        "Message from Management", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            char[] sep = { ' ' };
            // The first space-separated token is the variable name as ProcessBreak wrote it.
            string[] segments = s.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0)
            {
                MessageBox.Show("Did you remember to select a line before right clicking?",
                        "Message from Management", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            else
            {
                // Only the key matters; repeated hiding just overwrites it.
                DictNoShowVars[segments[0] + "::" + CurrentlyStoppedAtFunction] = 0;
            }

        }

        /// <summary>
        /// Removes the don't-show key of every variable in scope at the stop address, for the
        /// current function.
        /// </summary>
        private void clearTheDontShowListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both of these menu handlers index the variables for the current stopped address and
            // do nothing if none are recorded (no .dbg file processed yet).
            if (!DictPCvalueToVisVars.ContainsKey(CurrentlyStoppedAtAddress)) return;
            List<VarInfo> varList = DictPCvalueToVisVars[CurrentlyStoppedAtAddress];
            foreach (var entry in varList)
                DictNoShowVars.Remove(entry.varName + "::" + CurrentlyStoppedAtFunction);
        }

        /// <summary>
        /// Takes the name from the caret line the same way as hiding does, and removes it from the
        /// don't-show list of the current function.
        /// </summary>
        private void removeThisVariableFromTheDontShowListToolStripMenuItem_Click(object sender, EventArgs e)
        {          
            string s = outputEditor.Lines[outputEditor.CaretPosition.Line];

            if (!s.StartsWith(" "))
            {
                MessageBox.Show("Did you remember to select a line before right clicking?",
                        "Message from Management", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            char[] sep = { ' ' };
            string[] segments = s.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0)
            {
                MessageBox.Show("Did you remember to select a line before right clicking?",
                        "Message from Management", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            else
            {
                DictNoShowVars.Remove(segments[0] + "::" + CurrentlyStoppedAtFunction);
            }
        }

        /// <summary>
        /// Lists all in-scope variables once, ignoring the don't-show list, without changing that
        /// list.
        /// </summary>
        private void repeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Running)
            {
                MessageBox.Show("Your program must be stopped to use this funcion.",
                                                "Message from Management",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (CommLinkDown) return;

            // ProcessBreak clears this flag after one listing.
            ShowAllVarsOnce = true;
            ProcessBreak();
        }

        /// <summary>
        /// Lists the in-scope variables again, honouring the don't-show list.
        /// </summary>
        private void reshowVariablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Running)
            {
                MessageBox.Show("Your program must be stopped to use this funcion.",
                                                "Message from Management",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (CommLinkDown) return;
            ProcessBreak();
        }

        /// <summary>
        /// Hides every variable in scope at the current stop address in the current function.
        /// </summary>
        private void removeAllVariablesFromTheShowListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!DictPCvalueToVisVars.ContainsKey(CurrentlyStoppedAtAddress)) return;
            List<VarInfo> varList = DictPCvalueToVisVars[CurrentlyStoppedAtAddress];
            foreach (var entry in varList)
                DictNoShowVars[entry.varName + "::" + CurrentlyStoppedAtFunction] = 0;
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked when Click is raised, so the panel follows the
        /// new state.
        /// </summary>
        private void enableBookmarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
                splitContainer3.Panel2Collapsed = !enableBookmarksToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Brings the stopped file and line back into view. It does nothing if the stored index is
        /// outside SourceFileList, for example before any .dbg file is processed.
        /// </summary>
        private void ReturnToCurrentStoppedAtPosition()
        {
            SourceFileIndex = StoppedAtSrcIndex;

            try
            {
                // An out-of-range index throws here and ends the method quietly.
                FileInUse = SourceFileList[SourceFileIndex];
            }
            catch
            {
                return;
            }

            OpenFileInEditor(FileInUse);
            cbxSourceFiles.SelectedIndex = SourceFileIndex;

            RestoreBreakpointMarkers();

            // StoppedAtLineNum is one-based; GoToLine takes a zero-based line.
            editor.GoToLine(StoppedAtLineNum - 1);

            HighlightStoppedAtLine();
        }

        private void goToCurrentStoppedAtPositionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Running) ReturnToCurrentStoppedAtPosition();
        }

        /// <summary>
        /// Colours the caret line red when it is on the stopped line of the stopped file and yellow
        /// otherwise; CaretPositionChanged calls it on every caret move.
        /// </summary>
        private void HighlightStoppedAtLine()
        {
            if (editor.CaretPosition.Line == StoppedAtLineNum - 1 && StoppedAtSrcIndex == SourceFileIndex)
                editor.CaretLineBackColor = Color.Red;
            else
                editor.CaretLineBackColor = Color.Yellow;

        }

        private void editor_CaretPositionChanged(object sender, EventArgs e)
        {
            HighlightStoppedAtLine();
        }

        /// <summary>
        /// Shows the single memory view instance created with the form.
        /// </summary>
        private void examineMemoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MD.Show();

        }

        /// <summary>
        /// Opens the help file set up in the constructor.
        /// </summary>
        private void ShowHelp()
        {
            Help.ShowHelp(this, helpProvider.HelpNamespace);
        }

         
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
           ShowHelp(); 
        }

        /// <summary>
        /// Zooms all three editors in by one step; the shrink button below zooms them out the same
        /// way.
        /// </summary>
        private void toolBtnFontSizeChange_Click(object sender, EventArgs e)
        {
            // increase zoom
            editor.ZoomLevel += 1;
            outputEditor.ZoomLevel = bookmarkEditor.ZoomLevel = editor.ZoomLevel;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
                editor.ZoomLevel -= 1;
                outputEditor.ZoomLevel = bookmarkEditor.ZoomLevel = editor.ZoomLevel;
        }

        private void callHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoTrace();
        }

        /// <summary>
        /// Prints the call chain by walking saved frame pointers. It first warns about frameless
        /// functions, which the walk cannot see.
        /// </summary>
        private void DoTrace()
        {
            if (CommLinkDown) return;
            // At a function's first line the frame is not set up yet, so one step into runs first.
            if (AtEntryPointOfCurrentFunction()) DoStepInto(); // get us past "optimized out" test

            // A single frameless function is enough to print the warning and the list.
            bool hasFunctionsWithoutFrames = false;
            foreach (FuncInfo func in FunctionInfoList)
            {
                if (!func.hasFrame)
                {
                    hasFunctionsWithoutFrames = true;
                    break;
                }
            }

            if (hasFunctionsWithoutFrames)
            {
                outputEditor.AppendText("...This program has functions that have been optimized\r\n");
                outputEditor.AppendText("...to avoid use of the frame stack.  They cannot be\r\n");
                outputEditor.AppendText("...shown in a trace unless you recompile with the -g3 option\r\n");
                outputEditor.AppendText("\r\n...The following functions will be invisible...\r\n");

                foreach (FuncInfo func in FunctionInfoList)
                {
                    if (!func.hasFrame)
                    {
                        outputEditor.AppendText("\r\n     " + func.functionName + "()");
                    }
                }

                outputEditor.AppendText(CRLF);
                outputEditor.AppendText(CRLF);
            }

            // The frame walk prints one line per caller, ending at main or the top level.
            outputEditor.AppendText("How current point was reached...\r\n");
            TraverseFrameStackAndPrintCallingPoints();
        }

        /// <summary>
        /// True when the stop address equals the first breakpoint entry of the current function.
        /// </summary>
        private Boolean AtEntryPointOfCurrentFunction()
        {
            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].funcName == CurrentlyStoppedAtFunction)
                {
                    if (BreakpointInfoArray[k].brkAddr == CurrentlyStoppedAtAddress)
                        return true;

                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the frame chain from KernelFP. At each frame, FP + 4 holds the return address
        /// and FP holds the previous frame pointer, and the walk stops when it reaches main, the
        /// top level or FP 0.
        /// </summary>
        private void TraverseFrameStackAndPrintCallingPoints()
        {
            UInt32 returnPoint = 0;
            string funcName;
            UInt32 FP = 0;
            UInt32 newFP = 0;
            string where = "";

            // The walk starts at the frame pointer the kernel holds now.
            FP = ReadKernelLocation(KernelFP);

            while (true)
            {
                // if there is no frame pointer, we are at the top level

                if (FP == 0)
                {
                    // FP 0 ends the chain, and no further hub reads are made.
                    funcName = TopLevelName;
                }
                else
                {
                    // Both words are read from relocated listing addresses.
                    ReadHubListingLocation(FP + 4 + RelocationConstant, false, out returnPoint);
                    ReadHubListingLocation(FP + RelocationConstant, false, out newFP);
                    // The same relocation-and-minus-4 adjustment as GetNameOfCaller, so 0x1A0 with
                    // relocation 0x200 becomes 0x39C.
                    returnPoint += RelocationConstant - 4;
                    funcName = FunctionNameThatContainsAddress(returnPoint);
                }

                where = GetLineAndFileGivenNameAndAddress(funcName, returnPoint);
                if (funcName != TopLevelName)
                    outputEditor.AppendText("  // " + funcName + "()" + where + CRLF);
                else
                    outputEditor.AppendText("  // " + funcName + CRLF);

                // Reaching main or the top level prints a blank line, scrolls to the end and ends
                // the walk.
                if (funcName == "main" || funcName == TopLevelName)
                {
                    outputEditor.AppendText(CRLF);
                    outputEditor.GoToLine(outputEditor.Lines.Count - 1);
                    break;
                }

                // Continues with the caller's frame.
                FP = newFP;

            }

            return;
        }

        // we know the approximate address of a specific function,
        // and we know the exact address where the query was made
        // here we search backwards to find the return point .. the
        // location will usually (?) be just above the best fit
        // call point, but not always (?) Just trying to improve
        // the odds on the 'trace' function

        private string GetLineAndFileGivenNameAndAddress(string name, uint address)
        {
            // Among the named function's breakpoints, finds the one with the smallest non-negative
            // distance from the return address. For return point 0x51C with breakpoints at 0x510,
            // 0x520 and 0x530, the distances are −12, 4 and 20, so 0x520 wins.
            int best = Int32.MaxValue;
            int diff = 0;
            int bestSrcIndex = 0;
            int bestLineNum = 0;

            for (int k = 0; k < BreakpointInfoArray.Length; k++)
            {
                if (BreakpointInfoArray[k].funcName == name)
                {
                    // we're looking to find the location that precedes the
                    // call into the function, so correct answer usually 
                    // exhibits a small positive difference (unless there is
                    // a break point on the previous line...)
                    diff = (int)BreakpointInfoArray[k].brkAddr - (int)address;
                    // Breakpoints below the return address are ignored.
                    if (diff >= 0 && diff < best)
                    {
                        best = diff;
                        bestSrcIndex = BreakpointInfoArray[k].srcIndex;
                        bestLineNum = BreakpointInfoArray[k].lineNum - 1;
                    }
                }
            }

            string fname;
            try
            {
                fname = SourceFileList[bestSrcIndex];
            }
            catch
            {
                // A source index outside SourceFileList gives a placeholder name.
                fname = "unkown.unknown";
            }
            string pureFileName = Path.GetFileName(fname);
            return "  Line " + bestLineNum.ToString() + " in " + pureFileName;
        }
		
		/// <summary>
		/// Shows the shared watch window and brings it to the front.
		/// </summary>
		private void watchToolStripMenuItem_Click(object sender, EventArgs e)
        {
          Watcher.Show();
          Watcher.BringToFront();
        }

        /// <summary>
        /// Only sets the flag; WaitForBreak performs the watch read on its next pass, so the timer
        /// does not start link traffic of its own.
        /// </summary>
        private void timerForWatch_Tick(object sender, EventArgs e)
        {
            WatchTimerElapsed = true;
        }

    }

    
 }
