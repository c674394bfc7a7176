/*
 * Two condition evaluators test the current editor selection. The first is true when the selection
 * has non-whitespace text, and the second is true in exactly the other cases, including when no
 * editor is active.
 */
using HP.Utt.Core;
using ICSharpCode.Core;

namespace OpticVuGenAddin
{
    public class IsValidCodeSelectedCondition : IConditionEvaluator
    {
        public bool IsValid(object owner, Condition condition)
        {
            return string.IsNullOrWhiteSpace(AddTransactionWebHeaderSelection.GetSelectedString()) == false;
        }
    }

    public class IsNotValidCodeSelectedCondition : IConditionEvaluator
    {
        public bool IsValid(object owner, Condition condition)
        {
            return string.IsNullOrWhiteSpace(AddTransactionWebHeaderSelection.GetSelectedString());
        }
    }
}
