/*
 * Defines two grid types that compare by value. GridSelection is an immutable set of column and
 * row bounds, with an Empty value of all -1. GridUnit holds coordinates, a layout and replaceable
 * data. Both override Equals, GetHashCode and the equality operators. GridUnit equality checks
 * data column, data row and the data's Type, while its hash uses only the two coordinates.
 */
using System;

namespace Jalbeno.Framework.Forms.GridManager
{
    public struct GridSelection
    {
        private readonly int m_startColumn;
        private readonly int m_endColumn;
        private readonly int m_startRow;
        private readonly int m_endRow;

        public GridSelection(int startColumn, int endColumn, int startRow, int endRow)
        {
            m_startColumn = startColumn;
            m_endColumn = endColumn;
            m_startRow = startRow;
            m_endRow = endRow;
        }

        public int StartColumn
        {
            get { return m_startColumn; }
        }

        public int EndColumn
        {
            get { return m_endColumn; }
        }

        public int StartRow
        {
            get { return m_startRow; }
        }

        public int EndRow
        {
            get { return m_endRow; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // The exact type check returns false for any other boxed type before the cast below
            // can run.
            if (GetType() != obj.GetType())
                return false;
            return Equals((GridSelection)obj);
        }

        public bool Equals(GridSelection other)
        {
            if (!m_startColumn.Equals(other.StartColumn))
                return false;
            if (!m_endColumn.Equals(other.EndColumn))
                return false;
            if (!m_startRow.Equals(other.StartRow))
                return false;
            if (!m_endRow.Equals(other.EndRow))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Bounds are combined by shifts and OR. For example, (1,2,3,4) gives 1 | (3<<16) |
            // (2<<8) | 4 = 0x30205, so equal selections always hash alike.
            return (m_startColumn | (m_startRow << 16) | (m_endColumn << 8) | m_endRow).GetHashCode();
        }

        /// <summary>
        /// All four bounds are -1 here, and value equality lets callers test for it with ==.
        /// </summary>
        public static readonly GridSelection Empty = new GridSelection(-1, -1, -1, -1);

        public static bool operator==(GridSelection gs1, GridSelection gs2)
        {
            return gs1.Equals(gs2);
        }

        public static bool operator!=(GridSelection gs1, GridSelection gs2)
        {
            return !gs1.Equals(gs2);
        }
    }

    public class GridUnit
    {
        private readonly UnitLayout m_layout;
        private UnitData m_data;
        private readonly UnitCoordinates m_coordinates;

        public GridUnit(UnitCoordinates unitCoordinates, UnitData unitData, UnitLayout unitLayout)
        {
            m_coordinates = unitCoordinates;
            m_layout = unitLayout;
            m_data = unitData;
        }

        public UnitLayout Layout
        {
            get { return m_layout; }
        }

        public UnitData Data
        {
            get { return m_data; }
            // Data is the only settable member, and the hash ignores it, so replacing Data leaves
            // the hash unchanged.
            set { m_data = value; }
        }

        public UnitCoordinates Coordinates
        {
            get { return m_coordinates; }
        }


        public override bool Equals(object o)
        {
            if (ReferenceEquals(o, null))
                return false;
            // The as cast yields null for a non-GridUnit object, and the typed Equals then returns
            // false.
            GridUnit other = o as GridUnit;
            return Equals(other);
        }

        public bool Equals(GridUnit other)
        {
            if (ReferenceEquals(other, null))
                return false;
            // Units differ when exactly one of them has Data, while two units with null Data pass
            // this check.
            if (other.Data != null && Data == null || (other.Data == null && Data != null))
                return false;
            bool comparisonOnUnitType = true;
            // If other.Data is set, the check above guarantees this.Data is set too, so reading
            // Type is only reached when both exist.
            if (other.Data != null)
                comparisonOnUnitType = (other.Data.Type == this.Data.Type);

            return (other.Coordinates.DataColumn == this.Coordinates.DataColumn)
                && (other.Coordinates.DataRow == this.Coordinates.DataRow)
                && comparisonOnUnitType;
        }

        public override int GetHashCode()
        {
            return unchecked((Coordinates.DataColumn.GetHashCode() * 397) ^ Coordinates.DataRow.GetHashCode());
        }

        public static bool operator==(GridUnit u1, GridUnit u2)
        {
            // Checking references first makes two nulls, or one instance compared with itself,
            // equal without calling Equals.
            if (ReferenceEquals(u1, u2)) return true;
            if (ReferenceEquals(u1, null) || ReferenceEquals(u2, null)) return false;
            return u1.Equals(u2);
        }

        public static bool operator!=(GridUnit u1, GridUnit u2)
        {
            return !(u1 == u2);
        }
    }
}
