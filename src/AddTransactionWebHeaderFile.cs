/*
 * Editor command that rewrites the whole active script with VuGenUtilFunctions.ProcessTransText.
 * Run reads the full document and stops on null or whitespace text. Otherwise the text is split
 * into lines and processed, and the document is swapped for the builder's output only when a
 * positive value comes back.
 */
using System;
using ICSharpCode.SharpDevelop.Editor;
using HP.Utt.UttCore;
using HP.Utt.CodeEditor;
using System.Text;
using OpticUtil;

namespace OpticVuGenAddin
{
    using HP.Utt.CodeEditorUtils;

    public class AddTransactionWebHeaderFile : UttBaseWpfCommand
    {
        /// <summary>
        /// Null, empty or whitespace-only text counts as invalid, and null is what an absent editor
        /// yields.
        /// </summary>
        public static bool IsValidCode(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the whole document, so Run ignores any selection.
        /// </summary>
        public static string GetDocumentText()
        {
            var active = UttCodeEditor.GetActiveTextEditor();

            if (active == null)
            {
                return null;
            }

            return active.Document.Text;
        }

        public override void Run()
        {
            var code = GetDocumentText();

            if (IsValidCode(code))
            {
                InsertOpticTransactionHeader(code);
            }
        }

        private void InsertOpticTransactionHeader(string code)
        {
            var editor = UttCodeEditor.GetActiveTextEditor();
            // On Windows the separator is \r\n, so "a\r\nb\r\n" splits into "a", "b" and a
            // trailing empty string, which None keeps.
            string[] parts = editor.Document.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            StringBuilder sb = null;
            var rval = VuGenUtilFunctions.ProcessTransText(parts, out sb);
            if (rval > 0)
            {
                // One Replace over the range from 0 to TextLength swaps the entire text in a
                // single edit.
                editor.Document.Replace(0, editor.Document.TextLength, sb.ToString());
            }
        }
    }
}
