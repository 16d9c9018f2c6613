namespace Catalina_Debug_Host
{
    partial class CatalinaDebuggerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatalinaDebuggerForm));
            this.editorContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bookmarkHighlightedLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.removeAllBreakpointsFromAllFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.bookmarkContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.goTolineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.removeHighlightedBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearBookmarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSingleStep = new System.Windows.Forms.ToolStripButton();
            this.toolBtnStepInto = new System.Windows.Forms.ToolStripButton();
            this.toolBtnStepOut = new System.Windows.Forms.ToolStripButton();
            this.toolBtnStepOutDeprecated = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnRun = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnFontSizeChange = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnPropCommLink = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearOutputPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowVirtualBreakpoints = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowTrafficInPropCommPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllBreakpointsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.enableBookmarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCommStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToCurrentStoppedAtPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.examineMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.watchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.editor = new EO.WinForm.SyntaxEditor.Editor();
            this.bookmarkEditor = new EO.WinForm.SyntaxEditor.Editor();
            this.outputEditor = new EO.WinForm.SyntaxEditor.Editor();
            this.outputPanelContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.readWriteArrayVariableToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.addThisVariableToDontShowListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeThisVariableFromTheDontShowListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllVariablesFromTheShowListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearTheDontShowListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.repeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reshowVariablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbxStoppedAt = new System.Windows.Forms.TextBox();
            this.labelRunStoppedAt = new System.Windows.Forms.Label();
            this.cbxSourceFiles = new System.Windows.Forms.ComboBox();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.timerForWatch = new System.Windows.Forms.Timer(this.components);
            this.editorContextMenu.SuspendLayout();
            this.bookmarkContextMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.outputPanelContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // editorContextMenu
            // 
            this.editorContextMenu.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editorContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bookmarkHighlightedLineToolStripMenuItem,
            this.toolStripSeparator5,
            this.removeAllBreakpointsFromAllFilesToolStripMenuItem});
            this.editorContextMenu.Name = "editorContextMenu";
            this.editorContextMenu.ShowImageMargin = false;
            this.editorContextMenu.Size = new System.Drawing.Size(205, 54);
            // 
            // bookmarkHighlightedLineToolStripMenuItem
            // 
            this.bookmarkHighlightedLineToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bookmarkHighlightedLineToolStripMenuItem.Name = "bookmarkHighlightedLineToolStripMenuItem";
            this.bookmarkHighlightedLineToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.bookmarkHighlightedLineToolStripMenuItem.Text = "Bookmark highlighted line";
            this.bookmarkHighlightedLineToolStripMenuItem.Click += new System.EventHandler(this.bookmarkHighlightedLineToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(201, 6);
            // 
            // removeAllBreakpointsFromAllFilesToolStripMenuItem
            // 
            this.removeAllBreakpointsFromAllFilesToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.removeAllBreakpointsFromAllFilesToolStripMenuItem.Name = "removeAllBreakpointsFromAllFilesToolStripMenuItem";
            this.removeAllBreakpointsFromAllFilesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.removeAllBreakpointsFromAllFilesToolStripMenuItem.Text = "Remove all breakpoints";
            this.removeAllBreakpointsFromAllFilesToolStripMenuItem.Click += new System.EventHandler(this.removeAllBreakpointsFromAllFilesToolStripMenuItem_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            this.openFileDialog.Filter = ".dbg files|*.dbg|C files|*.c|All files|*.*";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(1, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 136);
            this.label1.TabIndex = 1;
            this.label1.Text = "B\r\no\r\no\r\nk\r\nm\r\na\r\nr\r\nk\r\ns";
            // 
            // bookmarkContextMenu
            // 
            this.bookmarkContextMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.bookmarkContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.goTolineToolStripMenuItem,
            this.toolStripSeparator4,
            this.removeHighlightedBookmarkToolStripMenuItem,
            this.clearBookmarksToolStripMenuItem});
            this.bookmarkContextMenu.Name = "bookmarkContextMenu";
            this.bookmarkContextMenu.Size = new System.Drawing.Size(241, 76);
            // 
            // goTolineToolStripMenuItem
            // 
            this.goTolineToolStripMenuItem.Name = "goTolineToolStripMenuItem";
            this.goTolineToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.goTolineToolStripMenuItem.Text = "Go to { line } ....";
            this.goTolineToolStripMenuItem.Click += new System.EventHandler(this.goTolineToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(237, 6);
            // 
            // removeHighlightedBookmarkToolStripMenuItem
            // 
            this.removeHighlightedBookmarkToolStripMenuItem.Name = "removeHighlightedBookmarkToolStripMenuItem";
            this.removeHighlightedBookmarkToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.removeHighlightedBookmarkToolStripMenuItem.Text = "Delete highlighted bookmark";
            this.removeHighlightedBookmarkToolStripMenuItem.Click += new System.EventHandler(this.removeHighlightedBookmarkToolStripMenuItem_Click);
            // 
            // clearBookmarksToolStripMenuItem
            // 
            this.clearBookmarksToolStripMenuItem.Name = "clearBookmarksToolStripMenuItem";
            this.clearBookmarksToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.clearBookmarksToolStripMenuItem.Text = "Clear bookmarks";
            this.clearBookmarksToolStripMenuItem.Click += new System.EventHandler(this.clearBookmarksToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSingleStep,
            this.toolBtnStepInto,
            this.toolBtnStepOut,
            this.toolBtnStepOutDeprecated,
            this.toolStripSeparator1,
            this.toolBtnRun,
            this.toolStripSeparator3,
            this.toolBtnFontSizeChange,
            this.toolStripButton1,
            this.toolStripSeparator2,
            this.toolBtnFind,
            this.toolStripSeparator6,
            this.toolBtnPropCommLink});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(255, 35);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolBtnSingleStep
            // 
            this.toolBtnSingleStep.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSingleStep.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSingleStep.Image")));
            this.toolBtnSingleStep.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnSingleStep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSingleStep.Name = "toolBtnSingleStep";
            this.toolBtnSingleStep.Size = new System.Drawing.Size(27, 32);
            this.toolBtnSingleStep.Text = "toolStripButton1";
            this.toolBtnSingleStep.ToolTipText = "Step to next code line\r\nin current function\r\n\r\nF10";
            this.toolBtnSingleStep.Click += new System.EventHandler(this.toolBtnSingleStep_Click);
            // 
            // toolBtnStepInto
            // 
            this.toolBtnStepInto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnStepInto.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnStepInto.Image")));
            this.toolBtnStepInto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnStepInto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnStepInto.Name = "toolBtnStepInto";
            this.toolBtnStepInto.Size = new System.Drawing.Size(27, 32);
            this.toolBtnStepInto.Text = "toolStripButton2";
            this.toolBtnStepInto.ToolTipText = "Step into any function\r\nthat this line calls.\r\n\r\nF11";
            this.toolBtnStepInto.Click += new System.EventHandler(this.toolBtnStepInto_Click);
            // 
            // toolBtnStepOut
            // 
            this.toolBtnStepOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnStepOut.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnStepOut.Image")));
            this.toolBtnStepOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnStepOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnStepOut.Name = "toolBtnStepOut";
            this.toolBtnStepOut.Size = new System.Drawing.Size(27, 32);
            this.toolBtnStepOut.Text = "toolStripButton3";
            this.toolBtnStepOut.ToolTipText = "Step out of function\r\n\r\nF12";
            this.toolBtnStepOut.Click += new System.EventHandler(this.toolBtnStepOut_Click);
            // 
            // toolBtnStepOutDeprecated
            // 
            this.toolBtnStepOutDeprecated.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnStepOutDeprecated.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnStepOutDeprecated.Image")));
            this.toolBtnStepOutDeprecated.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnStepOutDeprecated.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnStepOutDeprecated.Name = "toolBtnStepOutDeprecated";
            this.toolBtnStepOutDeprecated.Size = new System.Drawing.Size(27, 32);
            this.toolBtnStepOutDeprecated.Text = "toolStripButton4";
            this.toolBtnStepOutDeprecated.ToolTipText = "Step up to return to calling point.  \r\n\r\nF12";
            this.toolBtnStepOutDeprecated.Visible = false;
            this.toolBtnStepOutDeprecated.Click += new System.EventHandler(this.toolBtnStepOut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // toolBtnRun
            // 
            this.toolBtnRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnRun.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnRun.Image")));
            this.toolBtnRun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnRun.Name = "toolBtnRun";
            this.toolBtnRun.Size = new System.Drawing.Size(34, 32);
            this.toolBtnRun.Text = "toolStripButton1";
            this.toolBtnRun.ToolTipText = "Run (to next user breakpoint) \r\n\r\nF5";
            this.toolBtnRun.Click += new System.EventHandler(this.toolBtnRun_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            // 
            // toolBtnFontSizeChange
            // 
            this.toolBtnFontSizeChange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnFontSizeChange.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnFontSizeChange.Image")));
            this.toolBtnFontSizeChange.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnFontSizeChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnFontSizeChange.Name = "toolBtnFontSizeChange";
            this.toolBtnFontSizeChange.Size = new System.Drawing.Size(28, 32);
            this.toolBtnFontSizeChange.Text = "toolStripButton8";
            this.toolBtnFontSizeChange.ToolTipText = "Click to expand font\r\n\r\nF2";
            this.toolBtnFontSizeChange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolBtnFontSizeChange_MouseDown);
            this.toolBtnFontSizeChange.Click += new System.EventHandler(this.toolBtnFontSizeChange_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(28, 32);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Click to shrink font\r\n\r\nF3";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // toolBtnFind
            // 
            this.toolBtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnFind.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnFind.Image")));
            this.toolBtnFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnFind.ImageTransparentColor = System.Drawing.Color.White;
            this.toolBtnFind.Name = "toolBtnFind";
            this.toolBtnFind.Size = new System.Drawing.Size(27, 32);
            this.toolBtnFind.Text = "toolStripButton5";
            this.toolBtnFind.ToolTipText = "Find";
            this.toolBtnFind.Click += new System.EventHandler(this.toolBtnFind_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 35);
            // 
            // toolBtnPropCommLink
            // 
            this.toolBtnPropCommLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnPropCommLink.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnPropCommLink.Image")));
            this.toolBtnPropCommLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnPropCommLink.Name = "toolBtnPropCommLink";
            this.toolBtnPropCommLink.Size = new System.Drawing.Size(23, 32);
            this.toolBtnPropCommLink.Text = "toolStripButton6";
            this.toolBtnPropCommLink.ToolTipText = "Open Communications Window";
            this.toolBtnPropCommLink.Click += new System.EventHandler(this.toolBtnPropCommLink_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.clearOutputPaneToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.showCommStatsToolStripMenuItem,
            this.goToCurrentStoppedAtPositionToolStripMenuItem,
            this.examineMemoryToolStripMenuItem,
            this.callHistoryToolStripMenuItem,
            this.watchToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(992, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(95, 20);
            this.fileToolStripMenuItem.Text = "Open dbg file";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.openDbgFileToolStripMenuItem_Click);
            // 
            // clearOutputPaneToolStripMenuItem
            // 
            this.clearOutputPaneToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.clearOutputPaneToolStripMenuItem.Name = "clearOutputPaneToolStripMenuItem";
            this.clearOutputPaneToolStripMenuItem.Size = new System.Drawing.Size(123, 20);
            this.clearOutputPaneToolStripMenuItem.Text = "Clear output panel";
            this.clearOutputPaneToolStripMenuItem.Click += new System.EventHandler(this.clearOutputPanelToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemShowVirtualBreakpoints,
            this.toolStripMenuItemShowTrafficInPropCommPanel,
            this.removeAllBreakpointsToolStripMenuItem1,
            this.enableBookmarksToolStripMenuItem});
            this.optionsToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // toolStripMenuItemShowVirtualBreakpoints
            // 
            this.toolStripMenuItemShowVirtualBreakpoints.Checked = true;
            this.toolStripMenuItemShowVirtualBreakpoints.CheckOnClick = true;
            this.toolStripMenuItemShowVirtualBreakpoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemShowVirtualBreakpoints.Name = "toolStripMenuItemShowVirtualBreakpoints";
            this.toolStripMenuItemShowVirtualBreakpoints.Size = new System.Drawing.Size(308, 22);
            this.toolStripMenuItemShowVirtualBreakpoints.Text = "Show Virtual Breakpoints";
            // 
            // toolStripMenuItemShowTrafficInPropCommPanel
            // 
            this.toolStripMenuItemShowTrafficInPropCommPanel.CheckOnClick = true;
            this.toolStripMenuItemShowTrafficInPropCommPanel.Name = "toolStripMenuItemShowTrafficInPropCommPanel";
            this.toolStripMenuItemShowTrafficInPropCommPanel.Size = new System.Drawing.Size(308, 22);
            this.toolStripMenuItemShowTrafficInPropCommPanel.Text = "Show Traffic in Communications Window";
            this.toolStripMenuItemShowTrafficInPropCommPanel.Visible = false;
            // 
            // removeAllBreakpointsToolStripMenuItem1
            // 
            this.removeAllBreakpointsToolStripMenuItem1.Name = "removeAllBreakpointsToolStripMenuItem1";
            this.removeAllBreakpointsToolStripMenuItem1.Size = new System.Drawing.Size(308, 22);
            this.removeAllBreakpointsToolStripMenuItem1.Text = "Remove all breakpoints";
            this.removeAllBreakpointsToolStripMenuItem1.Click += new System.EventHandler(this.removeAllBreakpointsToolStripMenuItem1_Click);
            // 
            // enableBookmarksToolStripMenuItem
            // 
            this.enableBookmarksToolStripMenuItem.CheckOnClick = true;
            this.enableBookmarksToolStripMenuItem.Name = "enableBookmarksToolStripMenuItem";
            this.enableBookmarksToolStripMenuItem.Size = new System.Drawing.Size(308, 22);
            this.enableBookmarksToolStripMenuItem.Text = "Display Bookmark Panel";
            this.enableBookmarksToolStripMenuItem.Click += new System.EventHandler(this.enableBookmarksToolStripMenuItem_Click);
            // 
            // showCommStatsToolStripMenuItem
            // 
            this.showCommStatsToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.showCommStatsToolStripMenuItem.Name = "showCommStatsToolStripMenuItem";
            this.showCommStatsToolStripMenuItem.Size = new System.Drawing.Size(117, 20);
            this.showCommStatsToolStripMenuItem.Text = "Show comm stats";
            this.showCommStatsToolStripMenuItem.Click += new System.EventHandler(this.showCommStatsToolStripMenuItem_Click);
            // 
            // goToCurrentStoppedAtPositionToolStripMenuItem
            // 
            this.goToCurrentStoppedAtPositionToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.goToCurrentStoppedAtPositionToolStripMenuItem.Name = "goToCurrentStoppedAtPositionToolStripMenuItem";
            this.goToCurrentStoppedAtPositionToolStripMenuItem.Size = new System.Drawing.Size(150, 20);
            this.goToCurrentStoppedAtPositionToolStripMenuItem.Text = "Go to \"stopped at\" line";
            this.goToCurrentStoppedAtPositionToolStripMenuItem.Click += new System.EventHandler(this.goToCurrentStoppedAtPositionToolStripMenuItem_Click);
            // 
            // examineMemoryToolStripMenuItem
            // 
            this.examineMemoryToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.examineMemoryToolStripMenuItem.Name = "examineMemoryToolStripMenuItem";
            this.examineMemoryToolStripMenuItem.Size = new System.Drawing.Size(113, 20);
            this.examineMemoryToolStripMenuItem.Text = "Examine Memory";
            this.examineMemoryToolStripMenuItem.Click += new System.EventHandler(this.examineMemoryToolStripMenuItem_Click);
            // 
            // callHistoryToolStripMenuItem
            // 
            this.callHistoryToolStripMenuItem.Name = "callHistoryToolStripMenuItem";
            this.callHistoryToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.callHistoryToolStripMenuItem.Text = "Trace";
            this.callHistoryToolStripMenuItem.ToolTipText = "Stack frame trace\r\n\r\nShows the sequence of function\r\ncalls that got us to the curre" +
                "nt point.";
            this.callHistoryToolStripMenuItem.Click += new System.EventHandler(this.callHistoryToolStripMenuItem_Click);
            // 
            // watchToolStripMenuItem
            // 
            this.watchToolStripMenuItem.Name = "watchToolStripMenuItem";
            this.watchToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.watchToolStripMenuItem.Text = "Watch";
            this.watchToolStripMenuItem.Click += new System.EventHandler(this.watchToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 56);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.outputEditor);
            this.splitContainer1.Size = new System.Drawing.Size(992, 492);
            this.splitContainer1.SplitterDistance = 664;
            this.splitContainer1.TabIndex = 5;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.editor);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.bookmarkEditor);
            this.splitContainer3.Panel2.Controls.Add(this.label1);
            this.splitContainer3.Panel2Collapsed = true;
            this.splitContainer3.Size = new System.Drawing.Size(664, 492);
            this.splitContainer3.SplitterDistance = 336;
            this.splitContainer3.TabIndex = 1;
            // 
            // editor
            // 
            this.editor.BackColor = System.Drawing.SystemColors.Window;
            this.editor.BraceMatchBackColor = System.Drawing.Color.Lime;
            this.editor.BraceMatchFont = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editor.CaretLineBackColor = System.Drawing.Color.Yellow;
            this.editor.ContextMenuStrip = this.editorContextMenu;
            this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor.EnableCodeFolding = false;
            this.editor.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editor.LineNumberBackColor = System.Drawing.Color.Transparent;
            this.editor.LineNumberFont = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editor.LineNumbersVisible = true;
            this.editor.Location = new System.Drawing.Point(0, 0);
            this.editor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.editor.MarkerAreaBackColor = System.Drawing.Color.WhiteSmoke;
            this.editor.MarkerAreaWidth = 24;
            this.editor.Name = "editor";
            this.editor.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.editor.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.editor.Size = new System.Drawing.Size(664, 492);
            this.editor.TabIndex = 110;
            this.editor.CaretPositionChanged += new System.EventHandler(this.editor_CaretPositionChanged);
            this.editor.MouseHover += new System.EventHandler(this.editor_MouseHover);
            this.editor.MarkerAreaClick += new EO.WinForm.SyntaxEditor.MarginClickEventHandler(this.editor_MarkerAreaClick);
            // 
            // bookmarkEditor
            // 
            this.bookmarkEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bookmarkEditor.BackColor = System.Drawing.SystemColors.Window;
            this.bookmarkEditor.BraceMatchFont = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bookmarkEditor.ContextMenuStrip = this.bookmarkContextMenu;
            this.bookmarkEditor.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bookmarkEditor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.bookmarkEditor.LineNumberFont = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bookmarkEditor.Location = new System.Drawing.Point(22, 1);
            this.bookmarkEditor.MarkerAreaBackColor = System.Drawing.SystemColors.Control;
            this.bookmarkEditor.MarkerAreaWidth = 0;
            this.bookmarkEditor.Name = "bookmarkEditor";
            this.bookmarkEditor.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.bookmarkEditor.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.bookmarkEditor.Size = new System.Drawing.Size(623, 152);
            this.bookmarkEditor.TabIndex = 1;
            // 
            // outputEditor
            // 
            this.outputEditor.BackColor = System.Drawing.SystemColors.Window;
            this.outputEditor.BraceMatchBackColor = System.Drawing.Color.Lime;
            this.outputEditor.BraceMatchFont = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outputEditor.CaretLineBackColor = System.Drawing.Color.Yellow;
            this.outputEditor.ContextMenuStrip = this.outputPanelContextMenu;
            this.outputEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputEditor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.outputEditor.LineNumberFont = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outputEditor.Location = new System.Drawing.Point(0, 0);
            this.outputEditor.MarkerAreaBackColor = System.Drawing.SystemColors.Control;
            this.outputEditor.MarkerAreaWidth = 0;
            this.outputEditor.Name = "outputEditor";
            this.outputEditor.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.outputEditor.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.outputEditor.Size = new System.Drawing.Size(324, 492);
            this.outputEditor.TabIndex = 0;
            // 
            // outputPanelContextMenu
            // 
            this.outputPanelContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readWriteArrayVariableToolStripMenu,
            this.toolStripSeparator8,
            this.addThisVariableToDontShowListToolStripMenuItem,
            this.removeThisVariableFromTheDontShowListToolStripMenuItem,
            this.removeAllVariablesFromTheShowListToolStripMenuItem,
            this.clearTheDontShowListToolStripMenuItem,
            this.toolStripSeparator9,
            this.repeToolStripMenuItem,
            this.reshowVariablesToolStripMenuItem});
            this.outputPanelContextMenu.Name = "outputPanelContextMenu";
            this.outputPanelContextMenu.Size = new System.Drawing.Size(373, 170);
            // 
            // readWriteArrayVariableToolStripMenu
            // 
            this.readWriteArrayVariableToolStripMenu.Name = "readWriteArrayVariableToolStripMenu";
            this.readWriteArrayVariableToolStripMenu.Size = new System.Drawing.Size(372, 22);
            this.readWriteArrayVariableToolStripMenu.Text = "View/Modify highlighted Variable/Struct";
            this.readWriteArrayVariableToolStripMenu.Click += new System.EventHandler(this.readWriteArrayVariableToolStripMenu_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(369, 6);
            // 
            // addThisVariableToDontShowListToolStripMenuItem
            // 
            this.addThisVariableToDontShowListToolStripMenuItem.Name = "addThisVariableToDontShowListToolStripMenuItem";
            this.addThisVariableToDontShowListToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.addThisVariableToDontShowListToolStripMenuItem.Text = "Remove this variable from the \'Show\" list";
            this.addThisVariableToDontShowListToolStripMenuItem.Click += new System.EventHandler(this.addThisVariableToDontShowListToolStripMenuItem_Click);
            // 
            // removeThisVariableFromTheDontShowListToolStripMenuItem
            // 
            this.removeThisVariableFromTheDontShowListToolStripMenuItem.Name = "removeThisVariableFromTheDontShowListToolStripMenuItem";
            this.removeThisVariableFromTheDontShowListToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.removeThisVariableFromTheDontShowListToolStripMenuItem.Text = "Add this variable back into to the \'Show\' list";
            this.removeThisVariableFromTheDontShowListToolStripMenuItem.Click += new System.EventHandler(this.removeThisVariableFromTheDontShowListToolStripMenuItem_Click);
            // 
            // removeAllVariablesFromTheShowListToolStripMenuItem
            // 
            this.removeAllVariablesFromTheShowListToolStripMenuItem.Name = "removeAllVariablesFromTheShowListToolStripMenuItem";
            this.removeAllVariablesFromTheShowListToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.removeAllVariablesFromTheShowListToolStripMenuItem.Text = "Remove all variables from the \'Show\' list";
            this.removeAllVariablesFromTheShowListToolStripMenuItem.Click += new System.EventHandler(this.removeAllVariablesFromTheShowListToolStripMenuItem_Click);
            // 
            // clearTheDontShowListToolStripMenuItem
            // 
            this.clearTheDontShowListToolStripMenuItem.Name = "clearTheDontShowListToolStripMenuItem";
            this.clearTheDontShowListToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.clearTheDontShowListToolStripMenuItem.Text = "Put all variables back in the \'Show\" list";
            this.clearTheDontShowListToolStripMenuItem.Click += new System.EventHandler(this.clearTheDontShowListToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(369, 6);
            // 
            // repeToolStripMenuItem
            // 
            this.repeToolStripMenuItem.Name = "repeToolStripMenuItem";
            this.repeToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.repeToolStripMenuItem.Text = "Reshow all visible variables once (override \'Show\' list one time)";
            this.repeToolStripMenuItem.Click += new System.EventHandler(this.repeToolStripMenuItem_Click);
            // 
            // reshowVariablesToolStripMenuItem
            // 
            this.reshowVariablesToolStripMenuItem.Name = "reshowVariablesToolStripMenuItem";
            this.reshowVariablesToolStripMenuItem.Size = new System.Drawing.Size(372, 22);
            this.reshowVariablesToolStripMenuItem.Text = "Reshow variables using current \'Show\" list";
            this.reshowVariablesToolStripMenuItem.Click += new System.EventHandler(this.reshowVariablesToolStripMenuItem_Click);
            // 
            // tbxStoppedAt
            // 
            this.tbxStoppedAt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxStoppedAt.BackColor = System.Drawing.Color.White;
            this.tbxStoppedAt.Location = new System.Drawing.Point(887, 29);
            this.tbxStoppedAt.Name = "tbxStoppedAt";
            this.tbxStoppedAt.ReadOnly = true;
            this.tbxStoppedAt.Size = new System.Drawing.Size(103, 22);
            this.tbxStoppedAt.TabIndex = 8;
            // 
            // labelRunStoppedAt
            // 
            this.labelRunStoppedAt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRunStoppedAt.AutoSize = true;
            this.labelRunStoppedAt.Location = new System.Drawing.Point(791, 32);
            this.labelRunStoppedAt.Name = "labelRunStoppedAt";
            this.labelRunStoppedAt.Size = new System.Drawing.Size(96, 16);
            this.labelRunStoppedAt.TabIndex = 9;
            this.labelRunStoppedAt.Text = "Stopped at:";
            // 
            // cbxSourceFiles
            // 
            this.cbxSourceFiles.FormattingEnabled = true;
            this.cbxSourceFiles.Location = new System.Drawing.Point(282, 29);
            this.cbxSourceFiles.MaxDropDownItems = 20;
            this.cbxSourceFiles.Name = "cbxSourceFiles";
            this.cbxSourceFiles.Size = new System.Drawing.Size(504, 24);
            this.cbxSourceFiles.TabIndex = 10;
            this.cbxSourceFiles.SelectedIndexChanged += new System.EventHandler(this.cbxSourceFiles_SelectedIndexChanged);
            // 
            // timerForWatch
            // 
            this.timerForWatch.Enabled = true;
            this.timerForWatch.Interval = 200;
            this.timerForWatch.Tick += new System.EventHandler(this.timerForWatch_Tick);
            // 
            // CatalinaDebuggerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 548);
            this.Controls.Add(this.cbxSourceFiles);
            this.Controls.Add(this.labelRunStoppedAt);
            this.Controls.Add(this.tbxStoppedAt);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(1000, 400);
            this.Name = "CatalinaDebuggerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "  BlackCat      (Source Code debugger for Catalina C)      Version 1.35";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.CatalinaDebuggerForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CatalinaDebuggerForm_PreviewKeyDown);
            this.editorContextMenu.ResumeLayout(false);
            this.bookmarkContextMenu.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.outputPanelContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
