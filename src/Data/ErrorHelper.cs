/*
 * Keeps a process-wide table of numbered design warnings and errors for a reverse osmosis
 * flowsheet, holding a message string and an on/off flag for each code. It also checks a computed
 * design against feed-source and element limits and sets those flags. The short constants are
 * indices into two parallel static arrays sized by MAX_ERRORS, and InitializeErrors must fill the
 * messages before GetErrorMessage reads them. SetError, ClearErrors and ClearAllErrors change the
 * shared flags and TestError reads them. VerifyProcess walks each RO pass, bank and element, sets
 * or clears flags through these calls, rebuilds the master and fatal flags, and returns whether
 * the design passed, with flags persisting between calls until cleared.
 */
using System;
using System.Data;
using System.Collections;
using AppUI.Utility;
namespace AppUI.Data
{
    // Holds the error messages.
    class ErrorHelper
    {
        /// <summary>
        /// Index 0 is a summary flag, not a condition of its own. SetError turns it on whenever any
        /// other code is set, and VerifyProcess rebuilds it at the end from codes 1 and up.
        /// SetError rejects codes below 1, so this flag cannot be raised directly through SetError,
        /// though TestError can read it.
        /// </summary>
        public const short ERROR_MASTER = 0;
        /// <summary>
        /// Only set indirectly. SetError raises it after ERROR_MAX_WEGSTEIN_ITERS, and
        /// VerifyProcess writes it straight into boolError when the pH, feed pressure, vessel
        /// differential pressure or element differential pressure flag is on.
        /// </summary>
        public const short ERROR_FATAL = 1;
        public const short ERROR_MAX_WEGSTEIN_ITERS = 2;
        /// <summary>
        /// A nested alias, so callers can name the iteration-limit code as
        /// ErrorTypes.MaxIterationsExceeded. It has the same value, 2, so both names select the
        /// same slot in both arrays.
        /// </summary>
        public static class ErrorTypes { public const short MaxIterationsExceeded = ERROR_MAX_WEGSTEIN_ITERS; }
        /// <summary>
        /// Codes 3 to 10 cover first-pass concentrate scaling. VerifyProcess judges the LSI and
        /// SDSI codes only while checking the first pass, and it picks among the salt codes by pass
        /// index.
        /// </summary>
        public const short ERROR_HI_LSI = 3;
        public const short ERROR_HI_SDSI = 4;
        public const short ERROR_HI_CASO4 = 5;
        public const short ERROR_HI_BASO4 = 6;
        public const short ERROR_HI_SRSO4 = 7;
        public const short ERROR_HI_SIO2 = 8;
        public const short ERROR_HI_CAF2 = 9;
        public const short ERROR_HI_CAPO4 = 10;

        /// <summary>
        /// The _2 codes belong to the second pass, and VerifyProcess selects them when its pass
        /// index is 1. InitializeErrors builds most of their text from the first-pass message by
        /// replacing the pass wording.
        /// </summary>
        public const short ERROR_HI_CASO4_2 = 11;
        public const short ERROR_HI_BASO4_2 = 12;
        public const short ERROR_HI_SRSO4_2 = 13;
        public const short ERROR_HI_SIO2_2 = 14;
        public const short ERROR_HI_CAF2_2 = 15;
        public const short ERROR_HI_CAPO4_2 = 16;

        /// <summary>
        /// The _3 codes are the third-pass counterparts, chosen when the pass index is 2. Each
        /// salt's code is exactly six above its _2 code, which is six above the first-pass code;
        /// for example CaSO4 is 5, 11 and 17.
        /// </summary>
        public const short ERROR_HI_CASO4_3 = 17;
        public const short ERROR_HI_BASO4_3 = 18;
        public const short ERROR_HI_SRSO4_3 = 19;
        public const short ERROR_HI_SIO2_3 = 20;
        public const short ERROR_HI_CAF2_3 = 21;
        public const short ERROR_HI_CAPO4_3 = 22;

        /// <summary>
        /// Codes 23 to 27 are hardware limits that VerifyProcess checks per bank. ERROR_HI_PRESS,
        /// ERROR_HI_DP, ERROR_HI_PH and ERROR_HI_ELEMDP also switch on ERROR_FATAL at the end of
        /// VerifyProcess. ERROR_HI_TEMP does not.
        /// </summary>
        public const short ERROR_HI_PRESS = 23;
        public const short ERROR_HI_DP = 24;
        public const short ERROR_HI_TEMP = 25;
        public const short ERROR_HI_PH = 26;
        public const short ERROR_HI_ELEMDP = 27;

        public const short ERROR_HI_RECOV = 28;
        public const short ERROR_HI_SDI_FLUX = 29;

        /// <summary>
        /// VerifyProcess treats ERROR_RESET differently from every other code. When it is the only
        /// flag on besides the master flag, the design still passes. InitializeErrors writes its
        /// message through the literal index 30 rather than through this name.
        /// </summary>
        public const short ERROR_RESET = 30;

        /// <summary>
        /// The stripper codes come in four positions, Feed, Inter, PreProduct and Product, for each
        /// of CO2, NH3 and H2S. They are numbered consecutively in that order, so a gas's Product
        /// code is always three above its Feed code.
        /// </summary>
        public const short ERROR_HI_CO2_Feed = 31;
        public const short ERROR_HI_CO2_Inter = 32;
        public const short ERROR_HI_CO2_PreProduct = 33;
        public const short ERROR_HI_CO2_Product = 34;

        public const short ERROR_HI_NH3_Feed = 35;
        public const short ERROR_HI_NH3_Inter = 36;
        public const short ERROR_HI_NH3_PreProduct = 37;
        public const short ERROR_HI_NH3_Product = 38;

        public const short ERROR_HI_H2S_Feed = 39;
        public const short ERROR_HI_H2S_Inter = 40;
        public const short ERROR_HI_H2S_PreProduct = 41;
        public const short ERROR_HI_H2S_Product = 42;

        public const short ERROR_HI_HARDNESS_EDI = 43;
        public const short ERROR_HI_SIO2_EDI = 44;
        public const short ERROR_HI_CL_EDI = 45;
        public const short ERROR_HI_INLET_FLOW_EDI = 46;


        /// <summary>
        /// The zero-flow codes name the unit whose inlet flow was zero. Each message reads as a
        /// warning that the inlet flow is 0.
        /// </summary>
        public const short ERROR_ZERO_FLOW_STRIPPER_IP = 47;
        public const short ERROR_ZERO_FLOW_STRIPPER_PREPROD = 48;
        public const short ERROR_ZERO_FLOW_STRIPPER_PROD = 49;
        public const short ERROR_ZERO_FLOW_DOSE_IP = 50;
        public const short ERROR_ZERO_FLOW_DOSE_PREPROD = 51;
        public const short ERROR_ZERO_FLOW_DOSE_PROD = 52;
        public const short ERROR_ZERO_FLOW_EDI_PROD = 53;

        /// <summary>
        /// Codes 54 to 59 are conditions and codes 60 to 65 are the matching suggestions, paired in
        /// the same order and each six higher. For example, ERROR_HI_PRESS_WX (54) pairs with
        /// ERROR_LOWER_PRESS_WX (60), and ERROR_LOW_SYS_FLOW_WX (57) pairs with
        /// ERROR_INC_SYS_FLOW_WX (63).
        /// </summary>
        public const short ERROR_HI_PRESS_WX = 54;
        public const short ERROR_LOW_PRESS_WX = 55;
        public const short ERROR_LOW_DP_PRESS_WX = 56;
        public const short ERROR_LOW_SYS_FLOW_WX = 57;
        public const short ERROR_HI_FLOW_WX = 58;
        public const short ERROR_HI_MEMB_DP_WX = 59;

        public const short ERROR_LOWER_PRESS_WX = 60;
        public const short ERROR_INC_PRESS_WX = 61;
        public const short ERROR_INC_DP_PRESS_WX = 62;
        public const short ERROR_INC_SYS_FLOW_WX = 63;
        public const short ERROR_LOWER_FLOW_WX = 64;
        public const short ERROR_LOWER_MEMB_DP_WX = 65;
        /// <summary>
        /// ERROR_HI_SDI is raised on the first pass only. Codes 67 to 78 are the design-guideline
        /// checks for feeds other than RO permeate. Codes 99 to 110 mirror them one for one, each
        /// 32 higher, for RO-permeate feed. VerifyProcess chooses between the two sets at each
        /// check by comparing feed_src with FeedSourceEnum.RO_Permeate.
        /// </summary>
        public const short ERROR_HI_SDI = 66;
        public const short ERROR_HI_PERM_FLUX = 67;
        public const short ERROR_HI_LEAD_ELEM_FLUX = 68;
        public const short ERROR_HI_RECOVERY_AT_18_GFD = 69;
        public const short ERROR_HI_RECOVERY_AT_12_GFD = 70;
        /// <summary>
        /// The feed-flow and concentrate-flow codes are ordered 16, 8, 4 and 2.5 inch. The
        /// CONC_FLOW codes are set when an element's corrected concentrate flow falls below the
        /// feed source's minimum for that diameter.
        /// </summary>
        public const short ERROR_HI_FEED_FLOW_16_DIA = 71;
        public const short ERROR_HI_FEED_FLOW_8_DIA = 72;
        public const short ERROR_HI_FEED_FLOW_4_DIA = 73;
        public const short ERROR_HI_FEED_FLOW_25_DIA = 74;
        public const short ERROR_HI_CONC_FLOW_16_DIA = 75;
        public const short ERROR_HI_CONC_FLOW_8_DIA = 76;
        public const short ERROR_HI_CONC_FLOW_4_DIA = 77;
        public const short ERROR_HI_CONC_FLOW_25_DIA = 78;

        /// <summary>
        /// Each dosing family has Feed, After, Inter, PreProduct and Product codes numbered
        /// consecutively, plus a Product1 code taken from the range 122 to 125. Numbering is
        /// therefore not contiguous within a family, and any new code must still stay below
        /// MAX_ERRORS.
        /// </summary>
        public const short ERROR_LOW_PH_Feed = 79;
        public const short ERROR_LOW_PH_After = 80;
        public const short ERROR_LOW_PH_Inter = 81;
        public const short ERROR_LOW_PH_PreProduct = 82;
        public const short ERROR_LOW_PH_Product = 83;
        public const short ERROR_LOW_PH_Product1 = 122;

        public const short ERROR_LOW_HARD_Feed = 84;
        public const short ERROR_LOW_HARD_After = 85;
        public const short ERROR_LOW_HARD_Inter = 86;
        public const short ERROR_LOW_HARD_PreProduct = 87;
        public const short ERROR_LOW_HARD_Product = 88;
        public const short ERROR_LOW_HARD_Product1 = 123;

        public const short ERROR_LOW_ALK_Feed = 89;
        public const short ERROR_LOW_ALK_After = 90;
        public const short ERROR_LOW_ALK_Inter = 91;
        public const short ERROR_LOW_ALK_PreProduct = 92;
        public const short ERROR_LOW_ALK_Product = 93;
        public const short ERROR_LOW_ALK_Product1 = 124;

        public const short ERROR_HI_HARD_Feed = 94;
        public const short ERROR_HI_HARD_After = 95;
        public const short ERROR_HI_HARD_Inter = 96;
        public const short ERROR_HI_HARD_PreProduct = 97;
        public const short ERROR_HI_HARD_Product = 98;
        public const short ERROR_HI_HARD_Product1 = 125;

        public const short ERROR_HI_PERM_FLUX_ROPERM = 99;
        public const short ERROR_HI_LEAD_ELEM_FLUX_ROPERM = 100;
        public const short ERROR_HI_RECOVERY_AT_18_GFD_ROPERM = 101;
        public const short ERROR_HI_RECOVERY_AT_12_GFD_ROPERM = 102;
        public const short ERROR_HI_FEED_FLOW_16_DIA_ROPERM = 103;
        public const short ERROR_HI_FEED_FLOW_8_DIA_ROPERM = 104;
        public const short ERROR_HI_FEED_FLOW_4_DIA_ROPERM = 105;
        public const short ERROR_HI_FEED_FLOW_25_DIA_ROPERM = 106;
        public const short ERROR_HI_CONC_FLOW_16_DIA_ROPERM = 107;
        public const short ERROR_HI_CONC_FLOW_8_DIA_ROPERM = 108;
        public const short ERROR_HI_CONC_FLOW_4_DIA_ROPERM = 109;
        public const short ERROR_HI_CONC_FLOW_25_DIA_ROPERM = 110;

