/*
 * Runs each add-in command against a stub TextEditor and checks the text, files or condition
 * results it leaves behind. Open creates the editor and makes it the active one, and this must
 * happen before a command is created, because commands and conditions read the active editor
 * instead of taking it as an argument. Expected texts are built with Lines, so they use the same
 * line separator the editor text is split on.
 */
using System;
using System.IO;
using System.Linq;
using HP.Utt.CodeEditor;
using HP.Utt.CodeEditorUtils;
using HP.Utt.UttCore;
using Xunit;

namespace OpticVuGenAddin.Tests
{
    // The commands work on the one active editor, so these tests share a class and run one at a time.
    public class CommandTests
    {
        /// <summary>
        /// The header copies the transaction line's leading tab and its argument text.
        /// </summary>
        private const string Login = "\tlr_start_transaction(\"Login\");";
        private const string LoginHeader = "\tweb_add_header(\"X-Optic-Transaction\", \"Login\");";

        private static string Lines(params string[] lines)
        {
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// The default name uses backslashes, as the host does. The project test passes a temporary
        /// folder plus "\\Action.c" instead.
        /// </summary>
        private static TextEditor Open(string text, int start = 0, int length = 0, string fileName = "C:\\s\\Action.c")
        {
            var editor = new TextEditor(fileName, text, start, length);
            UttCodeEditor.SetActiveTextEditor(editor);
            return editor;
        }

        /// <summary>
        /// Each row gives a command, the first line of its snippet, and how many lines the snippet
        /// has. The caret sits just after "a" with nothing selected. AddInitialization's 2 lines,
        /// for example, must give 4 lines: "a", the two snippet lines, then "b".
        /// </summary>
        [Theory]
        [InlineData(typeof(AddAppDynamicsCustomEvent), "CreateCustomEvent(", 7)]
        [InlineData(typeof(AddInitialization), "//Initialize Optic", 2)]
        [InlineData(typeof(AddVUserCount), "//Increment VUsers", 2)]
        [InlineData(typeof(GetCPUCounter), "//Get a performance counter", 4)]
        [InlineData(typeof(GetVUserCount), "//Get a performance counter", 4)]
        [InlineData(typeof(ResetVUserCount), "//Reset a performance counter", 2)]
        public void SnippetGoesInAtTheCaretWithOneTab(Type command, string firstLine, int count)
        {
            var editor = Open(Lines("a", "b"), 1);

            ((UttBaseWpfCommand)Activator.CreateInstance(command)).Run();

            string[] lines = editor.Text.Split(Environment.NewLine);
            Assert.Equal(count + 2, lines.Length);
            Assert.Equal("a", lines[0]);
            Assert.Equal("\t" + firstLine, lines[1]);
            // Each snippet line must start with exactly one tab followed by a non-blank char.
            Assert.All(lines.Skip(1).Take(count), line => Assert.Matches("^\t[^\t ]", line));
            Assert.Equal("b", lines[count + 1]);
        }

        [Fact]
        public void SnippetKeepsTheSelectionAndTakesItsIndentation()
        {
            string text = Lines("{", "  \tx = 1;", "}");
            // The selection covers the whole second line. The snippet is expected after that line,
            // with the line kept and its "  \t" indentation reused.
            var editor = Open(text, text.IndexOf(' '), "  \tx = 1;".Length);

            new AddInitialization().Run();

            Assert.Equal(Lines("{", "  \tx = 1;", "  \t//Initialize Optic", "  \tlr_load_dll(\"Optic.dll\");", "}"), editor.Text);
        }

        [Fact]
        public void SelectionGetsAHeaderAfterEachTransaction()
        {
            string logout = "\tlr_start_transaction(\"Logout\");";
            string text = Lines("{", Login, logout, "\tlr_start_transaction(\"Other\");", "}");
            int start = text.IndexOf(Login);
            // The selection runs from the start of Login to the end of the Logout line, so "Other"
            // lies outside it and must get no header.
            var editor = Open(text, start, text.IndexOf(logout) + logout.Length - start);

            new AddTransactionWebHeaderSelection().Run();

            Assert.Equal(Lines("{", Login, LoginHeader, logout, "\tweb_add_header(\"X-Optic-Transaction\", \"Logout\");",
                "\tlr_start_transaction(\"Other\");", "}"), editor.Text);
        }

        [Fact]
        public void FileGetsHeadersOnceWhateverIsSelected()
        {
            // Only "{" is selected, yet the whole file is processed. The header argument is the
            // text between "lr_start_transaction(" and the line's last ")", here
            // lr_eval_string("{name}"), and the four spaces of indentation are kept.
            var editor = Open(Lines("{", Login, "    lr_start_transaction(lr_eval_string(\"{name}\"));", "}"), 0, 1);

            new AddTransactionWebHeaderFile().Run();
            string expected = Lines("{", Login, LoginHeader, "    lr_start_transaction(lr_eval_string(\"{name}\"));",
                "    web_add_header(\"X-Optic-Transaction\", lr_eval_string(\"{name}\"));", "}");
            Assert.Equal(expected, editor.Text);

            // A second run adds nothing, because each transaction line is already followed by its
            // exact header.
            new AddTransactionWebHeaderFile().Run();
            Assert.Equal(expected, editor.Text);

            // An end-transaction line does not contain "lr_start_transaction(", so it gets no
            // header.
            editor = Open(Lines("{", "\tlr_end_transaction(\"Login\", LR_AUTO);", "}"));
            new AddTransactionWebHeaderFile().Run();
            Assert.Equal(Lines("{", "\tlr_end_transaction(\"Login\", LR_AUTO);", "}"), editor.Text);
        }

        [Fact]
        public void ProjectGetsHeadersInEveryScriptFileOfTheFolder()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            // Action.c ends with a line break and vuser_init.c does not, so both endings are
            // checked. globals.h contains a transaction but must stay untouched because it is not
            // a .c file.
            File.WriteAllText(Path.Combine(dir, "Action.c"), Lines("{", Login, "}", ""));
            File.WriteAllText(Path.Combine(dir, "vuser_init.c"), Lines("{", Login, "}"));
            File.WriteAllText(Path.Combine(dir, "globals.h"), Lines(Login, ""));
            // The folder comes from the active editor's file name; the editor's own text is left
            // empty.
            Open("", fileName: dir + "\\Action.c");

            new AddTransactionWebHeaderProject().Run();

            Assert.Equal(Lines("{", Login, LoginHeader, "}", ""), File.ReadAllText(Path.Combine(dir, "Action.c")));
            Assert.Equal(Lines("{", Login, LoginHeader, "}"), File.ReadAllText(Path.Combine(dir, "vuser_init.c")));
            Assert.Equal(Lines(Login, ""), File.ReadAllText(Path.Combine(dir, "globals.h")));
            // The folder is deleted here so the run below meets a folder that no longer exists.
            Directory.Delete(dir, true);

            // A folder that does not exist changes nothing and throws nothing.
            Open("", fileName: dir + "\\Action.c");
            new AddTransactionWebHeaderProject().Run();
        }

        [Fact]
        public void ConditionsHoldOnlyForARealSelection()
        {
            // The condition is expected to hold for the selection "  lr_" but not for "  ", which
            // is only spaces, nor when no editor is active.
            Open("  lr_think_time(1);", 0, 5);
            AssertConditions(true);
            Open("  lr_think_time(1);", 0, 2);
            AssertConditions(false);
            UttCodeEditor.SetActiveTextEditor(null);
            AssertConditions(false);
        }

        private static void AssertConditions(bool selected)
        {
            // Null owner and condition are passed, so the evaluators must not depend on them.
            Assert.Equal(selected, new IsValidCodeSelectedCondition().IsValid(null, null));
            Assert.Equal(!selected, new IsNotValidCodeSelectedCondition().IsValid(null, null));
        }
    }
}
