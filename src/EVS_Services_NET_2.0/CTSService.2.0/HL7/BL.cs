using System;


namespace MinoTia.HL7.ITS
{
    /// <summary>
    /// HL7 v3 ITS boolean (BL).
    /// </summary>
    public class BL
    {
        /// <summary>
        /// The boolean.
        /// </summary>
        public bool value;

        /// <summary>
        /// Stores the flag as given. The field stays publicly writable.
        /// </summary>
        public BL(bool value)
        {
            this.value = value;
        } // BL()
    } // BL
}