        /// <summary>
        /// The EDI feed-quality codes continue the EDI group that starts at 43. Most of their
        /// messages state that the EDI calculation was not performed.
        /// </summary>
        public const short ERROR_HI_TEA_EDI = 111;
        public const short ERROR_HI_TEC_EDI = 112;
        public const short ERROR_HI_ALKALINITY_EDI = 113;
        public const short ERROR_HI_CHARGE_BALANCE_EDI = 114;
        public const short ERROR_HI_CONDUCTIVITY_EDI = 115;
        public const short ERROR_HI_PERM_FLUX_MODIFIED = 116;
        /// <summary>
        /// VerifyProcess sets the RO1, RO2 and RO3 codes on pass index 0, 1 and 2 respectively. It
        /// does so when that pass's Globals flux value, converted to internal units, exceeds the
        /// MaxPermFlux loaded for that pass.
        /// </summary>
        public const short ERROR_HI_AVEG_PERM_FLUX_RO1 = 117;
        public const short ERROR_HI_AVEG_PERM_FLUX_RO2 = 118;
        public const short ERROR_HI_AVEG_PERM_FLUX_RO3 = 119;
        public const short ERROR_LOW_TEMP_EDI = 120;
        public const short ERROR_HIGH_TEMP_EDI = 121;
        public const short ERROR_DOSING_TARGET_pH = 126;

        /// <summary>
        /// VerifyProcess sets ERROR_ELEMENT_PERM_FLOW when any element's converted permeate flow is
        /// exactly zero. It sets the Fe, Mn and STRUVITE codes only while checking the first pass.
        /// </summary>
        public const short ERROR_ELEMENT_PERM_FLOW = 127;
        public const short ERROR_HI_RECOVERY_BET_12_18_GFD = 128;
        public const short ERROR_HI_RECOVERY_BET_12_18_GFD_ROPERM = 129;
        public const short ERROR_HI_Fe = 130;
        public const short ERROR_HI_Mn = 131;
        public const short ERROR_HI_STRUVITE = 132;
        public const short ERROR_GUARANTEE_SILICA = 133;
        /// <summary>
        /// One past the highest code (133). It is the length of both arrays and the exclusive upper
        /// bound in every range check, so a new code must be numbered below it or this value must
        /// be raised.
        /// </summary>
        public const short MAX_ERRORS = 134;

        // Holds the error messages associated with each code.
        public static string[] strErrorMsg = new string[MAX_ERRORS];

        // Array of boolean flags for each error code.
        public static bool[] boolError = new bool[MAX_ERRORS];

        public const bool boolCHECKTP = true;
        /// <summary>
        /// ClearAllErrors resets this to false together with every error flag.
        /// </summary>
        public static bool boolBadCalc = false;
        public static bool bIsP_NetNeg = false;

        // Clear the error message flags.
        public static void ClearAllErrors()
        {
            // Clears every flag from 0 through MAX_ERRORS - 1, including the master and fatal
            // flags, and resets boolBadCalc. The message strings and bIsP_NetNeg are left
            // unchanged. VerifyProcess only clears the saturation codes it re-evaluates. Callers
            // that want a fresh verification therefore need to run this first, or earlier
            // temperature, pressure and guideline flags carry over.
            short i = 0;
            for (i = 0; i < MAX_ERRORS; i++)
            {
                boolError[i] = false;
            }
            boolBadCalc = false;
        }

        public static void ClearErrors(short nError)
        {
            // Clears one flag and nothing else, so the master flag stays on even when the last
            // real flag is cleared; VerifyProcess rebuilds it at its end. There is no range check
            // here, so the caller must pass a code from 0 to MAX_ERRORS - 1, or the array access
            // throws IndexOutOfRangeException.
            boolError[nError] = false;
        }

        // Return the string with the error message.
        public static string GetErrorMessage(short nError)
        {
            // Codes outside 0 to MAX_ERRORS - 1 return an empty string instead of an exception.
            // The | operator evaluates both comparisons, which gives the same answer as || for
            // these two bool tests.
            if (nError < 0 | nError >= MAX_ERRORS)
            {
                return string.Empty;
            }

            // Removes trailing whitespace, including the newline that many messages end with. The
            // slot must already be filled by InitializeErrors, because the array starts with null
            // entries.
            return strErrorMsg[nError].TrimEnd();
        }

