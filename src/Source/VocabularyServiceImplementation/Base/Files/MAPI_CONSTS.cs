/*
 * Holds the fixed values of the terminology service: a lazily built table from E and W message
 * codes to their texts, service names, versions and descriptions, the names of the supported match
 * algorithms, and two separate sets of numeric error codes. ERROR_TEXT is the only method;
 * everything else is a static field or constant that other code reads directly. MAPI_CONSTS and
 * VAPI_CONSTS repeat several of the same values as separate fields, so changing one leaves the
 * other as it was. The MAPI and VAPI error codes are numbered independently, and the same number
 * can mean different things in each.
 */
using System;
using System.Collections;

using MinoTia.Tracing;
using System.Reflection;

using MinoTia.HL7.ITS;
using System.Xml.Serialization;


namespace MinoTia.EVS.CTSService
{
    //##98076: Oct 25, 07: Common terminology Service - CTS V3 Browser Operation
    ///<summary>
    /// Constants of the Interface
    /// </summary>   
    public static class MAPI_CONSTS 
    {
        /// <summary>
        /// Looks up the message for a code such as "E001" or "W003", tracing entry and exit like
        /// the methods in Utils.
        /// </summary>
        public static string ERROR_TEXT(string sIndex)
        {
            // Start time kept for the exit trace in finally.
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                // Built on the first call and reused after that. It holds 16 keys, matching the
                // initial capacity: E001–E005, E008–E011, E013, E014 and W002–W006.
                if (_htERROR_TEXT == null)
                {
                    _htERROR_TEXT = new Hashtable(16);
                    // Some texts begin with a space; callers receive each text exactly as stored.
                    _htERROR_TEXT.Add("E001", " Unknown code system The code system isn’t recognized by the service.");
                    _htERROR_TEXT.Add("E002", " Invalid concept code for code system The concept code isn’t valid for the supplied (or implied in the case of CS data types) code system.");
                    _htERROR_TEXT.Add("E003", "Code system not valid for vocabulary domain The code system is recognized by the service, but it isn’t valid for the vocabulary domain and application context");
                    _htERROR_TEXT.Add("E004", "Concept code is not active The concept code is valid for the domain, but it is no longer active. This error occurs only when activeConceptsOnly is true");
                    _htERROR_TEXT.Add("E005", "Concept code is not valid for vocabulary domain The concept code is valid for the code system, but is not allowed in the vocabulary domain and application context");
                    _htERROR_TEXT.Add("E008", "Invalid role name for vocabulary domain The code system and concept code of the qualifier role are legal, but are not valid for the vocabulary domain");
                    _htERROR_TEXT.Add("E009", "Role name must be supplied for vocabulary domain A qualifier was present that didn’t have a name component and it is required for this vocabulary domain");
                    _htERROR_TEXT.Add("E010", "Invalid value for qualifier The qualifier value is a valid concept code, but is not valid in the context of the qualifier");
                    _htERROR_TEXT.Add("E011", "Invalid translation The translation code system and concept code are valid, but it is not a valid translation of the containing concept code");
                    _htERROR_TEXT.Add("E013", "Missing concept code The concept code field is empty");
                    _htERROR_TEXT.Add("E014", "Unknown coding rationale The coding rationale code is not recognized");

                    _htERROR_TEXT.Add("W002", " Code system name doesn’t match code system  The code system name does not match the code system id");
                    _htERROR_TEXT.Add("W003", " Unknown code system version The version is not recognized for the supplied code system");
                    _htERROR_TEXT.Add("W004", " Display name incorrect for concept code The display name is not correct for the supplied concept code");
                    _htERROR_TEXT.Add("W005", " No HL7 translation present None of the translations have a SH (both Source and HL7) or HL7 coding rationale");
                    _htERROR_TEXT.Add("W006", " Concept code is not active The supplied concept code is not active and activeConceptsOnly is TRUE");
                }
            // This inner try covers only the lookup; an exception while building the table passes
            // to the caller, after the exit trace runs.
            try 
            { 
                // Hashtable returns null rather than throwing for an unknown key, so a code not in
                // the table, such as "E006", gives null. Only a null sIndex throws, and the catch
                // turns that into an empty string.
                return (string)_htERROR_TEXT[sIndex];
            } 
            catch 
            { 
                return ""; 				
            } 
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        }

        /// <summary>
        /// Stays null until the first ERROR_TEXT call fills it.
        /// </summary>
        private static Hashtable _htERROR_TEXT = null;

