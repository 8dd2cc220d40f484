using System.Collections.Generic;

namespace Jalbeno.Framework.Validation
{
    /// <summary>The outcome of validating an object: the messages of the rules it breaks.</summary>
    public class ValidationResult
    {
        public ValidationResult(IList<string> errors)
        {
            ValidationErrors = errors;
        }

        public IList<string> ValidationErrors { get; private set; }

        public bool IsValid
        {
            get { return ValidationErrors.Count == 0; }
        }
    }
}
