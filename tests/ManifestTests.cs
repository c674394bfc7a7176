/*
 * Loads the add-in manifest copied beside the test assembly and checks it against the add-in
 * assembly, found through SharedFunctions. It expects exactly 2 condition evaluators and 9 menu
 * items, each class name resolving to a type of the right base. Every Condition must also name a
 * declared evaluator, which the sample host needs for its lookup.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HP.Utt.UttCore;
using ICSharpCode.Core;
using Xunit;

namespace OpticVuGenAddin.Tests
{
    public class ManifestTests
    {
        [Fact]
        public void ManifestNamesTheAddinsCommandsAndConditions()
        {
            var manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "OpticVuGenAddin.addin")).Root;
            var assembly = typeof(SharedFunctions).Assembly;
            var evaluators = manifest.Descendants("ConditionEvaluator").ToList();
            var items = manifest.Descendants("MenuItem").ToList();

            Assert.Equal(2, evaluators.Count);
            Assert.Equal(9, items.Count);
            // A misspelled class name makes GetType return null, and IsAssignableFrom(null) is
            // false, so the test fails.
            Assert.All(evaluators, e => Assert.True(typeof(IConditionEvaluator).IsAssignableFrom(assembly.GetType(e.Attribute("class").Value))));
            Assert.All(items, i => Assert.True(typeof(UttBaseWpfCommand).IsAssignableFrom(assembly.GetType(i.Attribute("class").Value))));
            // The names used by Condition elements must all be among the declared evaluator names.
            Assert.Subset(evaluators.Select(e => e.Attribute("name").Value).ToHashSet(),
                manifest.Descendants("Condition").Select(c => c.Attribute("name").Value).ToHashSet());
        }
    }
}
