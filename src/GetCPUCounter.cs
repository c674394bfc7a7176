/*
 * Editor command that inserts script lines that read the total processor-time counter with
 * GetCounter and log its value with lr_log_message.
 */
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using HP.Utt.CodeEditorUtils;

namespace OpticVuGenAddin
{
    public class GetCPUCounter : UttBaseWpfCommand
    {
        public override void Run()
        {
            // In the logged format string %% prints a literal percent sign, while %d receives
            // counterValue.
            SharedFunctions.InsertLines(
                new string[]
                {                
                    @"//Get a performance counter",
                    @"int counterValue = 0;",
                    @"counterValue = GetCounter(""Processor Information(_Total)\\% Processor Time"");",
                    @"lr_log_message(""Processor Information(_Total)\\%% Processor Time: %d"", counterValue);",
                });
        }
    }
}