        // ##98076: 4-8-2008: we introduce the following constant in preparation for 
        // the implementation of the includeDesignation flag in 
        // getDescendants, getDescendantsAsVS,getParents, getParentsAsVS,
        // getRoots and getRootsAsVS,  
        public static string designationCode = "textualPresentation";

        /// <summary>
        /// Maximal transitive closure level value.
        /// 0 means no subsumption relationship will be returned.
        /// </summary>
        public static readonly int MAX_LEVEL = 20;
        /// <summary>
        /// MAJOR and MINOR give 1 and 0. They are read-only, unlike the description, name and
        /// version strings below, which are plain static fields that any code can reassign.
        /// </summary>
        public static readonly short MAJOR = 1;
        public static readonly short MINOR = 0;

        /// <summary>
        /// default descriptions for browser
        /// </summary>
        public static string BROWSER_DESCRIPTION = "browser description ";
        /// <summary>
        /// default descriptions for runtime
        /// </summary>
        public static string RUNTIME_DESCRIPTION = "runtime description ";
        /// <summary>
        /// current version of the service
        /// </summary>
        public static string CURRENT_VERSION = "version 0.0.1";

        // ##95805: May 17, 07
        // Updated service names.
        public static string BROWSER_SERVICE_NAME = "browser service name";
        /// <summary>
        /// Holds the same starting text as VAPI_CONSTS.RUNTIME_SERVICE_NAME but is a separate
        /// field.
        /// </summary>
        public static string RUNTIME_SERVICE_NAME = "runtime service name";

        // this is the next release today 15-Sep-2007
        public static string SERVICE_VERSION = "0.1.1.";

        /// <summary>
        /// The only readonly string in this class.
        /// </summary>
        public static readonly string HAS_SUBTYPE_ASSOCIATION = "hasSubtype";

        ///<summary>
        /// Default values and constants
        /// </summary> 
       
        public static string RUNTIME_SERVICE_DESCRIPTION = "CTS MAPI RUNTIME";
        /// <summary>
        /// Not the same field as BROWSER_DESCRIPTION above; the two hold different texts.
        /// </summary>
        public static string BROWSER_SERVICE_DESCRIPTION = "CTS MAPI Browser";
        public static string HL7_RELEASE_VERSION = "hl7 version 1.1";

        /// <summary>
        /// VAPI_CONSTS.supportedMatchAlgorithms holds the same six names, but each class has its
        /// own array, so changing an element here does not change the other.
        /// </summary>
        public static string[] supportedMatchAlgorithms = new string[] {
                "IdenticalIgnoreCase", 
                "StartsWithIgnoreCase", 
                "EndsWithIgnoreCase",  
                "ContainsPhraseIgnoreCase", 
                "FullTextContainsIgnoreCase", 
                "FullTextFuzzyIgnoreCase"
        };

        /// <summary>
        /// Created once when the class is first used and shared by every reader. These fields are
        /// not readonly, so reassigning one changes the value for all later readers.
        /// </summary>
        public static MinoTia.HL7.ITS.ST LEAF_TYPE = new MinoTia.HL7.ITS.ST("L");
        public static MinoTia.HL7.ITS.ST ABSTRACT_TYPE = new MinoTia.HL7.ITS.ST("A");
        public static MinoTia.HL7.ITS.ST SPECIALIZABLE_TYPE = new MinoTia.HL7.ITS.ST("S");
        public static MinoTia.HL7.ITS.BL BL_FALSE = new MinoTia.HL7.ITS.BL(false);
        public static MinoTia.HL7.ITS.BL BL_TRUE = new MinoTia.HL7.ITS.BL(true);

    }

    /// <summary>
    /// Codes run from 0 to 14 with no gaps, and 0 means no error.
    /// </summary>
    public static class MAPI_ERROR_CODES
    {
        public const int NO_ERROR = 0;
        public const int UnknownVocabularyDomain = 1;
        public const int UnknownApplicationContextCode = 2;
        public const int NoApplicableValueSet = 3;
        /// <summary>
        /// These numbers do not line up with VAPI_ERROR_CODES: an unknown code system is 4 here but
        /// 2 there, and 9 means a code system name–id mismatch here but an unknown property code
        /// there. A code must be read against the class that produced it.
        /// </summary>
        public const int UnknownCodeSystem = 4;
        public const int UnknownConceptCode = 5;
        public const int UnknownLanguage = 6;
        public const int NoApplicableDesignationFound = 7;
        public const int UnknownMatchAlgorithm = 8;
        public const int CodeSystemNameIdMismatch = 9;
        public const int UnknownValueSet = 10;
        public const int ValueSetNameIdMismatch = 11;
        public const int ConceptCodeNotInValueSet = 12;

