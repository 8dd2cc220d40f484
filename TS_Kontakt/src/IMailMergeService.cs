/*
 * Declares a service that gives a template path and merges a list of persons into an output file
 * from a named template.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt
{
    public interface IMailMergeService
    {
        /// <summary>
        /// Gets the template path.
        /// </summary>
        string GetTemplatePath();

        void MailMerge(IList<ts_DataPersonal> persons, string templateFileName, string outputFilename);
    }
}
