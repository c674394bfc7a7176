// Stand-in for the VuGen host's ICSharpCode.Core types that the add-in uses; not the host's code.
namespace ICSharpCode.Core
{
    /// <summary>
    /// A condition of the add-in manifest; the host hands it to the evaluator that the manifest names.
    /// </summary>
    public class Condition
    {
    }

    public interface IConditionEvaluator
    {
        bool IsValid(object owner, Condition condition);
    }
}
