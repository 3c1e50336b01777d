/*
 * Defines the string identifiers for this module's object types, grouped as BCP, configuration,
 * train, complex (TCO) and function (SU) kinds. IsTco and IsSu classify any identifier by looking
 * for the group's shared prefix text. GetTcoTypes and GetSuTypes return hand-written lists of the
 * declared TCO and SU constants. Because classification goes by prefix text and enumeration goes
 * by those lists, a new constant is classified as soon as it is declared but is enumerated only
 * once it is also added to the matching list.
 */
namespace dralaria.driver.rubezh_08.module.consts
{
    internal static class Types
    {
        /// <summary>
        /// This value holds "AP" like TCO_AP, but it does not contain the TCO prefix, so IsTco
        /// returns false for it and GetTcoTypes leaves it out.
        /// </summary>
        internal const string BCP_AP = "AX_RUBEZH_08_BCP_AP";
        //CONFIG
        internal const string ROOT = "AX_RUBEZH_08_ROOT";
        /// <summary>
        /// None of the configuration values contain the TCO or SU prefix, so IsTco and IsSu both
        /// return false for every one of them.
        /// </summary>
        internal const string GROUP = "AX_RUBEZH_08_GROUP";
        internal const string RIGHT = "AX_RUBEZH_08_RIGHT";
        internal const string ZONE = "AX_RUBEZH_08_ZONE";
        internal const string WORD = "AX_RUBEZH_08_WORD";
        internal const string SCRIPT = "AX_RUBEZH_08_SCRIPT";
        internal const string INSTRUCTION = "AX_RUBEZH_08_INSTRUCTION";
        //TRAIN
        internal const string TRAIN = "AX_RUBEZH_08_BCP_TRAIN";
        /// <summary>
        /// Both train values start with the BCP text rather than TCO or SU, so neither classifier
        /// accepts them and neither list includes them.
        /// </summary>
        internal const string TRAIN_ANALOG = "AX_RUBEZH_08_BCP_ANL_TRAIN";
        //COMPLEXES
        internal const string TCO_ALARM = "AX_RUBEZH_08_TCO_ALARM";
        /// <summary>
        /// Each complex value contains "AX_RUBEZH_08_TCO", which is the substring IsTco searches
        /// for, so each one tests true there and false in IsSu.
        /// </summary>
        internal const string TCO_AP = "AX_RUBEZH_08_TCO_AP";
        internal const string TCO_ASPT = "AX_RUBEZH_08_TCO_ASPT";
        internal const string TCO_ED = "AX_RUBEZH_08_TCO_ED";
        internal const string TCO_FIRE = "AX_RUBEZH_08_TCO_FIRE";
        internal const string TCO_PANIC = "AX_RUBEZH_08_TCO_PANIC";
        internal const string TCO_SLUICE = "AX_RUBEZH_08_TCO_SLUICE";
        internal const string TCO_TECHNO = "AX_RUBEZH_08_TCO_TECHNO";
        internal const string TCO_TERMINAL = "AX_RUBEZH_08_TCO_TERMINAL";
        //FUNCTIONS
        internal const string SU_BCP = "AX_RUBEZH_08_SU_BCP";
        /// <summary>
        /// Each function value contains "AX_RUBEZH_08_SU", which is the substring IsSu searches
        /// for; no value outside this group contains it.
        /// </summary>
        internal const string SU_BRA03 = "AX_RUBEZH_08_SU_BRA03";
        internal const string SU_SK01 = "AX_RUBEZH_08_SU_SK01";
        internal const string SU_NCTRAIN01 = "AX_RUBEZH_08_SU_NCTRAIN01";
        internal const string SU_UPS07 = "AX_RUBEZH_08_SU_UPS07";
        internal const string SU_CRD02 = "AX_RUBEZH_08_SU_CRD02";
        internal const string SU_NCLB01 = "AX_RUBEZH_08_SU_NCLB01";
        internal const string SU_NCED01 = "AX_RUBEZH_08_SU_NCED01";
        internal const string SU_NCTRAIN02 = "AX_RUBEZH_08_SU_NCTRAIN02";
        internal const string SU_NCCRD01 = "AX_RUBEZH_08_SU_NCCRD01";
        /// <summary>
        /// CRD02K's value begins with CRD02's value, just as PUO03R extends PUO03, NCTRAIN01_16
        /// extends NCTRAIN01 and SKAS06MODULE extends SKAS06. Only an exact string comparison tells
        /// each pair apart; a substring test with the shorter value also matches the longer one.
        /// </summary>
        internal const string SU_CRD02K = "AX_RUBEZH_08_SU_CRD02K";
        internal const string SU_PUO02 = "AX_RUBEZH_08_SU_PUO02";
        internal const string SU_PU02 = "AX_RUBEZH_08_SU_PU02";
        internal const string SU_BIS01 = "AX_RUBEZH_08_SU_BIS01";
        internal const string SU_NCTRAIN03 = "AX_RUBEZH_08_SU_NCTRAIN03";
        internal const string SU_NCTRAIN04 = "AX_RUBEZH_08_SU_NCTRAIN04";
        internal const string SU_SKAU01 = "AX_RUBEZH_08_SU_SKAU01";
        internal const string SU_SKUSK01R = "AX_RUBEZH_08_SU_SKUSK01R";
        internal const string SU_PU03 = "AX_RUBEZH_08_SU_PU03";
        internal const string SU_BOS250 = "AX_RUBEZH_08_SU_BOS250";
        internal const string SU_MICROS102 = "AX_RUBEZH_08_SU_MICROS102";
        internal const string SU_PPO01 = "AX_RUBEZH_08_SU_PPO01";
        internal const string SU_SKUP01 = "AX_RUBEZH_08_SU_SKUP01";
        internal const string SU_PPD01 = "AX_RUBEZH_08_SU_PPD01";
        internal const string SU_SKAS01 = "AX_RUBEZH_08_SU_SKAS01";
        internal const string SU_NCED02 = "AX_RUBEZH_08_SU_NCED02";
        internal const string SU_SKVA01 = "AX_RUBEZH_08_SU_SKVA01";
        internal const string SU_R020 = "AX_RUBEZH_08_SU_R020";
        internal const string SU_DKTP = "AX_RUBEZH_08_SU_DKTP";
        internal const string SU_PUO03 = "AX_RUBEZH_08_SU_PUO03";
        internal const string SU_SKU01 = "AX_RUBEZH_08_SU_SKU01";
        internal const string SU_SKASH = "AX_RUBEZH_08_SU_SKASH";
        internal const string SU_PPKPRUBICON = "AX_RUBEZH_08_SU_PPKPRUBICON";
        internal const string SU_BIU = "AX_RUBEZH_08_SU_BIU";
        internal const string SU_KA2RUBICON = "AX_RUBEZH_08_SU_KA2RUBICON";
        internal const string SU_SKKB = "AX_RUBEZH_08_SU_SKKB";
        internal const string SU_MBPSD01 = "AX_RUBEZH_08_SU_MBPSD01";
        internal const string SU_MBPKR03 = "AX_RUBEZH_08_SU_MBPKR03";
        internal const string SU_MBPDU01 = "AX_RUBEZH_08_SU_MBPDU01";
        internal const string SU_KD2RUBICON = "AX_RUBEZH_08_SU_KD2RUBICON";
        internal const string SU_SKPI01 = "AX_RUBEZH_08_SU_SKPI01";
        internal const string SU_KA1RUBICONMICRO = "AX_RUBEZH_08_SU_KA1RUBICONMICRO";
        internal const string SU_KA2RUBICONMINI = "AX_RUBEZH_08_SU_KA2RUBICONMINI";
        internal const string SU_CONTACTID = "AX_RUBEZH_08_SU_CONTACTID";
        internal const string SU_KRLADOGA = "AX_RUBEZH_08_SU_KRLADOGA";
        internal const string SU_PUO03R = "AX_RUBEZH_08_SU_PUO03R";
        internal const string SU_TENZOM = "AX_RUBEZH_08_SU_TENZOM";
        internal const string SU_KA1ADAPTER = "AX_RUBEZH_08_SU_KA1ADAPTER";
        internal const string SU_NEVOD = "AX_RUBEZH_08_SU_NEVOD";
        internal const string SU_UPS08 = "AX_RUBEZH_08_SU_UPS08";
        internal const string SU_KA2 = "AX_RUBEZH_08_SU_KA2";
        internal const string SU_SKAU03 = "AX_RUBEZH_08_SU_SKAU03";
        internal const string SU_KA3 = "AX_RUBEZH_08_SU_KA3";
        internal const string SU_ATBI01 = "AX_RUBEZH_08_SU_ATBI01";
        internal const string SU_BREX = "AX_RUBEZH_08_SU_BREX";
        internal const string SU_NCED06 = "AX_RUBEZH_08_SU_NCED06";
        internal const string SU_OMEGAPRISMA = "AX_RUBEZH_08_SU_OMEGAPRISMA";
        internal const string SU_OMEGAIMPULS = "AX_RUBEZH_08_SU_OMEGAIMPULS";
        internal const string SU_SKAS06 = "AX_RUBEZH_08_SU_SKAS06";
        internal const string SU_NCTRAIN01_16 = "AX_RUBEZH_08_SU_NCTRAIN01_16";
        internal const string SU_IDPKR01D = "AX_RUBEZH_08_SU_IDPKR01D";
        internal const string SU_BIS02 = "AX_RUBEZH_08_SU_BIS02";
        internal const string SU_MICROS101 = "AX_RUBEZH_08_SU_MICROS101";
        internal const string SU_SKAS06MODULE = "AX_RUBEZH_08_SU_SKAS06MODULE";
        internal const string SU_MBPSF04 = "AX_RUBEZH_08_SU_MBPSF04";
        internal const string SU_SHKU = "AX_RUBEZH_08_SU_SHKU";

