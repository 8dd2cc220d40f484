/*
 * Immutable holder for a person's number, personal number and name, with value equality over all
 * three fields. WageExportProtocol.PersonWageData reads these values and turns them into strings
 * for the protocol.
 */
using System.Collections.Generic;

namespace Jalbeno.Perso.Export
{
	/// <summary>
	/// Container-Klasse für die Export-Plugins. 
	/// Enthält Personaldaten
	/// </summary>
    public class PersonData
    {
        private readonly int m_personNo;
        private readonly long m_personalNumber;
        private readonly string m_personName;

        #region Public members

        public PersonData(int personNo, long personalNumber, string personName)
        {
            this.m_personNo = personNo;
            this.m_personalNumber = personalNumber;
            this.m_personName = personName;
        }


        public int PersonNo
        {
            get { return m_personNo; }
        }

        public long PersonalNumber
        {
            get { return m_personalNumber; }
        }

        public string PersonName
        {
            get
            {
                return m_personName;
            }
        }
        #endregion

        #region Auto generated

        /// <summary>
        /// Two objects are equal only if the argument is a PersonData and all three values match. A
        /// null or differently typed argument gives false. Names compare by string value, so two
        /// null names count as equal.
        /// </summary>
        public override bool Equals(object value)
        {
            PersonData o = value as PersonData;
            if (o == null) return false;
            return this.PersonNo == o.PersonNo
                && this.PersonalNumber == o.PersonalNumber
                && this.PersonName == o.PersonName;
        }

        /// <summary>
        /// Starts from a fixed seed and, for each field, multiplies the running value and adds that
        /// field's hash. Objects that are equal under Equals therefore get the same code. A null
        /// name adds 0 through EqualityComparer&lt;string&gt;.Default.
        /// </summary>
        public override int GetHashCode()
        {
            var value = 2049903426;
            value = -1521134295 * value + EqualityComparer<int>.Default.GetHashCode(this.PersonNo);
            value = -1521134295 * value + EqualityComparer<long>.Default.GetHashCode(this.PersonalNumber);
            value = -1521134295 * value + EqualityComparer<string>.Default.GetHashCode(this.PersonName);
            return value;
        }
        #endregion
    }
}
