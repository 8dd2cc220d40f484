/*
 * Settings class, serialized as XML under a named settings entry, that holds the text templates
 * for duty roster change notes.
 */
using System;
using System.Xml.Serialization;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Perso.DutyRosterRelease
{
    [SettingsInfo("DutyRoster", "DutyRosterChangeNoteTemplates")]
    [XmlRoot()]
    public class DutyRosterChangeNoteTemplatesSettings
    {
        public String[] ChangeNoteTemplates { get; set; }
    }
}