        /// <summary>
        /// Returns true when the TCO prefix text appears anywhere in type, not only at its start.
        /// For example, "AX_RUBEZH_08_TCO_FIRE" gives true and "AX_RUBEZH_08_BCP_AP" gives false.
        /// </summary>
        internal static bool IsTco(string type)
        {
            // string.Contains compares ordinally, so the match is case-sensitive and a lower-case
            // identifier gives false. A null type throws NullReferenceException instead of
            // returning false.
            return type.Contains("AX_RUBEZH_08_TCO");
        }

        /// <summary>
        /// Works the same way as IsTco but looks for the SU prefix. Its result is true for every
        /// constant that GetSuTypes returns, and it is also true for any undeclared string that
        /// contains the prefix.
        /// </summary>
        internal static bool IsSu(string type)
        {
            // Matching is ordinal and case-sensitive here too, and a null argument throws.
            return type.Contains("AX_RUBEZH_08_SU");
        }

        /// <summary>
        /// Lists the nine declared TCO constants in the order they are declared. A constant is
        /// listed here only if it is written into the array below; declaring it is not enough.
        /// </summary>
        internal static string[] GetTcoTypes()
        {
            // Each call builds a new array, so a caller can change or sort its copy without
            // affecting other callers.
            return new string[] {
                TCO_ALARM,
                TCO_AP,
                TCO_ASPT,
                TCO_ED,
                TCO_FIRE,
                TCO_PANIC,
                TCO_SLUICE,
                TCO_TECHNO,
                TCO_TERMINAL,
            };
        }

