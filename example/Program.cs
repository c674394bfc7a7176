// Does the VuGen host's part: reads the add-in's manifest, opens a script in the stand-in editor,
// shows the context menu and runs the command picked.
// Usage: SCRIPT.c [SELECTION_START SELECTION_LENGTH] [MENU_ITEM_ID]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using HP.Utt.CodeEditor;
using HP.Utt.CodeEditorUtils;
using HP.Utt.UttCore;
using ICSharpCode.Core;

// With no script path there is nothing to open, so the run stops with exit code 1, as it does for
// a missing file or an id the menu does not show.
if (args.Length == 0)
{
    Console.WriteLine("usage: SCRIPT.c [SELECTION_START SELECTION_LENGTH] [MENU_ITEM_ID]");
    return 1;
}
string script = Path.GetFullPath(args[0]);
if (!File.Exists(script))
{
    Console.WriteLine($"no such script file: {script}");
    return 1;
}
bool selected = args.Length >= 3;
string id = args.Length == 2 || args.Length == 4 ? args[args.Length - 1] : null;

// VuGen gives the file name with backslashes.
var editor = new TextEditor(Path.GetDirectoryName(script) + "\\" + Path.GetFileName(script), File.ReadAllText(script),
    selected ? int.Parse(args[1]) : 0, selected ? int.Parse(args[2]) : 0);
// Condition evaluators and commands get no editor argument; they are expected to read the active
// one from UttCodeEditor, so it is set before any of them is created.
UttCodeEditor.SetActiveTextEditor(editor);

string dir = AppContext.BaseDirectory;
var manifest = XDocument.Load(Path.Combine(dir, "OpticVuGenAddin.addin"));
var import = manifest.Root.Element("Runtime").Element("Import");
var assembly = Assembly.LoadFrom(Path.Combine(dir, import.Attribute("assembly").Value));
// Creates one evaluator instance per manifest name. A name that appears twice makes ToDictionary
// throw.
var evaluators = import.Elements("ConditionEvaluator").ToDictionary(
    e => e.Attribute("name").Value,
    e => (IConditionEvaluator)Activator.CreateInstance(assembly.GetType(e.Attribute("class").Value)));

// A menu item is shown only when every enclosing Condition element's evaluator returns true, so an
// item with no Condition ancestor is always shown. A condition name with no evaluator throws
// KeyNotFoundException.
var shown = manifest.Root.Element("Path").Descendants("MenuItem")
    .Where(item => item.Ancestors("Condition").All(c => evaluators[c.Attribute("name").Value].IsValid(editor, new Condition())))
    .ToList();
foreach (var item in shown)
{
    Console.WriteLine($"{item.Attribute("id").Value}: {item.Attribute("label").Value}");
}
if (id == null)
{
    return 0;
}

// Only shown items can be picked, so an id whose conditions fail is refused.
var picked = shown.FirstOrDefault(item => item.Attribute("id").Value == id);
if (picked == null)
{
    Console.WriteLine($"the menu does not show {id}");
    return 1;
}
((UttBaseWpfCommand)Activator.CreateInstance(assembly.GetType(picked.Attribute("class").Value))).Run();
// The edited text follows the menu listing after one blank line.
Console.WriteLine();
Console.WriteLine(editor.Text);
return 0;
