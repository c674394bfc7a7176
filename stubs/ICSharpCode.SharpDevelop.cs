// Stand-in for the VuGen host's ICSharpCode.SharpDevelop types that the add-in uses; not the host's code.
namespace ICSharpCode.SharpDevelop
{
    public class FileName
    {
        private readonly string path;

        public FileName(string path)
        {
            this.path = path;
        }

        public override string ToString()
        {
            return path;
        }
    }
}

namespace ICSharpCode.SharpDevelop.Editor
{
    using ICSharpCode.SharpDevelop;

    public interface IDocument
    {
        string Text { get; }

        int TextLength { get; }

        void Replace(int offset, int length, string text);
    }

    public interface ITextEditor
    {
        IDocument Document { get; }

        string SelectedText { get; }

        int SelectionStart { get; }

        int SelectionLength { get; }

        FileName FileName { get; }
    }
}