        // Initialize the error messages.
        public static void InitializeErrors()
        {
            // Fills the messages by code. Several messages are built in two steps, with a plain
            // assignment followed by a += continuation, so the assignment for a code must come
            // first. Every code starts with a plain assignment, so calling this method again
            // rebuilds each message from scratch instead of appending twice.
            strErrorMsg[ERROR_MASTER] = "An error has occurred. Please view the Errors window.";
            strErrorMsg[ERROR_MAX_WEGSTEIN_ITERS] = "FATAL ERROR: Maximum Recycle Iterations Exceeded" + "\n\n" + "The problem solution has failed to converge within the maximum specified " + " number of iterations. It is possible that a recycle stream is becoming " + " more and more concentrated, or that the iterations are oscillating.";
            strErrorMsg[ERROR_HI_LSI] = "WARNING!! High LSI. LSI > 0.0. Concentrate CaCO3" + "> saturation." + "\n\n" + " The LSI (Langelier Saturation Index) for the system concentrate is a positive number. This means " + "CaCO3 precipitation, and  subsequent loss of membrane productivity in the system as " + " designed is likely.\n";

            strErrorMsg[ERROR_HI_LSI] += " A number of system design options exist to avoid CaCO3 " + " saturation, including: 1) lower the system recovery, " + " 2) acidify the feed by dosing with sulfuric, hydrochloric, " + " or other acid, 3) decrease the calcium concentration in the " + " feed by IX softening, 4) decrease the calcium and alkalinity " + " in the feed by lime or lime-soda ash softening, " + " 5) reduce the likelihood of CaCO3 precipitation by injecting " + " a scale inhibitor in the feed (consult with cleaning chemical companies for " + "system design with scale inhibitors).\n";


            // Like the LSI text, this message is completed by the += on the following statement.
            // The derived-message section below never copies it, so it exists only at code 4.
            strErrorMsg[ERROR_HI_SDSI] = "WARNING!! High Stiff Davis Index. SDSI > 0.0. Concentrate CaCO3 > " + "saturation." + "\n\n" + " The SDSI (Stiff & Davis Stability Index) for the system concentrate is a positive " + "number. This means CaCO3 precipitation, and subsequent loss  of membrane productivity " + "in the system, as designed is likely. " + " A number of system design options exist to avoid CaCO3 saturation; " + " including 1) lower the system recovery, 2) acidify the feed by dosing with sulfuric, " + "hydrochloric, or other acid, decrease the calcium ";


            strErrorMsg[ERROR_HI_SDSI] += " concentration in the feed by IX softening, 4) decrease the calcium and alkalinity " + "in the feed by lime or lime-soda ash softening, " + " 5) reduce the likelyhood of CaCO3 precipitation by injecting a scale " + "inhibitor in the feed (consult with cleaning chemical companies for " + " system design with scale inhibitors).\n";

            // The phrase "1st Pass" in this text is what the Replace calls further down look for
            // to produce the second- and third-pass messages. Editing that wording changes the
            // derived messages for codes 11 and 17 as well.
            strErrorMsg[ERROR_HI_CASO4] = "WARNING!! Concentrate CaSO4 exceeds saturation in 1st Pass Conc." + "\n\n" + " The ion product (IP) for Ca++ and SO4 - - in the concentrate is higher than the " + "solubility product (KSP) for calcium sulfate. This means CaSO4 precipitation, and subsequent " + " loss of membrane productivity in the system as designed is likely. ";
            strErrorMsg[ERROR_HI_CASO4] += " A number of system design options exist to avoid CaSO4 saturation, including: 1) " +
                    "lower the system recovery, 2) decrease the calcium concentration in the " +
                    " feed by lime or lime-soda ash softening, 3) allow CaSO4 upto 2.5 times saturation by injecting " +
                    "a scale inhibitor in the feed (consult with cleaning chemical companies for " +
                    "system design with scale inhibitors).\n";

            // Struvite has only this one code and no pass variants, matching VerifyProcess, which
            // raises it on the first pass only.
            strErrorMsg[ERROR_HI_STRUVITE] = "WARNING!! Concentrate Struvite exceeds saturation " +
                    "\n\n";

            // The BaSO4 base text also carries "1st Pass Conc." and is completed by the next
            // statement. It must be finished before the Replace calls that copy it into codes 12
            // and 18.
            strErrorMsg[ERROR_HI_BASO4] = "WARNING!! Concentrate BaSO4 exceeds saturation in 1st Pass Conc." + "\n\n" +
                " The ion product (IP) for Ba++ and SO4 - - in the concentrate " +
                " is higher than the solubility product (KSP) for barium sulfate. This means BaSO4 precipitation, and subsequent loss of ";

            strErrorMsg[ERROR_HI_BASO4] += " membrane productivity in the system, as designed is likely. " +
                " A number of system design options exist to avoid BaSO4 " +
                " saturation; including 1) lower the system recovery, 2) decrease the Ba++ concentration " +
                "in the feed by IX , 3) allow BaSO4 " +
                " concentrations up to 40x saturation by injecting a scale " +
                " inhibitor in the feed (consult with cleaning chemical " +
                " companies for system design with scale inhibitors).\n";

            strErrorMsg[ERROR_HI_SRSO4] = "WARNING!! Concentrate SrSO4 exceeds saturation in 1st Pass Conc." + "\n\n" +
                " The ion product (IP) for Sr++ and SO4 - - in the concentrate " +
                " is higher than the solubility product (KSP) for strontium sulfate. This means SrSO4 precipitation, and subsequent loss of ";

            strErrorMsg[ERROR_HI_SRSO4] += " membrane productivity in the system, as designed is likely. " +
                " A number of system design options exist to avoid SrSO4 saturation; " +
                "including 1) lower the system recovery, " +
                " 2) decrease the Sr++ concentration in the feed by IX , " +
                " 3) allow SrSO4 concentrations up to 25x saturation by " +
                "injecting a scale inhibitor in the feed (consult with cleaning chemical " +
                "companies for system design with scale inhibitors).\n";

            // Unlike the other salt messages, the silica text contains no pass wording. That is
            // why the second- and third-pass silica slots further down are filled by plain
            // assignment instead of by Replace.
            strErrorMsg[ERROR_HI_SIO2] = "WARNING!! Concentrate SiO2 exceeds saturation " + "\n\n" +
                " The solubility limit for silica, as defined in ASTM method " +
                " D 4993-89, was exceeded in the concentrate stream for system. " +
                " This means SiO2 precipitation, and subsequent loss of " +
                " membrane productivity in the system, as designed is likely. " +
                " A number of system design options exist to avoid SiO2 " +
                " saturation; including 1) lower the system recovery, 2) decrease the SiO2 concentration in the feed with lime plus soda-ash";

            strErrorMsg[ERROR_HI_SIO2] += " softening with either magnesium oxide or sodium aluminate added 2) allow SiO2 concentrations up to 1.25x saturation by " +
                "injecting a scale " +
                " inhibitor in the feed (consult with cleaning chemical " +
                "companies for system design with scale inhibitors) " +
                "3) increase the solubility of SiO2 by increasing" +
                " temperature (solubility is increased or decreased by " +
                "approximately 2 mg/L per degree centigrade), " +
                "4) increasing the solubility of SiO2 by adjusting " +
                "feed pH (solubility increases BELOW pH = 7 and " +
                "also increases ABOVE pH = 7.8).\n";

            // The CaF2 and CaPO4 base texts both contain "1st Pass". Their second- and third-pass
            // versions are derived below in the same way as the sulfate messages.
            strErrorMsg[ERROR_HI_CAF2] = "WARNING!! Concentrate CaF2 exceeds saturation in 1st Pass Conc." + "\n\n" +
                " The ion product (IP) for Ca++ and F - - in the concentrate " +
                " is higher than the solubility product (KSP) for CaF2. This means CaF2 precipitation, and subsequent loss of ";

            strErrorMsg[ERROR_HI_CAF2] += " membrane productivity in the system, as designed is likely. " +
                " A number of system design options exist to avoid CaF2 " +
                "saturation; including 1) lower the system recovery, " +
                " 2) decrease the Ca++ concentration in the feed by lime or " +
                "lime-soda ash softening ";

            strErrorMsg[ERROR_HI_CAPO4] = "WARNING!! Concentrate CaPO4 exceeds saturation in 1st Pass Conc.(Based on Argo Analyzer results)" + "\n\n" +
                " The ion product (IP) for Ca++ and PO4 - - in the concentrate " +
                " is higher than the solubility product (KSP) for CaPO4. This means CaPO4 precipitation, and subsequent loss of ";

            strErrorMsg[ERROR_HI_CAPO4] += " membrane productivity in the system, as designed is likely. " +
                " A number of system design options exist to avoid CaPO4 " +
                "saturation; including 1) lower the system recovery, " +
                " 2) decrease the Ca++ concentration in the feed by lime or " +
                "lime-soda ash softening ";

            // Derived messages must be assigned after their base text is complete, including the
            // += continuation. String.Replace returns a new string, so for example the CaSO4 text
            // "1st Pass Conc." becomes "2nd Pass Conc." in code 11 and "3rd Pass Conc." in code
            // 17, while code 5 keeps the original.
            strErrorMsg[ERROR_HI_CASO4_2] = strErrorMsg[ERROR_HI_CASO4].Replace("1st Pass", "2nd Pass");
            strErrorMsg[ERROR_HI_CASO4_3] = strErrorMsg[ERROR_HI_CASO4].Replace("1st Pass", "3rd Pass");

            strErrorMsg[ERROR_HI_BASO4_2] = strErrorMsg[ERROR_HI_BASO4].Replace("1st Pass", "2nd Pass");
            strErrorMsg[ERROR_HI_BASO4_3] = strErrorMsg[ERROR_HI_BASO4].Replace("1st Pass", "3rd Pass");

            strErrorMsg[ERROR_HI_SRSO4_2] = strErrorMsg[ERROR_HI_SRSO4].Replace("1st Pass", "2nd Pass");
            strErrorMsg[ERROR_HI_SRSO4_3] = strErrorMsg[ERROR_HI_SRSO4].Replace("1st Pass", "3rd Pass");

            // Codes 8, 14 and 20 now refer to the same string instance. Because strings are
            // immutable, reassigning one of these slots later does not change the others.
            strErrorMsg[ERROR_HI_SIO2_2] = strErrorMsg[ERROR_HI_SIO2];
            strErrorMsg[ERROR_HI_SIO2_3] = strErrorMsg[ERROR_HI_SIO2];

            // The Fe and Mn messages have no pass variants. VerifyProcess raises them only on the
            // first pass and only when an ArgoAnalyzer mode is on.
            strErrorMsg[ERROR_HI_Fe] = "WARNING!! Concentrate Fe exceeds saturation (Based on Argo Analyzer results)" + "\n\n";
            strErrorMsg[ERROR_HI_Mn] = "WARNING!! Concentrate Mn exceeds saturation (Based on Argo Analyzer results)" + "\n\n";

            strErrorMsg[ERROR_HI_CAF2_2] = strErrorMsg[ERROR_HI_CAF2].Replace("1st Pass", "2nd Pass");
            strErrorMsg[ERROR_HI_CAF2_3] = strErrorMsg[ERROR_HI_CAF2].Replace("1st Pass", "3rd Pass");

            strErrorMsg[ERROR_HI_CAPO4_2] = strErrorMsg[ERROR_HI_CAPO4].Replace("1st Pass", "2nd Pass");
            strErrorMsg[ERROR_HI_CAPO4_3] = strErrorMsg[ERROR_HI_CAPO4].Replace("1st Pass", "3rd Pass");

            // The high-pressure text is completed by the following += statement. VerifyProcess
            // raises this code when a bank's feed pressure exceeds the element's MaxPress value.
            strErrorMsg[ERROR_HI_PRESS] = "FATAL ERROR!! System feed pressure exceeds element limit. \n\n" +
                " Please change design! " +
                "The applied feed pressure exceeds the limit recommended " +
                " for at least one of the elements selected. Operation above " +
                "the maximum pressure can result in element " +
                " damage, specifically, collapsed permeate channels, which " +
                " will result in loss of element permeate productivity. ";

            strErrorMsg[ERROR_HI_PRESS] += " Excessive pressure can also cause central tube collapse and " +
                " subsequent element failure. " +
                " To reduce the operating pressure for the system; " +
                " 1) increase the number of elements in the system, 2) reduce " +
                " the system recovery, or 3) increase the system feed temperature. \n";

            // VerifyProcess raises this code when a bank's pressure drop exceeds the element's
            // MaxVesselDP value, or a fixed fallback when that value is missing.
            strErrorMsg[ERROR_HI_DP] = "FATAL ERROR!! Vessel Differential Pressure Exceeds Limits\n\n" +
                " The pressure drop across the elements in a vessel exceeds " +
                " the limit for the element. This means that the feed flow to " +
                " the vessel is excessive and element damage, specifically " +
                " 'telescoping', or central tube collapse, or outershell collapse may occur and subsequent membrane failure is likely. " +
                " There are a number of ways to reduce the feed flow, and " +
                " therefore pressure drop across the element including; " +
                " 1) increase the system recovery, 2) increase the number of " +
                " pressure vessels in the system, 3) change to a larger diameter " +
                "element.\n";

            // VerifyProcess raises this code when Globals.Temperature exceeds the element's
            // MaxTemperature or the fixed ceiling of 70 it applies to every element.
            strErrorMsg[ERROR_HI_TEMP] = "FATAL ERROR!! Temperature Limit Exceeded!\n\n" +
                " The temperature of the feed stream for this system exceeds the limit for the " +
                " element model selected. Exposure to excessive temperature " +
                "can cause irreversible " +
                " loss of membrane productivity and/or element damage. " +
                "For temperatures above 35 C, " +
                " cellulose acetate models are not recommended. For operation above 50 C, contact " +
                " an Branolia representative for information on Desal Duratherm (tm) brand " +
                " elements.";
            // VerifyProcess raises this code when the pass feed pH falls outside the range for the
            // element type. The ranges are 4 to 11, 3 to 9, or 5 to 6.5.
            strErrorMsg[ERROR_HI_PH] = "FATAL ERROR!! Feed pH is outside of normal operating Limits!\n\n" +
                " The pH for this feed stream is outside the range recommended for the model " +
                " element. Exposure to pH extremes can cause irreversible damage to the " +
                "elements. " +
                " For cellulose acetate membrane elements, hydrolysis damages the element " +
                "with  decreasing pH below 5.0 & increasing pH above 6.5. If the pH of the feed is " +
                " outside the acceptable range, the feed pH must be adjusted by the addition of " +
                "acid  (H2SO4, HCL, or other) or alkalinity (lime, soda-ash, NaOH, or other base).\n";

            strErrorMsg[ERROR_HI_RECOV] = "WARNING!! Element Recovery is too high for normal operation.\n\n" +
                " The recovery for at least one of the element in the system is above the maximum recommended for " +
                " that model. " +
                "Above the maximum recovery, the element will not have sufficient " +
                " turbulence at the membrane surface to operate optimally. This can cause low " +
                " membrane productivity, increased fouling from sparingly soluble salts, and reduced " +
                " salt rejection. Reduce the element recovery in the system design by any number of " +
                " methods including; 1) decrease the system recovery, 2) increase the number of " +
                " elements in each vessel and reduce the number of vessels in the system, 3) " +
                " increase the number of elements in the system, or 4) reduce the system " +
                "permeate  flow for the same number of elements. \n\n" +
                "Select <YES> button to see more information on limits.";

            strErrorMsg[ERROR_HI_SDI_FLUX] = "WARNING!! Element flux higher than we recommend with this SDI\n\n" +
                "Excessive fouling may occur causing higher operating costs due to more frequent " +
                "shutdowns and element cleanings. Reduce the element flux by " +
                "1) increasing the number of elements in the system while holding the permeate " +
                "capacity the same, 2) decrease the permeate flow from the system for the same number " +
                "of elements, or 3) reduce the system recovery.\n\n" +
                "Select <YES> button to see more information on limits.";
            // ERROR_FATAL has its message assigned here, although SetError and VerifyProcess raise
            // it only indirectly.
            strErrorMsg[ERROR_FATAL] = "FATAL ERROR!! Win Flows has detected a error that makes this design INVALID.\n\n" +
                " Most likely the project parameters are outside of normal system operating " +
                "conditions.  " +
                "Try changing the design recovery or flow rates or array. Alternately use Auto Design. High pH, high temperature, or applied pressure greater than the element maximum can " +
                " cause this error. Adjust the pH, cool the feedwater, and/or add more elements.";

            strErrorMsg[ERROR_ELEMENT_PERM_FLOW] = "WARNING!! The Permeate Flow Rate for at least one element is zero." + "\n";
            // Index 30 is the ERROR_RESET slot, written here by its number rather than by its
            // name.
            strErrorMsg[30] = "WARNING!! - The feed water analysis was balanced with added Na or Cl.";
            // VerifyProcess raises ERROR_HI_ELEMDP by comparing the pressure drop of the element
            // at position 0 of each bank with the element's MaxDP value.
            strErrorMsg[ERROR_HI_ELEMDP] = "FATAL ERROR!! ELEMENT Differential Pressure Exceeds Limits\n\n" +
                " The pressure drop across the first element exceeds " +
                "the limit for the element. This means that the feed flow to " +
                "the vessel is excessive and element damage, specifically " +
                "'telescoping', or central tube collapse, or outershell collapse may occur and subsequent membrane failure is likely. " +
                "There are a number of ways to reduce the feed flow, and " +
                "therefore pressure drop across the element " +
                " including; 1) increase the system recovery, 2) increase the number of " +
                "pressure vessels in the system, 3) change to a larger diameter " +
                "element.";
            // Messages for codes 31 to 42 follow the same pattern for each gas and stripper
            // position, so a new position needs one line per gas.
            strErrorMsg[ERROR_HI_CO2_Feed] = "WARNING!! High CO2 in Feed Stripper. Target CO2 is greater than inlet CO2.\n";
            strErrorMsg[ERROR_HI_CO2_Inter] = "WARNING!! High CO2 in Inter Stripper. Target CO2 is greater than inlet CO2.\n";
            strErrorMsg[ERROR_HI_CO2_PreProduct] = "WARNING!! High CO2 in PreProduct Stripper. Target CO2 is greater than inlet CO2.\n";
            strErrorMsg[ERROR_HI_CO2_Product] = "WARNING!! High CO2 in Product Stripper. Target CO2 is greater than inlet CO2.\n";

            strErrorMsg[ERROR_HI_NH3_Feed] = "WARNING!! High Ammonia in Feed Stripper. Target Ammonia is greater than inlet Ammonia.\n";
            strErrorMsg[ERROR_HI_NH3_Inter] = "WARNING!! High Ammonia in Inter Stripper. Target Ammonia is greater than inlet Ammonia.\n";
            strErrorMsg[ERROR_HI_NH3_PreProduct] = "WARNING!! High Ammonia in PreProduct Stripper. Target Ammonia is greater than inlet Ammonia.\n";
            strErrorMsg[ERROR_HI_NH3_Product] = "WARNING!! High Ammonia in Product Stripper. Target Ammonia is greater than inlet Ammonia.\n";

            strErrorMsg[ERROR_HI_H2S_Feed] = "WARNING!! High H2S in Feed Stripper. Target H2S is greater than inlet H2S.\n";
            strErrorMsg[ERROR_HI_H2S_Inter] = "WARNING!! High H2S in Inter Stripper. Target H2S is greater than inlet H2S.\n";
            strErrorMsg[ERROR_HI_H2S_PreProduct] = "WARNING!! High H2S in PreProduct Stripper. Target H2S is greater than inlet H2S.\n";
            strErrorMsg[ERROR_HI_H2S_Product] = "WARNING!! High H2S in Product Stripper. Target H2S is greater than inlet H2S.\n";

            // The EDI feed messages and the EDI temperature messages further down report that the
            // EDI calculation was skipped. None of them is raised anywhere in this class.
            strErrorMsg[ERROR_HI_HARDNESS_EDI] = "WARNING!! High Hardness in EDI Feed. EDI Calculation has not been performed.\n";
            strErrorMsg[ERROR_HI_SIO2_EDI] = "WARNING!! High Silica in EDI Feed. EDI Calculation has not been performed.\n";
            strErrorMsg[ERROR_HI_CL_EDI] = "WARNING!! High Chloride in EDI Feed. EDI Calculation has not been performed.\n";
            strErrorMsg[ERROR_HI_INLET_FLOW_EDI] = "ERROR!! High Inlet Flow in EDI Feed. EDI Calculation has not been performed.\n";

            strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_IP] = "WARNING!! The inlet flow to Interpass Stripper is 0.\n";
            strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_PREPROD] = "WARNING!! The inlet flow to Pre Product Stripper is 0.\n";
            strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_PROD] = "WARNING!! The inlet flow to Product Stripper is 0.\n";
            strErrorMsg[ERROR_ZERO_FLOW_DOSE_IP] = "WARNING!! The inlet flow to Interpass Doser is 0.\n";
            strErrorMsg[ERROR_ZERO_FLOW_DOSE_PREPROD] = "WARNING!! The inlet flow to Pre Product Doser is 0.\n";
            strErrorMsg[ERROR_ZERO_FLOW_DOSE_PROD] = "WARNING!! The inlet flow to Product Doser is 0.\n";
            strErrorMsg[ERROR_ZERO_FLOW_EDI_PROD] = "WARNING!! The inlet flow to EDI is 0.\n";

            strErrorMsg[ERROR_HI_PRESS_WX] = "WARNING!! WeX - The Inlet Pressure of RO is High. WeX Calculation has not been performed.\n";
            strErrorMsg[ERROR_LOW_PRESS_WX] = "WARNING!! The Permeate Outlet Pressure of WeX is Low. WeX Calculation has not been performed.\n";
            strErrorMsg[ERROR_LOW_DP_PRESS_WX] = "WARNING!! The LP Discharge Pressure of WeX is Low. WeX Calculation has not been performed.\n";
            strErrorMsg[ERROR_LOW_SYS_FLOW_WX] = "WARNING!! The System Flow to WeX is Low. WeX Calculation has not been performed.\n";
            strErrorMsg[ERROR_HI_FLOW_WX] = "WARNING!! The WeX is near High Flow Limit. WeX Calculation has not been performed.\n";
            strErrorMsg[ERROR_HI_MEMB_DP_WX] = "WARNING!! WeX - The Membrane Differential Pressure is High. WeX Calculation has not been performed.\n";

            strErrorMsg[ERROR_LOWER_PRESS_WX] = "Suggestion!! WeX - Lower the Inlet Pressure of RO.\n";
            strErrorMsg[ERROR_INC_PRESS_WX] = "Suggestion!! Increase the Permeate Outlet Pressure of WeX.\n";
            strErrorMsg[ERROR_INC_DP_PRESS_WX] = "Suggestion!! Increase the LP Discharge Pressure of WeX.\n";
            strErrorMsg[ERROR_INC_SYS_FLOW_WX] = "Suggestion!! Increase the System Flow or Lower Recovery to WeX.\n";
            strErrorMsg[ERROR_LOWER_FLOW_WX] = "Suggestion!! Lower the Capacity Margin in WORKEXCHMODELS Table in Database.\n";
            strErrorMsg[ERROR_LOWER_MEMB_DP_WX] = "Suggestion!! Verify the Membrane Differential Pressure.\n";

            // These guideline messages pair with the non-permeate checks in VerifyProcess. The
            // _ROPERM messages further down say the same for RO-permeate feed.
            strErrorMsg[ERROR_HI_SDI] = "WARNING!! High SDI in Feed Water.\nRefer to Design Guidelines to see the typical range and high limit of SDI value for different Feed Sources.";
            strErrorMsg[ERROR_HI_PERM_FLUX] = "WARNING!! High Permeate Flux for at least one Element.\nRefer to design guidelines to see typical range and high limit value for different Feed Sources.";
            strErrorMsg[ERROR_HI_LEAD_ELEM_FLUX] = "WARNING!! The lead element Flux is higher than specified in Design Guidelines.\nRefer to Design Guidelines to see the typical range and high limit of lead element flux for different Feed Sources.";
            strErrorMsg[ERROR_HI_RECOVERY_AT_18_GFD] = "WARNING!! Recovery for at least one element exceeds the limit specified.\nRefer to Design Guidelines for the maximum recovery at flux greater than 18 GFD.";
            strErrorMsg[ERROR_HI_RECOVERY_AT_12_GFD] = "WARNING!! Recovery for at least one element exceeds the limit specified.\nRefer to Design Guidelines for the maximum recovery at flux less than 12 GFD.";
            strErrorMsg[ERROR_HI_FEED_FLOW_16_DIA] = "WARNING!! The feed flow rate to at least one element is higher than recommended.\nRefer to Design Guidelines for maximum feed flow to a 16\" diameter element";
            strErrorMsg[ERROR_HI_FEED_FLOW_25_DIA] = "WARNING!! The feed flow rate to at least one element is higher than recommended.\nRefer to Design Guidelines for maximum feed flow to a 2.5\" diameter element";
            strErrorMsg[ERROR_HI_FEED_FLOW_4_DIA] = "WARNING!! The feed flow rate to at least one element is higher than recommended.\nRefer to Design Guidelines for maximum feed flow to a 4\" diameter element";
            strErrorMsg[ERROR_HI_FEED_FLOW_8_DIA] = "WARNING!! The feed flow rate to at least one element is higher than recommended.\nRefer to Design Guidelines for maximum feed flow to a 8\" diameter element";
            strErrorMsg[ERROR_HI_CONC_FLOW_16_DIA] = "WARNING!! Conc Flow rate of at least one element is low.\nRefer to Design Guidelines for minimum conc flow for a 16\" diameter element";
            strErrorMsg[ERROR_HI_CONC_FLOW_25_DIA] = "WARNING!! Conc Flow rate of at least one element is low.\nRefer to Design Guidelines for minimum conc flow for a 2.5\" diameter element";
            strErrorMsg[ERROR_HI_CONC_FLOW_4_DIA] = "WARNING!! Conc Flow rate of at least one element is low.\nRefer to Design Guidelines for minimum conc flow for a 4\" diameter element";
            strErrorMsg[ERROR_HI_CONC_FLOW_8_DIA] = "WARNING!! Conc Flow rate of at least one element is low.\nRefer to Design Guidelines for minimum conc flow for a 8\" diameter element";
            strErrorMsg[ERROR_HI_PERM_FLUX_MODIFIED] = "WARNING!! The Permeate Flux of at least one Element is higher than recommended.\nRefer to design guidelines to see typical range and high limit value for different Feed Sources.";
            strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO1] = "WARNING!! The Average Permeate Flux for RO1 is higher than recommended.\nRefer to design guidelines to see typical range and high limit value for different Feed Sources.";
            strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO2] = "WARNING!! The Average Permeate Flux for RO2 is higher than recommended.\nRefer to design guidelines to see typical range and high limit value for different Feed Sources.";
            strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO3] = "WARNING!! The Average Permeate Flux for RO3 is higher than recommended.\nRefer to design guidelines to see typical range and high limit value for different Feed Sources.";
            // Each dosing message names its position in capitals. Codes 79 to 98 keep the same
            // Feed, After, Inter, PreProduct, Product order as the constants.
            strErrorMsg[ERROR_LOW_PH_Feed] = "WARNING!! FEED DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_PH_After] = "WARNING!! AFTER DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_PH_Inter] = "WARNING!! INTER DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_PH_PreProduct] = "WARNING!! PREPRODUCT DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_PH_Product] = "WARNING!! PRODUCT DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_HARD_Feed] = "WARNING!! FEED DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_HARD_After] = "WARNING!! AFTER DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_HARD_Inter] = "WARNING!! INTER DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_HARD_PreProduct] = "WARNING!! PREPRODUCT DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_HARD_Product] = "WARNING!! PRODUCT DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_ALK_Feed] = "WARNING!! FEED DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_ALK_After] = "WARNING!! AFTER DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_ALK_Inter] = "WARNING!! INTER DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_ALK_PreProduct] = "WARNING!! PREPRODUCT DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_LOW_ALK_Product] = "WARNING!! PRODUCT DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_HI_HARD_Feed] = "WARNING!! FEED DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_HI_HARD_After] = "WARNING!! AFTER DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_HI_HARD_Inter] = "WARNING!! INTER DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_HI_HARD_PreProduct] = "WARNING!! PREPRODUCT DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_HI_HARD_Product] = "WARNING!! PRODUCT DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
            strErrorMsg[ERROR_HI_PERM_FLUX_ROPERM] = "WARNING!! The Permeate Flux of at least one Element is higher than recommended.\nRefer to design guidelines to see typical range and high limit value for RO Permeate.";
            strErrorMsg[ERROR_HI_LEAD_ELEM_FLUX_ROPERM] = "WARNING!! The Flux of at least one element is higher than recommended.\nRefer to Design Guidelines to see the typical range and high limit of lead element flux for RO Permeate.";
            strErrorMsg[ERROR_HI_RECOVERY_AT_18_GFD_ROPERM] = "WARNING!! Recovery for at least element exceeds the limit recommended.\nRefer to Design Guidelines for the maximum recovery at flux greater than 18 GFD for RO Permeate.";
            strErrorMsg[ERROR_HI_RECOVERY_AT_12_GFD_ROPERM] = "WARNING!! Recovery for at least one element exceeds the limit recommended.\nRefer to Design Guidelines for the maximum recovery at flux less than 12 GFD for RO Permeate.";
            strErrorMsg[ERROR_HI_FEED_FLOW_16_DIA_ROPERM] = "WARNING!! Feed Flow rate to at least one element is higher.\nRefer to Design Guidelines for maximum feed flow to a 16\" diameter element for RO Permeate.";
            strErrorMsg[ERROR_HI_FEED_FLOW_25_DIA_ROPERM] = "WARNING!! Feed Flow rate to at least one element is higher.\nRefer to Design Guidelines for maximum feed flow to a 2.5\" diameter element for RO Permeate.";
            strErrorMsg[ERROR_HI_FEED_FLOW_4_DIA_ROPERM] = "WARNING!! Feed Flow rate to at least one element is higher.\nRefer to Design Guidelines for maximum feed flow to a 4\" diameter element for RO Permeate.";
            strErrorMsg[ERROR_HI_FEED_FLOW_8_DIA_ROPERM] = "WARNING!! Feed Flow rate to at least one element is higher.\nRefer to Design Guidelines for maximum feed flow to a 8\" diameter element for RO Permeate.";
            strErrorMsg[ERROR_HI_CONC_FLOW_16_DIA_ROPERM] = "WARNING!! Conc Flow rate of at least one element is low.\nRefer to Design Guidelines for minimum conc flow for a 16\" diameter element for RO Permeate.";
            strErrorMsg[ERROR_HI_CONC_FLOW_25_DIA_ROPERM] = "WARNING!! Conc Flow rate of at least one element is low.\nRefer to Design Guidelines for minimum conc flow for a 2.5\" diameter element for RO Permeate.";
            strErrorMsg[ERROR_HI_CONC_FLOW_4_DIA_ROPERM] = "WARNING!! Conc Flow rate of at least one element is low.\nRefer to Design Guidelines for minimum conc flow for a 4\" diameter element for RO Permeate.";
            strErrorMsg[ERROR_HI_CONC_FLOW_8_DIA_ROPERM] = "WARNING!! Conc Flow rate of at least one element is low.\nRefer to Design Guidelines for minimum conc flow for a 8\" diameter element for RO Permeate";

            strErrorMsg[ERROR_HI_TEA_EDI] = "WARNING!! High TEA in EDI Feed. EDI Calculation has not been performed.\n";
            strErrorMsg[ERROR_HI_TEC_EDI] = "WARNING!! High TEC in EDI Feed. EDI Calculation has not been performed.\n";
            strErrorMsg[ERROR_HI_ALKALINITY_EDI] = "WARNING!! High Alkalinity in EDI Feed. EDI Calculation has not been performed.\n";
            strErrorMsg[ERROR_HI_CHARGE_BALANCE_EDI] = "ERROR!! Charge Imbalance in EDI Feed. EDI Calculation has not been performed.\nPlease ensure that the stream composition is balanced.";
            strErrorMsg[ERROR_HI_CONDUCTIVITY_EDI] = "WARNING!! High Conductivity(µS/cm @ 25°C) in EDI Feed. EDI Calculation has not been performed.\n";
            strErrorMsg[ERROR_LOW_TEMP_EDI] = "WARNING!! Low Temperature in EDI and Silica removal might not be good because of low temperature.\n";
            strErrorMsg[ERROR_HIGH_TEMP_EDI] = "WARNING!! High Temperature in EDI . EDI Calculation has not been performed.\n";
            strErrorMsg[ERROR_DOSING_TARGET_pH] = "WARNING!! Stream cannot be dosed. Please check the target pH/LSI in the Dosing Specification.\n";
            strErrorMsg[ERROR_HI_RECOVERY_BET_12_18_GFD] = "WARNING!! Recovery for at least one element exceeds the limit recommended.\nRefer to Design Guidelines for the maximum recovery between flux 12 and 18 GFD.";
            strErrorMsg[ERROR_HI_RECOVERY_BET_12_18_GFD_ROPERM] = "WARNING!! Recovery for at least one element exceeds the limit recommended.\nRefer to Design Guidelines for the maximum recovery between flux 12 and 18 GFD for RO Permeate.";
            // This is the last message assigned. Any assignment order works for codes with a
            // single plain assignment and no derived copies.
            strErrorMsg[ERROR_GUARANTEE_SILICA] = "WARNING!! EDI: Feed water conditions not met for selected Silica guarantee."
                                                  + "Consult EDI design guide.\n";
        }

        // Set the flag for a specific error message.
        public static void SetError(short nError)
        {
            // Codes below 1 are ignored, so index 0, the master flag, cannot be set directly.
            // Codes at or above MAX_ERRORS are also ignored rather than throwing.
            if (nError < 1 | nError >= MAX_ERRORS)
            {
                return;
            }
            // Every accepted code also raises the master flag. The master flag stays on until
            // ClearAllErrors, ClearErrors(0) or the rebuild at the end of VerifyProcess.
            boolError[nError] = true;
            boolError[ERROR_MASTER] = true;

            // Exceeding the Wegstein iteration limit escalates to ERROR_FATAL through a recursive
            // call. That call sets code 1 and the master flag and then stops, because 1 is not
            // equal to 2.
            if (nError == ERROR_MAX_WEGSTEIN_ITERS)
            {
                SetError(ERROR_FATAL);
            }
        }

        // Test to see if a given error message is flagged.
        public static bool TestError(short nError)
        {
            bool blnResult = false;

            // Unlike SetError, index 0 is accepted here, so TestError(ERROR_MASTER) reports
            // whether any flag is up. Out-of-range codes read as false.
            if (nError < 0 | nError >= MAX_ERRORS)
            {
                return blnResult;
            }
            return boolError[nError];
        }

        // Validate the calculations and design.
        public static bool VerifyProcess()
        {
            // Returns true when the design passes. It reads RO data, stream results and
            // feed-source limits from other helpers, then sets or clears flags pass by pass.
            // Finally it judges the whole flag array. Only the saturation codes are cleared here
            // when they no longer apply. The result therefore reflects everything currently
            // flagged, including flags left from earlier calls.
            bool VerifyProcessRet = false;
            int i = 0;
            int j = 0;
            int k = 0;
            int l = 0;
            int m = 0;
            int n = 0;
            int p = 0;
            double q = 0;
            double r = 0;
            double s = 0;
            double s1 = 0;
            double maxElemDP = 0;
            double maxVesselDP = 0;
            double maxDP = 0;
            double moduleDP = 0;
            double dFeedpH = 0;
            int tstr = 0;
            int idtstr = 0;
            int feed_src = 0;
            int a_test = 0;
            // dblLimitconFlow holds the flow of stream 1 in external units, which is subtracted
            // from the analyzer stream flow in the ArgoAnalyzer recovery calculation.
            double dblLimitconFlow = 0;

            float r1 = 0;
            float r2 = 0;
            float r3 = 0;
            // min1 is first the total membrane area of a pass and later a bank's element diameter.
            // min2 is the pass average flux. min3 is a corrected element feed or concentrate flow.
            float min1 = 0;
            float min2 = 0;
            float min3 = 0;
            double f1 = 0;
            double f2 = 0;
            double f3 = 0;

            // These limits are reloaded from the feed-source row on each pass. If no row is found,
            // they keep the previous pass's values, or 0 on the first pass. A zero limit makes
            // every greater-than test trip for any positive value.
            float MaxSDI = 0;
            float MaxPermFlux = 0;
            float LeadElemFlux = 0;
            float RecoveryAt18GFD = 0;
            float RecoveryAt12GFD = 0;
            float MaxFeedFlow16 = 0;
            float MaxFeedFlow8 = 0;
            float MaxFeedFlow4 = 0;
            float MaxFeedFlow25 = 0;
            float MinConcFlow16 = 0;
            float MinConcFlow8 = 0;
            float MinConcFlow4 = 0;
            float MinConcFlow25 = 0;

            double dRecovery = 0;

            VerifyProcessRet = true;

            // A zero feed-stream number for the first RO unit is treated as no RO design. The
            // method then returns false before touching any flag.
            tstr = RODataHelper.GetROFeedStream(RODataHelper.roData[0]);
            if (tstr == 0)
            {
                return false;
            }

            feed_src = FlowsheetData.FeedSource;
            // A non-positive SDI for stream 0 is replaced by 4. The SDI limit check further down
            // reads the SDI of the pass feed stream instead.
            r = StreamsHelper.GetStreamSDI(0);
            if (r <= 0)
            {
                r = 4;
            }

            // Single Pass Calcs are 0, Two Pass Calcs are 1 and 0, three Pass Calcs are 0,1 and 2
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                // a_test is the number of passes to check. The three-pass flags are tested first,
                // so they win when the two-pass flag is also on.
                a_test = 3;
            }
            else if (FlowsheetData.isTwoPass)
            {
                a_test = 2;
            }
            else
            {
                a_test = 1;
            }
            // R8_0 is the pass index and also indexes RODataHelper.roData, so roData needs at
            // least a_test entries.
            for (int R8_0 = 0; R8_0 < a_test; R8_0++)
            {
                if (R8_0 == 0)
                {
                    feed_src = FlowsheetData.FeedSource;
                }
                else
                {
                    // Passes after the first are fed by RO permeate, so they load the RO-permeate
                    // limits and raise the _ROPERM codes. In a two-stage flowsheet the next
                    // statement restores the flowsheet feed source on every pass.
                    feed_src = (int)Enums.FeedSourceEnum.RO_Permeate;
                }
                if (FlowsheetData.isTwoStage) feed_src = FlowsheetData.FeedSource;
                System.Data.DataRow row;
                // Rows.Find searches by the table's primary key, which is the feed source number
                // here. A missing row leaves the previous limits in place.
                row = MasterData.FeedSource.Rows.Find(feed_src);
                if (row != null)
                {
                    MaxSDI = Utilities.GetValue(row["MaxSDI"]);
                    // Flux limits are converted to internal units with unit code 1, and flow
                    // limits with unit code 5. After conversion they compare directly with the
                    // internal module values used in the element loops.
                    MaxPermFlux = (float)UnitHelper.ToIntFlux(Utilities.GetValue(row["MaxPermFlux"]), 1);
                    LeadElemFlux = (float)UnitHelper.ToIntFlux(Utilities.GetValue(row["LeadFluxMax"]), 1);
                    // The recovery limits stay as percentages, which matches q * 100 in the
                    // element loops. The column name "RecovertAt18" must match the table as it
                    // stands.
                    RecoveryAt18GFD = Utilities.GetValue(row["RecovertAt18"]);
                    RecoveryAt12GFD = Utilities.GetValue(row["RecoveryAt12"]);
                    MaxFeedFlow16 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(row["MaxFeedFlow16"]), 5);
                    MaxFeedFlow8 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(row["MaxFeedFlow8"]), 5);
                    MaxFeedFlow4 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(row["MaxFeedFlow4"]), 5);
                    MaxFeedFlow25 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(row["MaxFeedFlow2.5"]), 5);
                    MinConcFlow16 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(row["MinConcFlow16"]), 5);
                    MinConcFlow8 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(row["MinConcFlow8"]), 5);
                    MinConcFlow4 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(row["MinConcFlow4"]), 5);
                    MinConcFlow25 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(row["MinConcFlow2.5"]), 5);
                }

                // tstr is the pass feed stream and idtstr is the pass concentrate stream. A
                // two-stage flowsheet always uses the first unit's feed and the second unit's
                // concentrate, so every pass sees the combined train.
                tstr = RODataHelper.GetROFeedStream(RODataHelper.roData[R8_0]);
                idtstr = RODataHelper.GetROConcStream(RODataHelper.roData[R8_0]);
                if (FlowsheetData.isTwoStage)
                {
                    tstr = RODataHelper.GetROFeedStream(RODataHelper.roData[0]);
                    idtstr = RODataHelper.GetROConcStream(RODataHelper.roData[1]);
                }
                // Each pass compares its own Globals flux, converted from UnitHelper.FluxUnit to
                // internal units, with the MaxPermFlux loaded for that pass.
                if (R8_0 == 0 && UnitHelper.ToIntFlux(Utilities.GetValue(Globals.Pass1_Flux), UnitHelper.FluxUnit) > MaxPermFlux)
                {
                    SetError(ERROR_HI_AVEG_PERM_FLUX_RO1);
                }
                if (R8_0 == 1 && UnitHelper.ToIntFlux(Utilities.GetValue(Globals.Pass2_Flux), UnitHelper.FluxUnit) > MaxPermFlux)
                {
                    SetError(ERROR_HI_AVEG_PERM_FLUX_RO2);
                }
                if (R8_0 == 2 && UnitHelper.ToIntFlux(Utilities.GetValue(Globals.Pass3_Flux), UnitHelper.FluxUnit) > MaxPermFlux)
                {
                    SetError(ERROR_HI_AVEG_PERM_FLUX_RO3);
                }
                // SDI is checked only on the first pass, against the feed-source MaxSDI.
                if (R8_0 == 0 && StreamsHelper.GetStreamSDI(tstr) > MaxSDI)
                {
                    SetError(ERROR_HI_SDI);
                }
                // Any exception in this block is swallowed, for example too few entries in sat or
                // a value that cannot convert. In that case the LSI, SDSI and struvite flags stay
                // as they were before the call.
                try
                {
                    if (R8_0 == 0)
                    {
                        System.Collections.ArrayList sat;
                        // The entries of sat are read by position. Entry 6 drives the LSI flag and
                        // entry 8 drives the struvite flag; the LSI and SDSI tests are the same in
                        // both branches of the softener test.
                        sat = StreamsHelper.CalculateStreamSaturation(34);

                        if (Globals.IonExchangSoftnerExist)
                        {
                            // LSI is raised only when entry 6 is positive and Globals.TDS is below
                            // 10001. With a positive entry and TDS of 12000, the flag is cleared
                            // instead.
                            if (Convert.ToDouble(sat[6]) > 0 && Globals.TDS < 10001f)
                            {
                                SetError(ERROR_HI_LSI);
                            }
                            else
                            {
                                ClearErrors(ERROR_HI_LSI);
                            }
                            // The SDSI test reads the pass concentrate stream idtstr, not the
                            // saturation list, and raises the flag for any positive index.
                            if (StreamsHelper.GetStreamStiffDavisIndex(idtstr) > 0f)
                            {
                                SetError(ERROR_HI_SDSI);
                            }
                            else
                            {
                                ClearErrors(ERROR_HI_SDSI);
                            }
                        }
                        else
                        {
                            if (Convert.ToDouble(sat[6]) > 0 && Globals.TDS < 10001f)
                            {
                                SetError(ERROR_HI_LSI);
                            }
                            else
                            {
                                ClearErrors(ERROR_HI_LSI);
                            }
                            if (StreamsHelper.GetStreamStiffDavisIndex(idtstr) > 0f)
                            {
                                SetError(ERROR_HI_SDSI);
                            }
                            else
                            {
                                ClearErrors(ERROR_HI_SDSI);
                            }
                        }
                        // Struvite is flagged when entry 8 exceeds 1 and cleared otherwise, on the
                        // first pass only.
                        if (Convert.ToDouble(sat[8]) > 1)
                        {
                            SetError(ERROR_HI_STRUVITE);
                        }
                        else
                        {
                            ClearErrors(ERROR_HI_STRUVITE);
                        }
                    }
                }
                catch
                {
                }
                // These flags describe the current pass's concentrate and are reset to false at
                // the start of every pass.
                bool blnSatCaSO4, blnSatSiO2, blnSatBaSO4, blnSatSrSO4, blnSatCaF2, blnSatLangelier, blnSatStiffDavis, bReverseSat, bSatFeMem, bSatMnMem;
                blnSatStiffDavis = false; blnSatLangelier = false; blnSatCaSO4 = false; blnSatSiO2 = false; blnSatBaSO4 = false; blnSatSrSO4 = false; blnSatCaF2 = false;
                bReverseSat = false; bSatFeMem = false; bSatMnMem = false;

                // LSI counts as saturated above 0, and the salts above a ratio of 1, each read
                // from idtstr. blnSatStiffDavis stays false on this path, which leaves the
                // first-pass SDSI flag from the try block untouched below.
                blnSatLangelier = StreamsHelper.GetStreamLSI(idtstr) > 0f;
                blnSatBaSO4 = StreamsHelper.GetStreamBaSO4Sat(idtstr) > 1f;
                blnSatCaF2 = StreamsHelper.GetStreamCaF2Sat(idtstr) > 1f;
                blnSatSiO2 = StreamsHelper.GetStreamSiO2Sat(idtstr) > 1f;
                blnSatSrSO4 = StreamsHelper.GetStreamSrSO4Sat(idtstr) > 1f;
                blnSatCaSO4 = StreamsHelper.GetStreamCaSO4Sat(idtstr) > 1f;

                // When an ArgoAnalyzer mode is on, the concentrate-based salt results are replaced
                // by ratios from the ArgoAnalyzer class, provided its settings row exists.
                if (FlowsheetData.isArgoConc || FlowsheetData.isArgoAnalyzer)
                {
                    int iStreamAnalyzer = 0;
                    int rocount = 0;

                    bool bPost = false;
                    // isArgoConc reads stream 8, 16 or 10 depending on stage layout, with two RO
                    // units and post dosing. isArgoAnalyzer reads the pre-acid or RO feed stream
                    // with one unit. Passes 1 and 2 always use streams 14 and 24.
                    if (FlowsheetData.isArgoConc)
                    {
                        if (FlowsheetData.isSingleStage)
                            iStreamAnalyzer = 8;
                        else if (FlowsheetData.isTwoStage)
                            iStreamAnalyzer = 16;
                        else
                            iStreamAnalyzer = 10;
                        rocount = 2;
                        bPost = true;
                    }
                    else if (FlowsheetData.isArgoAnalyzer)
                    {
                        rocount = 1;
                        if (FlowsheetData.isFeedPreDose)
                            iStreamAnalyzer = (int)Enums.StreamEnum.RO_PreAcid;
                        else
                            iStreamAnalyzer = (int)Enums.StreamEnum.RO_Feed;
                        bPost = false;
                    }

                    if (R8_0 == 1)
                        iStreamAnalyzer = 14;
                    else if (R8_0 == 2)
                        iStreamAnalyzer = 24;

                    float LSI;
                    LSI = StreamsHelper.GetStreamLSI(iStreamAnalyzer);
                    // LSI is zeroed right after the lookup, so CalculateArgo always receives 0 as
                    // its final argument here.
                    LSI = 0;

                    int iArgoIndex = 0;
                    String sArgoMemb = string.Empty;
                    int roForArgo = 0;
                    int iArgoRecovery = 0;
                    int iStreamReturn = 0;

                    // The settings row key is 1 for the analyzer mode and 2 for the concentrate
                    // mode. The analyzer mode wins when both flags are on.
                    if (FlowsheetData.isArgoAnalyzer)
                    {
                        roForArgo = 1;
                    }
                    else if (FlowsheetData.isArgoConc)
                    {
                        roForArgo = 2;
                    }

                    System.Data.DataRow row1;
                    // If no row has that key, the whole block is skipped. The Fe, Mn and CaPO4
                    // flags then stay false, and the other salt flags keep their concentrate-based
                    // values.
                    row1 = WinflowsData.Argo.Rows.Find(roForArgo);

                    if (row1 != null)
                    {
                        if (FlowsheetData.isArgoAnalyzer)
                        {
                            // Column 1 of the row is iArgoIndex, the first index into Limit and
                            // SaltWarnLim. Column 2 is the string passed on to
                            // CalculateASDoseFeed.
                            iArgoIndex = Convert.ToInt32(WinflowsData.Argo.Rows.Find(1)[1]);
                            sArgoMemb = Convert.ToString(WinflowsData.Argo.Rows.Find(1)[2]);

                            // A zero ArgoChangedRecovery means recovery is derived from stream
                            // flows. Any other value is used directly as the recovery percentage.
                            if (Globals.ArgoChangedRecovery == 0)
                            {
                                // s is the analyzer stream flow minus stream 1, and q is the
                                // return stream flow minus the RO1 blend feed on the first pass,
                                // both in external flow units. Recovery percent is (s - q) / s *
                                // 100, so s = 100 and q = 25 give 75.
                                s = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(iStreamAnalyzer), UnitHelper.FlowUnit);
                                dblLimitconFlow = 0;

                                dblLimitconFlow = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(1), UnitHelper.FlowUnit);
                                s = s - dblLimitconFlow;

                                if (FlowsheetData.isTwoStage)
                                    iStreamReturn = 34;
                                else
                                    iStreamReturn = 8;

                                if (R8_0 == 1)
                                    iStreamReturn = 15;
                                else if (R8_0 == 2)
                                    iStreamReturn = 25;

                                q = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(iStreamReturn), UnitHelper.FlowUnit);
                                s1 = 0;
                                s1 = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow((int)Enums.StreamEnum.RO1_BlendFeed), UnitHelper.FlowUnit);
                                if (R8_0 == 0)
                                    q = q - s1;

                                // Handle zero flows
                                if (Double.IsNaN(s))
                                {
                                    s = 0;
                                }
                                if (double.IsNaN(q))
                                {
                                    q = 0;
                                }

                                double dRecoveryDiv = (s - q) / s * 100;
                                // Handle divides by zero errors
                                if (double.IsNaN(dRecoveryDiv) || double.IsInfinity(dRecoveryDiv))
                                {
                                    dRecoveryDiv = 0;
                                }
                                // When s is 0 the division gives NaN or an infinity, which the
                                // check above turns into 0. Convert.ToInt32 rounds to the nearest
                                // integer with ties to even, so 74.5 gives 74 and 75.5 gives 76.
                                // The result is the first index into ArgoClass.Ratio.
                                iArgoRecovery = Convert.ToInt32(dRecoveryDiv);
                            }
                            else
                            {
                                iArgoRecovery = Globals.ArgoChangedRecovery;
                            }
                        }
                        else if (FlowsheetData.isArgoConc)
                        {
                            iArgoIndex = Convert.ToInt32(WinflowsData.Argo.Rows.Find(2)[1]);
                            sArgoMemb = Convert.ToString(WinflowsData.Argo.Rows.Find(2)[2]);
                            // The concentrate mode always uses recovery 0, so it reads the first
                            // row of Ratio.
                            iArgoRecovery = 0;
                        }

                        // A new ArgoAnalyzer is built for each pass. CalculateArgo runs with the
                        // stream composition, pH, recovery and Globals.Temperature, then
                        // CalculateASDoseFeed runs. Ratio, Limit and SaltWarnLim are read only
                        // after both calls.
                        ArgoAnalyzer ArgoClass = new ArgoAnalyzer(0, true, false, rocount);
                        ArgoClass.CalculateArgo(StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(iStreamAnalyzer)), ArgoClass.dtAntiscalants, StreamsHelper.GetStreampH(iStreamAnalyzer), iArgoRecovery, Globals.Temperature, iArgoIndex, ArgoClass.nTypeMemb, false, false, false, false, false, false, StreamsHelper.GetStreampH(iStreamAnalyzer), LSI);
                        ArgoClass.CalculateASDoseFeed(iArgoRecovery, iArgoIndex, bPost, sArgoMemb, true);

                        dRecovery = 0;

                        // For column 6, a positive SaltWarnLim entry is the divisor; otherwise
                        // Limit at slot 8 for this membrane type is used. With Ratio 3 and
                        // SaltWarnLim 2, the quotient 1.5 exceeds 1 and bSatFeMem is set.
                        if (Utilities.GetValue(ArgoClass.SaltWarnLim[iArgoIndex, 6]) <= 0)
                            dRecovery = ArgoClass.Ratio[iArgoRecovery, 6] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 6, 8];
                        else
                            dRecovery = ArgoClass.Ratio[iArgoRecovery, 6] / ArgoClass.SaltWarnLim[iArgoIndex, 6];

                        if (dRecovery > 1)
                            bSatFeMem = true;
                        else
                            bSatFeMem = false;

                        // Column 7 feeds bSatMnMem using the same choice of divisor as column 6.
                        if (Utilities.GetValue(ArgoClass.SaltWarnLim[iArgoIndex, 7]) <= 0)
                            dRecovery = ArgoClass.Ratio[iArgoRecovery, 7] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 7, 8];
                        else
                            dRecovery = ArgoClass.Ratio[iArgoRecovery, 7] / ArgoClass.SaltWarnLim[iArgoIndex, 7];

                        if (dRecovery > 1)
                            bSatMnMem = true;
                        else
                            bSatMnMem = false;

                        //CaPO4
                        if ((ArgoClass.Ratio[iArgoRecovery, 11] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 11, 8]) > 1)
                            bReverseSat = true;
                        else
                            bReverseSat = false;

                        // Columns 9, 2, 3, 4 and 5 feed the silica, CaSO4, BaSO4, SrSO4 and CaF2
                        // flags with the same ratio-over-limit test. They override the
                        // concentrate-stream results computed earlier in the pass.
                        if ((ArgoClass.Ratio[iArgoRecovery, 9] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 9, 8]) > 1)
                            blnSatSiO2 = true;
                        else
                            blnSatSiO2 = false;

                        if ((ArgoClass.Ratio[iArgoRecovery, 2] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 2, 8]) > 1)
                            blnSatCaSO4 = true;
                        else
                            blnSatCaSO4 = false;

                        // Stiff Davis is forced true on this path, so the first-pass SDSI flag
                        // follows the Langelier result from column 1 below.
                        blnSatStiffDavis = true;
                        if (ArgoClass.Ratio[iArgoRecovery, 1] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 1, 8] > 1)
                            blnSatLangelier = true;
                        else
                            blnSatLangelier = false;

                        if ((ArgoClass.Ratio[iArgoRecovery, 3] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 3, 8]) > 1)
                            blnSatBaSO4 = true;
                        else
                            blnSatBaSO4 = false;

                        if ((ArgoClass.Ratio[iArgoRecovery, 4] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 4, 8]) > 1)
                            blnSatSrSO4 = true;
                        else
                            blnSatSrSO4 = false;

                        if ((ArgoClass.Ratio[iArgoRecovery, 5] / ArgoClass.Limit[iArgoIndex, ArgoClass.nTypeMemb, 5, 8]) > 1)
                            blnSatCaF2 = true;
                        else
                            blnSatCaF2 = false;
                    }
                }

                // LSI and SDSI are judged only on the first pass. When blnSatStiffDavis is false,
                // as it is outside the ArgoAnalyzer path, SDSI is neither set nor cleared here and
                // keeps its result from the try block.
                if (R8_0 == 0)
                {
                    if (blnSatLangelier)
                    {
                        // The TDS threshold of 10001 matches the one in the try block, so a
                        // saturated LSI at high TDS is cleared instead of set.
                        if (Globals.TDS < 10001f)
                            SetError(ERROR_HI_LSI);
                        else
                            ClearErrors(ERROR_HI_LSI);
                        if (blnSatStiffDavis)
                            SetError(ERROR_HI_SDSI);
                    }
                    else
                    {
                        ClearErrors(ERROR_HI_LSI);
                        if (blnSatStiffDavis)
                            ClearErrors(ERROR_HI_SDSI);
                    }
                }
                // Each salt maps to one code per pass index, and the else branch clears the code
                // for the same pass. A rerun after a design change therefore drops a stale
                // saturation warning without ClearAllErrors.
                if (blnSatCaSO4)
                {
                    if (R8_0 == 0)
                        SetError(ERROR_HI_CASO4);
                    else if (R8_0 == 1)
                        SetError(ERROR_HI_CASO4_2);
                    else if (R8_0 == 2)
                        SetError(ERROR_HI_CASO4_3);
                }
                else
                {
                    if (R8_0 == 0)
                        ClearErrors(ERROR_HI_CASO4);
                    else if (R8_0 == 1)
                        ClearErrors(ERROR_HI_CASO4_2);
                    else if (R8_0 == 2)
                        ClearErrors(ERROR_HI_CASO4_3);
                }
                if (blnSatSiO2)
                {
                    if (R8_0 == 0)
                        SetError(ERROR_HI_SIO2);
                    else if (R8_0 == 1)
                        SetError(ERROR_HI_SIO2_2);
                    else if (R8_0 == 2)
                        SetError(ERROR_HI_SIO2_3);
                }
                else
                {
                    if (R8_0 == 0)
                        ClearErrors(ERROR_HI_SIO2);
                    else if (R8_0 == 1)
                        ClearErrors(ERROR_HI_SIO2_2);
                    else if (R8_0 == 2)
                        ClearErrors(ERROR_HI_SIO2_3);
                }
                if (blnSatBaSO4)
                {
                    if (R8_0 == 0)
                        SetError(ERROR_HI_BASO4);
                    else if (R8_0 == 1)
                        SetError(ERROR_HI_BASO4_2);
                    else if (R8_0 == 2)
                        SetError(ERROR_HI_BASO4_3);
                }
                else
                {
                    if (R8_0 == 0)
                        ClearErrors(ERROR_HI_BASO4);
                    else if (R8_0 == 1)
                        ClearErrors(ERROR_HI_BASO4_2);
                    else if (R8_0 == 2)
                        ClearErrors(ERROR_HI_BASO4_3);
                }
                if (blnSatSrSO4)
                {
                    if (R8_0 == 0)
                        SetError(ERROR_HI_SRSO4);
                    else if (R8_0 == 1)
                        SetError(ERROR_HI_SRSO4_2);
                    else if (R8_0 == 2)
                        SetError(ERROR_HI_SRSO4_3);
                }
                else
                {
                    if (R8_0 == 0)
                        ClearErrors(ERROR_HI_SRSO4);
                    else if (R8_0 == 1)
                        ClearErrors(ERROR_HI_SRSO4_2);
                    else if (R8_0 == 2)
                        ClearErrors(ERROR_HI_SRSO4_3);
                }
                if (blnSatCaF2)
                {
                    if (R8_0 == 0)
                        SetError(ERROR_HI_CAF2);
                    else if (R8_0 == 1)
                        SetError(ERROR_HI_CAF2_2);
                    else if (R8_0 == 2)
                        SetError(ERROR_HI_CAF2_3);
                }
                else
                {
                    if (R8_0 == 0)
                        ClearErrors(ERROR_HI_CAF2);
                    else if (R8_0 == 1)
                        ClearErrors(ERROR_HI_CAF2_2);
                    else if (R8_0 == 2)
                        ClearErrors(ERROR_HI_CAF2_3);
                }

                // Fe, Mn and CaPO4 are judged only in an ArgoAnalyzer mode and only on the first
                // pass, because their flags come solely from the ArgoAnalyzer ratios.
                if (FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc)
                {
                    if (R8_0 == 0)
                    {
                        if (bSatFeMem)
                            SetError(ERROR_HI_Fe);
                        else
                            ClearErrors(ERROR_HI_Fe);

                        if (bSatMnMem)
                            SetError(ERROR_HI_Mn);
                        else
                            ClearErrors(ERROR_HI_Mn);

                        if (bReverseSat)
                            SetError(ERROR_HI_CAPO4);
                        else
                            ClearErrors(ERROR_HI_CAPO4);

                    }
                }


                // k is the number of banks in this pass. dFeedpH comes from the pass feed stream
                // and is used for every bank's pH check.
                k = RODataHelper.GetRONumBanks(RODataHelper.roData[R8_0]);
                dFeedpH = StreamsHelper.GetStreampH(tstr);
                min1 = 0;
                // Total membrane area is the sum over banks of element area times elements per
                // vessel times vessels. With two banks of area-400 elements, six per vessel, in 4
                // and 2 vessels, it is 9600 + 4800 = 14400.
                for (n = 0; n < k; n++)
                {
                    min1 += Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[R8_0], n), "Area")) * RODataHelper.GetROStageElements(RODataHelper.roData[R8_0], n) * RODataHelper.GetROStageVessels(RODataHelper.roData[R8_0], n);
                }
                // Average flux is the pass permeate flow, plus stream 46 on the first pass or
                // stream 47 otherwise, divided by the total area; 1440 over 14400 gives 0.1. A
                // zero area makes the float division give Infinity, which exceeds the limit, or
                // NaN, which compares false.
                min2 = (StreamsHelper.GetStreamFlow(RODataHelper.GetROPermStream(RODataHelper.roData[R8_0])) + (R8_0 == 0 ? StreamsHelper.GetStreamFlow(46) : StreamsHelper.GetStreamFlow(47))) / min1;
                if ((min2 > MaxPermFlux))
                {
                    if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                    {
                        SetError(ERROR_HI_PERM_FLUX);
                    }
                    else
                    {
                        SetError(ERROR_HI_PERM_FLUX_ROPERM);
                    }
                }
                // n is the bank, j the number of elements per vessel in that bank, and p the
                // bank's element ID used to look up its limits.
                for (n = 0; n < k; n++)
                {
                    j = RODataHelper.GetROStageElements(RODataHelper.roData[R8_0], n);
                    p = RODataHelper.GetROStageElementID(RODataHelper.roData[R8_0], n);
                    // The element's MaxTemperature and the fixed ceiling of 70 are both checked.
                    // The same flag is raised by either test.
                    if (Utilities.GetValue(DataHelper.GetElementData(p, "MaxTemperature")) < Globals.Temperature)
                    {
                        SetError(ERROR_HI_TEMP);
                    }
                    if ((Globals.Temperature > 70.0))
                    {
                        SetError(ERROR_HI_TEMP);
                    }
                    if ((Utilities.GetValue(DataHelper.GetElementData(p, "MaxPress")) < RODataHelper.GetROStageFeedPress(RODataHelper.roData[R8_0], n)))
                    {
                        SetError(ERROR_HI_PRESS);
                    }
                    maxElemDP = RODataHelper.GetROStageDP(RODataHelper.roData[R8_0], n);
                    maxVesselDP = Utilities.GetValue(DataHelper.GetElementData(p, "MaxVesselDP"));
                    // A missing or non-positive MaxVesselDP falls back to a fixed default before
                    // the bank's pressure drop is compared with it.
                    if (maxVesselDP <= 0)
                    {
                        maxVesselDP = 4.084411164057182;
                    }
                    if ((maxElemDP > maxVesselDP))
                    {
                        SetError(ERROR_HI_DP);
                    }
                    maxDP = Utilities.GetValue(DataHelper.GetElementData(p, "MaxDP"));
                    // MaxDP falls back to a fixed default in the same way. Only the element at
                    // position 0 of each bank is checked against it.
                    if ((maxDP <= 0))
                    {
                        maxDP = 1.0211027910142956;
                    }
                    moduleDP = RODataHelper.GetROModuleDP(RODataHelper.roData[R8_0], n, 0);
                    if ((moduleDP > maxDP))
                    {
                        SetError(ERROR_HI_ELEMDP);
                    }
                    l = Convert.ToInt16(DataHelper.GetElementData(p, "nType"));
                    // The pH range depends on the element type. For example, a feed pH of 3.5
                    // fails BW30 (4 to 11) but passes AD (3 to 9). Types not listed get no pH
                    // check.
                    switch (l)
                    {
                        case (int)Enums.ElementType.BW30:
                        case (int)Enums.ElementType.BW30LE:
                        case (int)Enums.ElementType.XT:
                        case (int)Enums.ElementType.XC:

                            if ((dFeedpH < 4.0 | dFeedpH > 11.0))
                            {
                                SetError(ERROR_HI_PH);
                            }
                            break;
                        case (int)Enums.ElementType.AD:

                            if ((dFeedpH < 3.0 | dFeedpH > 9.0))
                            {
                                SetError(ERROR_HI_PH);
                            }
                            break;
                        case (int)Enums.ElementType.HR:

                            if ((dFeedpH < 5.0 | dFeedpH > 6.5))
                            {
                                SetError(ERROR_HI_PH);
                            }
                            break;
                    }
                    // q is element recovery as a fraction. s is flux divided by 1000 and converted
                    // to external units with code 1, so the thresholds 18 and 12 apply in those
                    // units. The loop stops at the first offending element in the bank, because
                    // one flag covers the whole design.
                    for (m = 0; m < j; m++)
                    {
                        q = RODataHelper.GetROModulePermFlow(RODataHelper.roData[R8_0], n, m) / RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m); // Recovery
                        s = RODataHelper.GetROModuleFlux(RODataHelper.roData[R8_0], n, m) / 1000.0;
                        s = UnitHelper.ToExtFlux(s, 1);
                        if ((s > 18.0 && (q * 100) > RecoveryAt18GFD))
                        {
                            if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                            {
                                SetError(ERROR_HI_RECOVERY_AT_18_GFD);
                                break;
                            }
                            else
                            {
                                SetError(ERROR_HI_RECOVERY_AT_18_GFD_ROPERM);
                                break;
                            }
                        }
                    }
                    // The same recovery test for low flux: elements below 12 are compared with
                    // RecoveryAt12GFD, again stopping at the first failure in the bank.
                    for (m = 0; m < j; m++)
                    {
                        q = RODataHelper.GetROModulePermFlow(RODataHelper.roData[R8_0], n, m) / RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m); // Recovery
                        s = RODataHelper.GetROModuleFlux(RODataHelper.roData[R8_0], n, m) / 1000.0;
                        s = UnitHelper.ToExtFlux(s, 1);
                        if ((s < 12.0 && (q * 100) > RecoveryAt12GFD))
                        {
                            if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                            {
                                SetError(ERROR_HI_RECOVERY_AT_12_GFD);
                                break;
                            }
                            else
                            {
                                SetError(ERROR_HI_RECOVERY_AT_12_GFD_ROPERM);
                                break;
                            }
                        }
                    }
                    // For flux strictly between 11 and 19, the limit is interpolated along a
                    // straight line from the value at 12 to the value at 18. Outside 12 to 18 the
                    // same line extrapolates, so this window overlaps both checks above.
                    for (m = 0; m < j; m++)
                    {
                        q = RODataHelper.GetROModulePermFlow(RODataHelper.roData[R8_0], n, m) / RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m); // Recovery
                        s = RODataHelper.GetROModuleFlux(RODataHelper.roData[R8_0], n, m) / 1000.0;
                        s = UnitHelper.ToExtFlux(s, 1);
                        if ((s > 11.0 & s < 19.0))
                        {
                            // With RecoveryAt12GFD 17, RecoveryAt18GFD 12 and flux 15, the limit
                            // is 17 + 3 * (12 - 17) / 6 = 14.5. A recovery of 0.15, which is 15
                            // percent, exceeds it and sets the flag.
                            dRecovery = RecoveryAt12GFD + (s - 12) * (RecoveryAt18GFD - RecoveryAt12GFD) / 6;
                            if ((q * 100) > dRecovery)
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_RECOVERY_BET_12_18_GFD);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_RECOVERY_BET_12_18_GFD_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    // min1 now holds the bank's element diameter, which selects one of the
                    // diameter-specific blocks below.
                    min1 = Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[R8_0], n), "ElementDiameter"));
                    if (min1 == 16)
                    {
                        for (m = 0; m < j; m++)
                        {
                            r1 = 0;
                            r2 = 0;
                            r3 = 0;
                            // r1 is the solute weight percent of the element's feed ions and r2 is
                            // the density at Globals.Temperature. Both are recomputed for every
                            // element.
                            r1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[R8_0], n, m)));
                            r2 = (float)Chemistry.DensityFromMolal(r1, Globals.Temperature);

                            r3 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[R8_0].stage[n].elementID, "ElementDiameter"));
                            // A diameter stored as 2 is treated as 2.5, so the 2.5-inch limit
                            // compares against it in the blocks for min1 == 2.
                            if (r3 == 2)
                            {
                                r3 = (float)2.5;
                            }
                            // The feed flow is divided by density and by one minus the solute
                            // weight fraction. With flow 10, density 1.02 and 3.5 percent solute,
                            // it becomes 10 / 1.02 / 0.965, about 10.16, before comparison with
                            // the limit.
                            min3 = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m) / r2 / (1 - 0.01f * r1);
                            if ((r3 == 16 && min3 > MaxFeedFlow16))
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_FEED_FLOW_16_DIA);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_FEED_FLOW_16_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    if (min1 == 8)
                    {
                        for (m = 0; m < j; m++)
                        {
                            r1 = 0;
                            r2 = 0;
                            r3 = 0;
                            r1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[R8_0], n, m)));
                            r2 = (float)Chemistry.DensityFromMolal(r1, Globals.Temperature);

                            r3 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[R8_0].stage[n].elementID, "ElementDiameter"));
                            if (r3 == 2)
                            {
                                r3 = (float)2.5;
                            }
                            min3 = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m) / r2 / (1 - 0.01f * r1);
                            if ((r3 == 8 && min3 > MaxFeedFlow8))
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_FEED_FLOW_8_DIA);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_FEED_FLOW_8_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    if (min1 == 4)
                    {
                        for (m = 0; m < j; m++)
                        {
                            r1 = 0;
                            r2 = 0;
                            r3 = 0;
                            r1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[R8_0], n, m)));
                            r2 = (float)Chemistry.DensityFromMolal(r1, Globals.Temperature);

                            r3 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[R8_0].stage[n].elementID, "ElementDiameter"));
                            if (r3 == 2)
                            {
                                r3 = (float)2.5;
                            }
                            min3 = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m) / r2 / (1 - 0.01f * r1);
                            if ((r3 == 4 && min3 > MaxFeedFlow4))
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_FEED_FLOW_4_DIA);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_FEED_FLOW_4_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    if (min1 == 2)
                    {
                        for (m = 0; m < j; m++)
                        {
                            r1 = 0;
                            r2 = 0;
                            r3 = 0;
                            r1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[R8_0], n, m)));
                            r2 = (float)Chemistry.DensityFromMolal(r1, Globals.Temperature);

                            r3 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[R8_0].stage[n].elementID, "ElementDiameter"));
                            if (r3 == 2)
                            {
                                r3 = (float)2.5;
                            }
                            min3 = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m) / r2 / (1 - 0.01f * r1);
                            if ((r3 == 2.5 && min3 > MaxFeedFlow25))
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_FEED_FLOW_25_DIA);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_FEED_FLOW_25_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    // The concentrate checks use the element's concentrate ions and take feed
                    // minus permeate flow. With feed 10 and permeate 1.5 that is 8.5 before the
                    // same density correction, and the flag is raised when the result falls below
                    // the minimum.
                    if (min1 == 16)
                    {
                        for (m = 0; m < j; m++)
                        {
                            r1 = 0;
                            r2 = 0;
                            r3 = 0;
                            r1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleConcIons(RODataHelper.roData[R8_0], n, m)));
                            r2 = (float)Chemistry.DensityFromMolal(r1, Globals.Temperature);

                            r3 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[R8_0].stage[n].elementID, "ElementDiameter"));
                            if (r3 == 2)
                            {
                                r3 = (float)2.5;
                            }
                            min3 = (RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m) - RODataHelper.GetROModulePermFlow(RODataHelper.roData[R8_0], n, m)) / r2 / (1 - 0.01f * r1);
                            if ((r3 == 16 && min3 < MinConcFlow16))
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_CONC_FLOW_16_DIA);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_CONC_FLOW_16_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    if (min1 == 8)
                    {
                        for (m = 0; m < j; m++)
                        {
                            r1 = 0;
                            r2 = 0;
                            r3 = 0;
                            r1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleConcIons(RODataHelper.roData[R8_0], n, m)));
                            r2 = (float)Chemistry.DensityFromMolal(r1, Globals.Temperature);

                            r3 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[R8_0].stage[n].elementID, "ElementDiameter"));
                            if (r3 == 2)
                            {
                                r3 = (float)2.5;
                            }
                            min3 = (RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m) - RODataHelper.GetROModulePermFlow(RODataHelper.roData[R8_0], n, m)) / r2 / (1 - 0.01f * r1);
                            if ((r3 == 8 && min3 < MinConcFlow8))
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_CONC_FLOW_8_DIA);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_CONC_FLOW_8_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    if (min1 == 4)
                    {
                        for (m = 0; m < j; m++)
                        {
                            r1 = 0;
                            r2 = 0;
                            r3 = 0;
                            r1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleConcIons(RODataHelper.roData[R8_0], n, m)));
                            r2 = (float)Chemistry.DensityFromMolal(r1, Globals.Temperature);

                            r3 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[R8_0].stage[n].elementID, "ElementDiameter"));
                            if (r3 == 2)
                            {
                                r3 = (float)2.5;
                            }
                            min3 = (RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m) - RODataHelper.GetROModulePermFlow(RODataHelper.roData[R8_0], n, m)) / r2 / (1 - 0.01f * r1);
                            if ((r3 == 4 && min3 < MinConcFlow4))
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_CONC_FLOW_4_DIA);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_CONC_FLOW_4_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    if (min1 == 2)
                    {
                        for (m = 0; m < j; m++)
                        {
                            r1 = 0;
                            r2 = 0;
                            r3 = 0;
                            r1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleConcIons(RODataHelper.roData[R8_0], n, m)));
                            r2 = (float)Chemistry.DensityFromMolal(r1, Globals.Temperature);

                            r3 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[R8_0].stage[n].elementID, "ElementDiameter"));
                            if (r3 == 2)
                            {
                                r3 = (float)2.5;
                            }
                            min3 = (RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[R8_0], n, m) - RODataHelper.GetROModulePermFlow(RODataHelper.roData[R8_0], n, m)) / r2 / (1 - 0.01f * r1);
                            if ((r3 == 2.5 && min3 < MinConcFlow25))
                            {
                                if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                                {
                                    SetError(ERROR_HI_CONC_FLOW_25_DIA);
                                    break;
                                }
                                else
                                {
                                    SetError(ERROR_HI_CONC_FLOW_25_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    // Only the first element position (m == 0) is tested. Its flux, divided by
                    // 1000, is compared with LeadElemFlux, which was converted to internal units
                    // when loaded.
                    for (m = 0; m < j; m++)
                    {
                        s = RODataHelper.GetROModuleFlux(RODataHelper.roData[R8_0], n, m) / 1000.0;
                        if ((m == 0 && s > LeadElemFlux))
                        {
                            if (feed_src != (int)Enums.FeedSourceEnum.RO_Permeate)
                            {
                                SetError(ERROR_HI_LEAD_ELEM_FLUX);
                            }
                            else
                            {
                                SetError(ERROR_HI_LEAD_ELEM_FLUX_ROPERM);
                            }
                        }
                    }
                    // Each element's permeate flow is divided by its density and converted to
                    // external units. There is no break, so all elements are checked, and only an
                    // exact zero raises the flag.
                    for (m = 0; m < j; m++)
                    {
                        f1 = RODataHelper.GetROModulePermFlow(RODataHelper.roData[R8_0], n, m);
                        f2 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(RODataHelper.roData[R8_0], n, m)));
                        f3 = Chemistry.DensityFromMolal(f2, Globals.Temperature);
                        f1 = f1 / f3;
                        f1 = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit);
                        if (f1 == 0)
                        {
                            SetError(ERROR_ELEMENT_PERM_FLOW);
                        }
                    }
                }
                // With ERROR_RESET and the master flag both on, the pass passes only when p, the
                // count of flags from 1 upward, is at most 1. ERROR_RESET plus one salt warning
                // gives p = 2 and false.
                if ((boolError[ERROR_RESET] & boolError[ERROR_MASTER]))
                {
                    p = 0;
                    for (j = 1; j < MAX_ERRORS; j++)
                    {
                        if (boolError[j])
                        {
                            p = Convert.ToInt16(p + 1);
                        }
                    }
                    if (p <= 1)
                    {
                        VerifyProcessRet = true;
                    }
                    else
                    {
                        VerifyProcessRet = false;
                    }
                }
                else if ((!boolError[ERROR_RESET] & boolError[ERROR_MASTER]))
                {
                    VerifyProcessRet = false;
                }
                else
                {
                    VerifyProcessRet = true;
                }
            }

            // The result is decided again here from the whole flag array, and this decision is
            // what the method returns. Any flag from 1 upward sets the master flag, and any flag
            // other than ERROR_RESET gives false. When no flag is set, every iteration sets true.
            boolError[ERROR_MASTER] = false;
            for (i = 1; i < MAX_ERRORS; i++)
            {
                if ((boolError[i]))
                {
                    boolError[ERROR_MASTER] = true;
                    if (i == ERROR_RESET)
                        continue;
                    VerifyProcessRet = false;
                    // The break keeps the false result once a real flag is found. Without it, a
                    // later unset code would set the result back to true.
                    break;
                }
                else
                {
                    VerifyProcessRet = true;
                }
            }
            // ERROR_FATAL is set after the master flag has been rebuilt and stays set until
            // cleared. The return value is already false in these cases, because each of the four
            // flags is itself among those scanned.
            if (boolError[ERROR_HI_PH] | boolError[ERROR_HI_PRESS] | boolError[ERROR_HI_DP] | boolError[ERROR_HI_ELEMDP])
            {
                boolError[ERROR_FATAL] = true;
            }

            return VerifyProcessRet;
        }

        
        // to calculate primarily the Saturation

        private static System.Collections.ArrayList CalculateSaturation(int pass, int recovery)
        {
            // Computes saturation for the concentrate leaving the last element of the last bank of
            // the given pass, and passes recovery through to Utilities.CalculateSaturation. The
            // pass needs at least one bank and one element, since nCount - 1 and nPos - 1 are used
            // as indices.
            int nCount = 0;
            int nPos = 0;
            float dblPHFinal = 0;
            float dblTDS = 0;
            double[] dblCalcCompositionObject = new double[34];
            System.Data.DataTable dtStrFeedanalysis;
            System.Collections.ArrayList addCalculateSaturationRet = null;


            nCount = RODataHelper.GetRONumBanks(RODataHelper.roData[pass]);
            nPos = RODataHelper.GetROStageElements(RODataHelper.roData[pass], nCount - 1);
            dblPHFinal = RODataHelper.GetROModuleConcPH(RODataHelper.roData[pass], nCount - 1, nPos - 1);
            // Array.Copy takes the first 34 concentrate ion values. It throws ArgumentException if
            // the source array holds fewer than 34.
            Array.Copy(RODataHelper.GetROStageConcIons(RODataHelper.roData[pass], nCount - 1), dblCalcCompositionObject, 34);
            dtStrFeedanalysis = StreamsHelper.GetStreamCompositionForOutput(dblCalcCompositionObject);
            // TDS is computed from the formatted composition table with option 2 and passed on as
            // a double, together with the concentrate pH and Globals.Temperature.
            dblTDS = Utilities.GetValue(Utilities.CalculateTDS(dtStrFeedanalysis, 2));

            addCalculateSaturationRet = Utilities.CalculateSaturation(dblCalcCompositionObject, Globals.Temperature, dblPHFinal, (double)dblTDS, recovery);


            // Each entry except the last is replaced by its string form with every '%' removed and
            // surrounding spaces trimmed, so " 1.5% " becomes "1.5". The last entry is returned as
            // produced.
            for (int i = 0; i < (addCalculateSaturationRet.Count - 1); i++)
            {

                addCalculateSaturationRet[i] = addCalculateSaturationRet[i].ToString().Replace("%", "").Trim();
            }
            return addCalculateSaturationRet;
        }
    }
}
