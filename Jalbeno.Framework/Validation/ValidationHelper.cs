using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Jalbeno.Framework.Validation
{
    /// <summary>Validates objects by the validation attributes of their properties ([Required], ...).</summary>
    public static class ValidationHelper
    {
        public static ValidationResult ValidateObject(object value)
        {
            var results = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            Validator.TryValidateObject(value, new ValidationContext(value, null, null), results, true);
            return new ValidationResult(results.Select(r => r.ErrorMessage).ToList());
        }

        /// <summary>The messages of the result, one a line, for a dialog.</summary>
        public static string GetDialogErrorMessage(ValidationResult result)
        {
            return string.Join(Environment.NewLine, result.ValidationErrors);
        }
    }
}
