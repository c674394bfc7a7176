/*
 * Editor command that inserts a comment and a ResetCounter call setting LoadRunner(VUsers)\Count
 * to 0 at the current selection.
 */
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using HP.Utt.CodeEditorUtils;

namespace OpticVuGenAddin
{
    public class ResetVUserCount : UttBaseWpfCommand
    {
        public override void Run()
        {
            SharedFunctions.InsertLines(
                new string[]
                {                
                    @"//Reset a performance counter",
                    @"ResetCounter(""LoadRunner(VUsers)\\Count"", 0);",
                });
        }
    }
}
