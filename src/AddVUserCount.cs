/*
 * Editor command that inserts a comment and an IncrementCounter call adding 1 to the
 * LoadRunner(VUsers)\Count counter at the current selection.
 */
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using HP.Utt.CodeEditorUtils;

namespace OpticVuGenAddin
{
    public class AddVUserCount : UttBaseWpfCommand
    {
        public override void Run()
        {
            SharedFunctions.InsertLines(
                new string[]
                {                
                    @"//Increment VUsers",
                    @"IncrementCounter(""LoadRunner(VUsers)\\Count"", 1);",
                });
        }
    }
}
