/*
 * Interprets the imported PERSON_GENDER text as a gender code or, if it is none of the listed
 * codes, as a salutation looked up in the basic-data cache.
 */
using System;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    public class GenderImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_GENDER"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // Upper-casing first lets input such as "herr" or "Frau" match the upper-case lists
            // below.
            value = value.ToUpper();

            if (value.EqualsAny(new string[] { "HERR", "HERRN", "-1", "1", "M", "MÄNNLICH" }))
            {
                person.GeschlechtId = -1;
            }
            else if (value.EqualsAny(new string[] { "FRAU", "0", "1", "F", "W", "WEIBLICH" }))
            {
                person.GeschlechtId = 0;
            }
            else
            {
                // Any other text, e.g. "DR.", is compared against each salutation's
                // AnschriftAnrede. With no match, FirstOrDefault sets DataAnrede to null, and
                // GeschlechtId stays unchanged on this path.
                person.DataAnrede = ts_evt.BasicCache
                                        .GetData_C<ts_DataAnrede_C>(ts_BasicData.Anrede)
                                        .FirstOrDefault(anrede => anrede.AnschriftAnrede.EqualsIC(value));
            }
        }
    }
}
