/*
 * Editor command that runs VuGenUtilFunctions.ProcessTransText over the selected text only. Run
 * skips null or whitespace selections. Otherwise the selection is split into lines, and the
 * selected range is replaced with the builder's output when the returned value is positive.
 */
using System;
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using System.Text;

namespace OpticVuGenAddin
{
    using HP.Utt.CodeEditorUtils;
    using OpticUtil;

    public class AddTransactionWebHeaderSelection : UttBaseWpfCommand
    {
        public static bool IsValidCode(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when no editor is active; both condition evaluators also call this to test
        /// the selection.
        /// </summary>
        public static string GetSelectedString()
        {
            var active = UttCodeEditor.GetActiveTextEditor();

            if (active == null)
            {
                return null;
            }

            return active.SelectedText;
        }

        public override void Run()
        {
            var code = GetSelectedString();

            if (IsValidCode(code))
            {
                InsertOpticTransactionHeader(code);
            }
        }

        private void InsertOpticTransactionHeader(string code)
        {
            var editor = UttCodeEditor.GetActiveTextEditor();
            string[] parts = editor.SelectedText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            StringBuilder sb = null;
            var rval = VuGenUtilFunctions.ProcessTransText(parts, out sb);
            if (rval > 0)
            {
                // Replacing by SelectionStart and SelectionLength leaves all text outside the
                // selection untouched.
                editor.Document.Replace(editor.SelectionStart, editor.SelectionLength, sb.ToString());
            }
        }         
    }
}
