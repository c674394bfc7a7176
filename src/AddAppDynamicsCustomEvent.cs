/*
 * Editor command that inserts a CreateCustomEvent call, with each of its six quoted string
 * arguments on its own line, through SharedFunctions.InsertLines.
 */
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using HP.Utt.CodeEditorUtils;

namespace OpticVuGenAddin
{
    public class AddAppDynamicsCustomEvent : UttBaseWpfCommand
    {
        public override void Run()
        {
            // Each array entry becomes one indented line, and the doubled quotes in these verbatim
            // strings come out as single quotes in the script.
            SharedFunctions.InsertLines(
                new string[]
                {                
                    @"CreateCustomEvent(",
                    @"""https://controller URL"",",
                    @"""your_username>@customer1:your_password"",",
                    @"""Application Name"",",
                    @"""INFO"",",
                    @"""OPTIC"",",
                    @"""Load Test - Start"");"
                 });
        }
    }
}
