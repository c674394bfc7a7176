/*
 * Editor command that inserts script lines declaring counterValue, reading
 * LoadRunner(VUsers)\Count with GetCounter and logging it, through SharedFunctions.InsertLines.
 */
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using HP.Utt.CodeEditorUtils;

namespace OpticVuGenAddin
{
    public class GetVUserCount : UttBaseWpfCommand
    {
        public override void Run()
        {
            // The verbatim strings keep \\ as two characters, which the C script then reads as one
            // backslash in the counter name.
            SharedFunctions.InsertLines(
                new string[]
                {                
                    @"//Get a performance counter",
                    @"int counterValue = 0;",
                    @"counterValue = GetCounter(""LoadRunner(VUsers)\\Count"");",
                    @"lr_log_message(""LoadRunner(VUsers)\\Count: %d"", counterValue);",
                });
        }
    }
}
