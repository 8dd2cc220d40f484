using System.Collections.Generic;
using System.ComponentModel;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
    /// <summary>
    /// Tools und Funktionssammlung für die Anlage eines neuen Adressplanes
    /// </summary>
    class NewAddressPlanTools
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public NewAddressPlanTools()
        {
            // Both data classes use the current connection and the fixed value -100; the display
            // data class is kept but never used in the code shown.
            m_colDal = new ts_DataAddressColumn_C(ts_evt.aktConnection, -100);
            m_contentDal = new ts_DataAddressDisplay_C(ts_evt.aktConnection, -100);
        }

        /// <summary>
        /// Liefert die Spaltendefinitionen für vorgegebene Layout-Art
        /// </summary>
        /// <param name="layout">Art des Layouts</param>
        /// <param name="target">Handelt es sich um die Ziel-Seite? </param>
        /// <param name="castSel">Array von Selektionen, die für diese Spalte sichtbar sein soll</param>
        /// <returns>Sammlung der Spalten</returns>
        public IEnumerable<ts_DataAddressColumn> GetColumns(NewAddressPlanLayout layout,
                                                            bool target, ts_DataAddressPlan.CastSelection castSel)
        {
            // Each call builds fresh column objects, so no column or display instance is shared
            // between the target and the other side or between plans.
            var result = new List<ts_DataAddressColumn>();
            switch (layout)
            {
                case NewAddressPlanLayout.Addresslist:
                    if (target)
                    {
                        result.Add(GetSalutationCol(15));
                        result.Add(GetFirstnameCol(25));
                        result.Add(GetLastnameCol(35, true));
                        result.Add(GetZipcodeCol(15));
                        result.Add(GetCityCol(35));
                        result.Add(GetStreetCol(35, true));
                    }
                    break;
                case NewAddressPlanLayout.Personlist:
                    if (target)
                    {
                        result.Add(GetSalutationCol(15));
                        result.Add(GetFirstnameCol(25));
                        result.Add(GetLastnameCol(35, true));
                        // Only these two cast selections reach the person through a nested path,
                        // so the existing contents are rerouted before the role column is added.
                        if (castSel == ts_DataAddressPlan.CastSelection.AllPersons ||
                            castSel == ts_DataAddressPlan.CastSelection.Actors)
                        {
                            // This loop runs before GetRoleCol, so the role column keeps its own
                            // "role.name" path and is not prefixed with "person.".
                            foreach (ts_DataAddressColumn column in result)
                            {
                                foreach (
                                    ts_DataAddressDisplay display in column.Content)
                                {
                                    // A content path such as "firstname" becomes
                                    // "person.firstname"; academictitle and lastname in the last
                                    // name column are prefixed the same way.
                                    display.ContentPath = "person." + display.ContentPath;
                                }
                            }
                            result.Add(GetRoleCol(25));
                        }
                    }
                    break;
                case NewAddressPlanLayout.Phonelist:
                    if (target)
                    {
                        result.Add(GetSalutationCol(15));
                        result.Add(GetFirstnameCol(25));
                        result.Add(GetLastnameCol(30, true));
                        result.Add(GetPhoneCol(40, false));
                        // The same builder is called twice, so the private and the business phone
                        // differ only in caption appendix and content path.
                        result.Add(GetPhoneCol(40, true));
                        result.Add(GetMobilePhoneCol(40));
                    }
                    else
                    {
                        result.Add(GetFaxCol(15));
                        result.Add(GetMailCol(20));
                    }
                    break;
                case NewAddressPlanLayout.Birthdaylist:
                    if (target)
                    {
                        result.Add(GetSalutationCol(15));
                        result.Add(GetFirstnameCol(25));
                        result.Add(GetLastnameCol(35, true));
                        result.Add(GetBirthdayCol(30));
                    }
                    else
                    {
                        result.Add(GetZipcodeCol(15));
                        result.Add(GetCityCol(35));
                        result.Add(GetStreetCol(35, true));
                    }
                    break;
                // No preset columns for this layout; an empty list is returned for both sides.
                case NewAddressPlanLayout.ContractList:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Role
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetRoleCol(int width)
        {
            return GetNewCol(width, "role.name", Properties.Resources.NewAddressPlanTools_RoleCaption);
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ E-Mail
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetMailCol(int width)
        {
            ts_DataAddressColumn result = GetNewCol(width);
            result.ColumnCaption = Properties.Resources.NewAddressPlanTools_ColumnMail_Caption;
            ts_DataAddressDisplay displaymail = result.Content.Add("emails");
            // The composite of the first display gets a space and the escape sequence backslash-n
            // appended, so the business mail set in the second display follows it.
            displaymail.Composite += " \\n";
            result.Content.Add("emailcoms");
            return result;
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Fax
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetFaxCol(int width)
        {
            ts_DataAddressColumn result = GetNewCol(width);
            result.ColumnCaption = Properties.Resources.NewAddressPlanTools_ColumnFax_Caption;
            ts_DataAddressDisplay displayMail = result.Content.Add("faxs");
            displayMail.Composite += " \\n";
            result.Content.Add("faxcoms");
            return result;
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Telefonnumer (Privat/Geschäftlich)
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <param name="com">handelt es sich um eine geschäftliche Telefonnummer?</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetPhoneCol(int width, bool com)
        {
            ts_DataAddressColumn result = GetNewCol(width);
            result.ColumnCaption = Properties.Resources.NewAddressPlanTools_ColumnPhone_Caption;
            if (com)
            {
                result.ColumnCaption = result.ColumnCaption.AddWithSpace(Properties.Resources.NewAddressPlanTools_ColumnPhone_CommercialAppendix);
                result.Content.Add("phonecoms");
            }
            else
            {
                result.ColumnCaption =
                    result.ColumnCaption.AddWithSpace(Properties.Resources.NewAddressPlanTools_ColumnPhone_PrivateAppendix);
                result.Content.Add("phones");
            }
            return result;
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Mobiltelefonnummer
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetMobilePhoneCol(int width)
        {
            ts_DataAddressColumn result = GetNewCol(width);
            result.ColumnCaption = Properties.Resources.NewAddressPlanTools_ColumnMobilePhone_Caption;
            ts_DataAddressDisplay displayPhone = result.Content.Add("mobilephones");
            displayPhone.Composite += " \\n";
            result.Content.Add("mobilephonecoms");
            return result;
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Geburtstag
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetBirthdayCol(int width)
        {
            return GetNewCol(width, "birthday", Properties.Resources.NewAddressPlanTools_BirthdayCaption);
        }


        /// <summary>
        /// Liefert eine neue Spalte vom Typ Anrede
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetSalutationCol(int width)
        {
            return GetNewCol(width, "title", Properties.Resources.NewAddressPlanTools_TitleCaption);
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Vorname
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetFirstnameCol(int width)
        {
            return GetNewCol(width, "firstname", Properties.Resources.NewAddressPlanTools_FirstnameCaption);
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Lastname
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <param name="withAcademicTitle">Soll der akademische Titel hinzugefügt werden?</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetLastnameCol(int width, bool withAcademicTitle)
        {
            ts_DataAddressColumn result = GetNewCol(width);
            if (withAcademicTitle)
            {
                // The academic title is added before the last name, so it is displayed first,
                // followed by the appended space.
                ts_DataAddressDisplay displayAc = result.Content.Add("academictitle");
                displayAc.Characters += " ";
            }
            result.ColumnCaption = Properties.Resources.NewAddressPlanTools_LastnameCaption;
            result.Content.Add("lastname");
            return result;
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Zipcode
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetZipcodeCol(int width)
        {
            return GetNewCol(width, "zipcode", Properties.Resources.NewAddressPlanTools_ZipCodeCaption);
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ City
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetCityCol(int width)
        {
            return GetNewCol(width, "city", Properties.Resources.NewAddressPlanTools_CityCaption);
        }

        /// <summary>
        /// Liefert eine neue Spalte vom Typ Street
        /// </summary>
        /// <param name="width">Die Spaltenbreite</param>
        /// <param name="withCo">Soll das CO hinzugefügt werden?</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetStreetCol(int width, bool withCo)
        {
            ts_DataAddressColumn result = GetNewCol(width);
            if (withCo)
            {
                // The c/o line is added before the street and ends with a real newline, so the
                // street follows below it.
                ts_DataAddressDisplay displayCo = result.Content.Add("co");
                displayCo.Characters += "\n";
            }
            result.ColumnCaption = Properties.Resources.NewAddressPlanTools_StreetCaption;
            result.Content.Add("street");
            return result;
        }

        /// <summary>
        /// Liefert eine neue Spalte mit der angegebenen Spaltenbreite
        /// </summary>
        /// <param name="width">Breite der Spalte</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetNewCol(int width)
        {
            // All columns are created through the column data class held here, not with new.
            ts_DataAddressColumn result = m_colDal.GetNew();
            result.Width = width;
            return result;
        }

        /// <summary>
        /// Liefert eine neue Spalte mit der angegebenen Spaltenbreite
        /// </summary>
        /// <param name="width">Breite der Spalte</param>
        /// <param name="path">Die Pfadinformation der Containerquelle</param>
        /// <param name="caption">Der Spaltenheader</param>
        /// <returns>Die neue Spalte</returns>
        private ts_DataAddressColumn GetNewCol(int width, [Localizable(false)] string path, string caption)
        {
            // Content is added before the caption is set; the order has no effect here, as both
            // act on the same fresh column.
            ts_DataAddressColumn result = GetNewCol(width);
            result.Content.Add(path);
            result.ColumnCaption = caption;
            return result;
        }

        private readonly ts_DataAddressColumn_C m_colDal;

        private readonly ts_DataAddressDisplay_C m_contentDal;
    }
}
