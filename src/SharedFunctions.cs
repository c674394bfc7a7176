/*
 * Builds indented script lines and writes them in place of the active editor's selection; each
 * snippet command calls InsertLines.
 */
namespace OpticVuGenAddin
{
    using HP.Utt.CodeEditorUtils;
    using ICSharpCode.SharpDevelop.Editor;
    using System;
    using System.Linq;
    using System.Text;
    using OpticUtil;

    public class SharedFunctions
    {
        internal static void InsertLines(string[] lines)
        {
            var editor = UttCodeEditor.GetActiveTextEditor();
            StringBuilder sb = new StringBuilder();
            // The indent is a tab when nothing is selected, otherwise whatever
            // GetLinePrefixSpacesTabs derives from the selection.
            string prefixspacestabs = (String.IsNullOrEmpty(editor.SelectedText)) ? "\t" : VuGenUtilFunctions.GetLinePrefixSpacesTabs(editor.SelectedText);
            string endtrailer = String.Empty;
            // The selection is written back first, then a line break. With no selection and lines
            // "a","b", the output on Windows is "\r\n\ta\r\n\tb", with no break after the last
            // line.
            sb.AppendLine(editor.SelectedText);
            for (int i = 0;i < lines.Length; i++)
            {
                sb.Append(prefixspacestabs);
                sb.Append(lines[i]);
                endtrailer = (i == lines.Length-1) ? string.Empty : Environment.NewLine; 
                sb.Append(endtrailer);
            }
            editor.Document.Replace(editor.SelectionStart, editor.SelectionLength, sb.ToString());
        }
    }
}
