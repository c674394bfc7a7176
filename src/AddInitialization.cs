/*
 * Editor command that inserts a comment and an lr_load_dll call for Optic.dll at the current
 * selection, through SharedFunctions.InsertLines.
 */
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using HP.Utt.CodeEditorUtils;

namespace OpticVuGenAddin
{
    public class AddInitialization : UttBaseWpfCommand
    {
        public override void Run()
        {
            SharedFunctions.InsertLines(
                new string[]
                {                
                    @"//Initialize Optic",
                    @"lr_load_dll(""Optic.dll"");",
                });
        }
    }
}
