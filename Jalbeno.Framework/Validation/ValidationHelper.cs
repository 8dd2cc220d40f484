using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Jalbeno.Framework.Validation
{
    /// <summary>Checks an object against the validation attributes (System.ComponentModel.DataAnnotations) of its properties.</summary>
    public static class ValidationHelper
    {
        public static ObjectValidationResult ValidateObject(object instance)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            Validator.TryValidateObject(instance, new ValidationContext(instance, null, null), results, true);
            return new ObjectValidationResult(results.Select(r => r.ErrorMessage).ToList());
        }
    }
}
