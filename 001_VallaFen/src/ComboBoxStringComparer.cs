using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using VallaFen.Core;
using SelriVex.Comparers;

namespace VallaFen
{
    /// <summary>
    /// Base class for comparers comparing combo box string
    /// </summary>
    public abstract class ComboBoxStringComparer : System.Collections.Generic.IComparer<IObject2Row>
    {
        /// <summary>
        /// Field information
        /// </summary>
        protected FieldInfo m_field_info;

        /// <summary>
        /// Constructor with FieldInfoMethod
        /// </summary>
        /// <param name="fi">FieldInfoMethod</param>
        public ComboBoxStringComparer(FieldInfo fi)
        {
            // The stored field information is never read by Compare.
            m_field_info = fi;
        }

        #region IComparer<IObject2Row> Members

        /// <summary>
        /// Compares ComboBoxString values
        /// </summary>
        /// <param name="x">First object</param>
        /// <param name="y">Second object</param>
        /// <returns>Result in range -1..+1</returns>
        public int Compare(IObject2Row x, IObject2Row y)
        {
            // Order comes only from ComboBoxString, so rows with equal strings compare as 0 and a
            // null ComboBoxString on x throws.
            return x.ComboBoxString.CompareTo(y.ComboBoxString);
        }

        #endregion
    }

}
