/*
 * Pairs an AuffTyp with an ABGruppe as one value: two pairs are equal when both parts match under
 * those types' own ==, and the hash is built from both parts' Value.
 */
using System;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;

namespace Jalbeno.Perso.BedarfsPlan
{
	public class AuffTypABGruppe
	{
		private ts_DataAuffTyp m_AuffTyp;
		private ts_DataABGruppe m_ABGruppe;

		public AuffTypABGruppe(ts_DataAuffTyp auffTyp, ts_DataABGruppe aBGruppe)
		{
			Requires.NotNull(auffTyp, "auffTyp");
			Requires.NotNull(aBGruppe, "aBGruppe");

			m_AuffTyp = auffTyp;
			m_ABGruppe = aBGruppe;
		}

		public ts_DataAuffTyp AuffTyp
		{
			get { return m_AuffTyp; }
			set { m_AuffTyp = value; }
		}

		public ts_DataABGruppe ABGruppe
		{
			get { return m_ABGruppe; }
			set { m_ABGruppe = value; }
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// Requires an exact runtime type match, so a derived instance never equals a base one.
			if (GetType() != obj.GetType())
				return false;

			AuffTypABGruppe item = (AuffTypABGruppe)obj;

			if (item.ABGruppe == this.ABGruppe
				&& item.AuffTyp == this.AuffTyp)
			{
				return true;
			}

			return false;
		}

		public static bool operator ==(AuffTypABGruppe c1, AuffTypABGruppe c2)
		{
			// object.Equals handles null on either side before calling the override, so two nulls
			// compare equal.
			return object.Equals(c1, c2);
		}

		public static bool operator !=(AuffTypABGruppe c1, AuffTypABGruppe c2)
		{
			return !(object.Equals(c1, c2));
		}

		public override int GetHashCode()
		{
			// Joins both Value strings with a bar, e.g. 3 and 12 give "3|12".
			return (this.AuffTyp.Value.ToString() + "|" + this.ABGruppe.Value.ToString()).GetHashCode();
		}
	}
}
