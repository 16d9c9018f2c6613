using System;
using System.Windows.Forms;
namespace Catalina_Debug_Host
{
    public class WatchForm : Form { public void FillSelectionList() { } public void UpDateWatchedValues() { } }
    public class ReadWriteArraysForm : Form { public void SetVarName(string s) { } public void SetVarLoc(string s) { } public void SetVarType(string s) { } }
    public class ModifyVariableForm : Form { public void SetVarName(string s) { } public void SetVarLoc(string s) { } }
    public class MemoryDump : Form { }
    public class FindForm : Form { public FindForm(EO.WinForm.SyntaxEditor.Editor e) { } }
}
