/*
 * Editor command that cuts the active editor's file path at the last backslash and passes the
 * resulting folder to VuGenUtilFunctions.ProcessDirectory.
 */
using System;
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using OpticUtil;

namespace OpticVuGenAddin
{
    using HP.Utt.CodeEditorUtils;
    using ICSharpCode.SharpDevelop;

    public class AddTransactionWebHeaderProject : UttBaseWpfCommand
    {
        public static bool IsValidCode(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return false;
            }

            return true;
        }

        public override void Run()
        {
            //get file we are in
            var editor = UttCodeEditor.GetActiveTextEditor();
            string filepath = editor.FileName.ToString();
            // For C:\Scripts\Test\Action.c the folder is C:\Scripts\Test; with no backslash the
            // index is -1, and with a leading one it is 0, so nothing is processed in either case.
            int ndx = filepath.LastIndexOf("\\");
            if (ndx > 0)
            {
                string projdir = filepath.Substring(0, ndx);
                VuGenUtilFunctions.ProcessDirectory(projdir);
            }
        }
    }
}
