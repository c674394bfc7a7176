// Stand-in for the VuGen host's HP.Utt types that the add-in uses, and for its code editor; not the host's code.
namespace HP.Utt.Core
{
    /// <summary>
    /// The add-in imports this namespace but uses nothing in it; this type only makes it exist.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace HP.Utt.UttCore
{
    /// <summary>
    /// A command of the add-in manifest; the host calls Run when the user picks it.
    /// </summary>
    public abstract class UttBaseWpfCommand
    {
        public abstract void Run();
    }
}

namespace HP.Utt.CodeEditorUtils
{
    using ICSharpCode.SharpDevelop.Editor;

    public static class UttCodeEditor
    {
        private static ITextEditor activeTextEditor;

        /// <summary>
        /// Returns the editor that the host made active, or null when none is.
        /// </summary>
        public static ITextEditor GetActiveTextEditor()
        {
            return activeTextEditor;
        }

        public static void SetActiveTextEditor(ITextEditor editor)
        {
            activeTextEditor = editor;
        }
    }
}

namespace HP.Utt.CodeEditor
{
    using ICSharpCode.SharpDevelop;
    using ICSharpCode.SharpDevelop.Editor;

    /// <summary>
    /// The host's code editor: one document held in a string, with a file name and a selection.
    /// </summary>
    public class TextEditor : ITextEditor, IDocument
    {
        public TextEditor(string fileName, string text, int selectionStart, int selectionLength)
        {
            FileName = new FileName(fileName);
            Text = text;
            SelectionStart = selectionStart;
            SelectionLength = selectionLength;
        }

        public IDocument Document
        {
            get { return this; }
        }

        public string Text { get; private set; }

        public int TextLength
        {
            get { return Text.Length; }
        }

        public string SelectedText
        {
            get { return Text.Substring(SelectionStart, SelectionLength); }
        }

        public int SelectionStart { get; }

        public int SelectionLength { get; }

        public FileName FileName { get; }

        public void Replace(int offset, int length, string text)
        {
            Text = Text.Substring(0, offset) + text + Text.Substring(offset + length);
        }
    }
}
