using System;


namespace MinoTia.HL7.ITS
{
    /// <summary>
    /// HL7 v3 ITS character string (ST).
    /// </summary>
    public class ST
    {
        /// <summary>
        /// The string.
        /// </summary>
        public string value;

        /// <summary>
        /// Stores the reference as given. A null stays null.
        /// </summary>
        public ST(string value)
        {
            this.value = value;
        } // ST()
    } // ST
}