        /// <summary>
        /// Lists all 66 declared SU constants in the same order as their declarations above. As
        /// with GetTcoTypes, a new constant must be added here by hand before it is returned.
        /// </summary>
        internal static string[] GetSuTypes()
        {
            // A fresh array is allocated on every call, so a caller that needs the list repeatedly
            // can keep one copy instead of calling again.
            return new string[]{
                SU_BCP,
                SU_BRA03,
                SU_SK01,
                SU_NCTRAIN01,
                SU_UPS07,
                SU_CRD02,
                SU_NCLB01,
                SU_NCED01,
                SU_NCTRAIN02,
                SU_NCCRD01,
                SU_CRD02K,
                SU_PUO02,
                SU_PU02,
                SU_BIS01,
                SU_NCTRAIN03,
                SU_NCTRAIN04,
                SU_SKAU01,
                SU_SKUSK01R,
                SU_PU03,
                SU_BOS250,
                SU_MICROS102,
                SU_PPO01,
                SU_SKUP01,
                SU_PPD01,
                SU_SKAS01,
                SU_NCED02,
                SU_SKVA01,
                SU_R020,
                SU_DKTP,
                SU_PUO03,
                SU_SKU01,
                SU_SKASH,
                SU_PPKPRUBICON,
                SU_BIU,
                SU_KA2RUBICON,
                SU_SKKB,
                SU_MBPSD01,
                SU_MBPKR03,
                SU_MBPDU01,
                SU_KD2RUBICON,
                SU_SKPI01,
                SU_KA1RUBICONMICRO,
                SU_KA2RUBICONMINI,
                SU_CONTACTID,
                SU_KRLADOGA,
                SU_PUO03R,
                SU_TENZOM,
                SU_KA1ADAPTER,
                SU_NEVOD,
                SU_UPS08,
                SU_KA2,
                SU_SKAU03,
                SU_KA3,
                SU_ATBI01,
                SU_BREX,
                SU_NCED06,
                SU_OMEGAPRISMA,
                SU_OMEGAIMPULS,
                SU_SKAS06,
                SU_NCTRAIN01_16,
                SU_IDPKR01D,
                SU_BIS02,
                SU_MICROS101,
                SU_SKAS06MODULE,
                SU_MBPSF04,
                SU_SHKU,
            };
        }
    }
}
