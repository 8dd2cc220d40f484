using System.Collections.Generic;

namespace Jalbeno.Framework.Validation
{
    /// <summary>The messages of the validation attributes an object does not meet; valid without any.</summary>
    public class ObjectValidationResult
    {
        public ObjectValidationResult(IList<string> validationErrors)
        {
            ValidationErrors = validationErrors;
        }

        public IList<string> ValidationErrors { get; private set; }

        public bool IsValid
        {
            get { return ValidationErrors.Count == 0; }
        }
    }
}