        //##106028: May 28, 08
        public const int InvalidMatchText = 13;
        /// <summary>
        /// The highest MAPI code.
        /// </summary>
        public const int DatabaseError = 14;
    }



/// <summary>
/// Repeats the match algorithm list and the descriptive fields of MAPI_CONSTS with the same
/// starting values. Nothing links the two classes, so each must be changed on its own.
/// </summary>
public static class VAPI_CONSTS
    {
        /// <summary>
        /// A separate array from MAPI_CONSTS.supportedMatchAlgorithms, with the same six names in
        /// the same order.
        /// </summary>
        public static string[] supportedMatchAlgorithms = new string[] {
                "IdenticalIgnoreCase", 
                "StartsWithIgnoreCase", 
                "EndsWithIgnoreCase",  
                "ContainsPhraseIgnoreCase", 
                "FullTextContainsIgnoreCase", 
                "FullTextFuzzyIgnoreCase"
        };

        // ##98076: 4-8-2008: we introduce the following constant in preparation for 
        // the implementation of the includeDesignation flag in 
        // getDescendants, getDescendantsAsVS,getParents, getParentsAsVS,
        // getRoots and getRootsAsVS,  
        public static string designationCode = "textualPresentation";

        /// <summary>
        /// Maximal transitive closure level value.
        /// 0 means no subsumption relationship will be returned.
        /// </summary>
        public static readonly int MAX_LEVEL = 20;
        /// <summary>
        /// Read-only, as in MAPI_CONSTS, and with the same values 1 and 0.
        /// </summary>
        public static readonly short MAJOR = 1;
        public static readonly short MINOR = 0;

        /// <summary>
        /// default descriptions for browser
        /// </summary>
        public static string BROWSER_DESCRIPTION = "browser description ";
        /// <summary>
        /// default descriptions for runtime
        /// </summary>
        public static string RUNTIME_DESCRIPTION = "runtime description ";
        /// <summary>
        /// current version of the service
        /// </summary>
        public static string CURRENT_VERSION = "version 0.0.1";

        // ##95805: May 17, 07
        // Updated service names.
        public static string BROWSER_SERVICE_NAME = "browser service name";
        /// <summary>
        /// The name strings here are not readonly, so any code can reassign them.
        /// </summary>
        public static string RUNTIME_SERVICE_NAME = "runtime service name";
    }

    /// <summary>
    /// Codes run from 0 to 12 with no gaps, and 0 means no error.
    /// </summary>
    public static class VAPI_ERROR_CODES
    {
        public const int NO_ERROR = 0;
        public const int CODE_SYSTEM_NAME_ID_MISMATCH = 1;
        public const int CODE_SYSTEM_UNKNOWN = 2;
        public const int UNKNOWN_LANGUAGE_CODE = 3;
        public const int UNKNOWN_CONCEPT_CODE = 4;
        public const int NO_APPLICABLE_DESIGNATION_FOUND = 5;
        /// <summary>
        /// The VAPI set includes relation, property and MIME-type errors that have no counterpart
        /// in MAPI_ERROR_CODES.
        /// </summary>
        public const int UNKNOWN_RELATION_QUALIFIER = 6;   

        public const int UNKNOWN_RELATIONSHIP_CODE = 7; //<-##95805: Feb 22, 2007
        /// <summary>
        /// This is the one code whose number, 8, matches its MAPI counterpart,
        /// UnknownMatchAlgorithm.
        /// </summary>
        public const int UNKNOWN_MATCH_ALGORITHM = 8; 
        public const int UNKNOWN_PROPERTY_CODE = 9; 
        public const int UNKNOWN_MIME_TYPE_CODE = 10;

        /// <summary>
        /// Its number, 11, differs from the MAPI InvalidMatchText, which is 13.
        /// </summary>
        public const int INVALID_MATCH_TEXT = 11; //<-##96288: March 12, 2007

        //##106028: May 28, 08: unexpected error is reserved for requests that the service 
        // is unable to handle: the error occurs in cases like missing, wrong or mangled 
        // parameters and in cases where VAPI1.0 is not yet implemented
        public const int UNEXPECTED_ERROR = 12; //<-##105202: May 16, 07
    }

}
