/*
 * Produces and reads back subscription codes, saves per-user grid column widths, infers an eBay
 * item's measurement system, cleans up the ProductPictures table and copies products together with
 * their pictures. The encoders and decoders come in pairs: EncodeMaxNbrOfListings builds strings
 * whose opening matches a prefix that DecodePackageCode looks for, and
 * EncodeMaxNbrOfSitesOrAccsAllowed and DecodeNumber map between small counts and shared constants.
 * SaveColumnWidths and RestoreColumnWidths must build the same settings key for their data to
 * meet. DuplicateProductWithoutPictures first inserts the new product row, then passes the ID it
 * reads back to CopyProductPictures and CopyDescription, so the insert has to come first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using eBayAPIManager;
using Main;
using Main.DataObject;
using Main.NormeVel;
namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        /// <summary>
        /// Builds a code for a listing cap by joining a fixed prefix, a number derived from the
        /// customer ID and a fixed tail. For every cap handled here, the prefix plus the number is
        /// exactly what DecodePackageCode tests with StartsWith, so encoding and then decoding with
        /// the same customer ID gives the cap back.
        /// </summary>
        internal static string EncodeMaxNbrOfListings(long customerId, int maxNbrOfListingsAllowed)
        {
            // The number embedded in the code counts down from long.MaxValue, so a code only
            // matches the customer it was built for. For example, customerId 5 gives
            // 9223372036854775807 - 5 = 9223372036854775802.
            long xyz = long.MaxValue - customerId;
            // Only the caps listed as cases are encoded. DecodePackageCode also knows 50, 100,
            // 250, 500 and 7500, which have no case here and fall to the default.
            switch (maxNbrOfListingsAllowed)
            {
                case 1000:
                    {
                        return "lkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21A" + xyz.ToString() +
                                "lkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kas" +
                                "lkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzalQHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZDZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121A";
                    }
                case 2500:
                    {
                        return "lkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kas" + xyz.ToString() +
                                "lkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzalQHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZDZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21A";
                    }
                case 5000:
                    {
                        return "lkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKs" + xyz.ToString() +
                                "lkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzalQHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZDZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kas";
                    }
                case 10000:
                    {
                        return "lkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KA" + xyz.ToString() +
                          "ui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzalQHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZDZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKs";
                    }
                case 25000:
                    {
                        return "ui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA" + xyz.ToString() +
                        "782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzalQHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZDZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KA";
                    }
                case 50000:
                    {
                        return "782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzal" + xyz.ToString() +
                        "QHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZDZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA";
                    }
                case 100000:
                    {
                        return "QHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZ" + xyz.ToString() +
                        "DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzal";
                    }
                case 200000:
                    {
                        return "aQghakwlpslioplq0o234lkazmqpasddedosdasldaskdauaw3dmaslopwioeuidhcnu3HWLP56AqPPlaZ" + xyz.ToString() +
                        "DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzal";
                    }
                case 300000:
                    {
                        return "aqws2145maSDWLPxxmaQghakwlpsliopasdplqamkllopwioeuidhcnu3HWLP56AqPPlploqp789ao1maZ" + xyz.ToString() +
                        "DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzal";
                    }
                case 400000:
                    {
                        return "iklqkaoplmxbnzhakwlpsliopasddedosikalow784901hcnu3HWLP56AqPPl1kiqlofghanmfpler09aZ" + xyz.ToString() +
                        "DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzal";
                    }
                case 500000:
                    {
                        return "plokmfjuger8950oqklpsliopasddedosdaslplo0pq395jfhqmuidhcnu3HWLPolqopemdcalpAqPPlaZ" + xyz.ToString() +
                        "DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121AlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzal";
                    }
                case int.MaxValue:
                    {
                        return "DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121A" + xyz.ToString() +
                       "lkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KAui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzalQHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZ";
                    }
                default:
                    {
                        // The default string has no customer number in it, so it is the same for
                        // every customer.
                        return "dklIQWOl29allMMksdlaASA42KLASL12Skasdkl1dklIQWOlASLDL2aKKASOPma2134Pqu9KAllll9121A";
                    }
            }
        }
        /// <summary>
        /// Maps a site or account limit to one of the shared encoded constants, and DecodeNumber
        /// maps them back. Only int.MaxValue, 11, 10, 5, 4, 3 and 2 have their own constants. Any
        /// other value, including 0, negatives and 6 to 9, is encoded as ENCODED_VALUE_1, so 7
        /// comes back from DecodeNumber as 1.
        /// </summary>
        internal static string EncodeMaxNbrOfSitesOrAccsAllowed(int maxNbrAllowed)
        {
            // int.MaxValue stands for "unlimited" both here and in DecodeNumber and
            // DecodePackageCode.
            if (maxNbrAllowed == int.MaxValue)
            {
                return MainNonUIConstantsType.ENCODED_VALUE_UNLIMITED;
            }
            else if (maxNbrAllowed == 11)
            {
                return MainNonUIConstantsType.ENCODED_VALUE_11;
            }
            else if (maxNbrAllowed == 10)
            {
                return MainNonUIConstantsType.ENCODED_VALUE_10;
            }
            else if (maxNbrAllowed == 5)
            {
                return MainNonUIConstantsType.ENCODED_VALUE_5;
            }
            else if (maxNbrAllowed == 4)
            {
                return MainNonUIConstantsType.ENCODED_VALUE_4;
            }
            else if (maxNbrAllowed == 3)
            {
                return MainNonUIConstantsType.ENCODED_VALUE_3;
            }
            else if (maxNbrAllowed == 2)
            {
                return MainNonUIConstantsType.ENCODED_VALUE_2;
            }
            else
            {
                return MainNonUIConstantsType.ENCODED_VALUE_1;
            }
        }
        /// <summary>
        /// Turns a package code back into a listing count by testing the code's start against each
        /// known prefix followed by the customer-derived number, in the order written, and
        /// returning the first match. A code built for a different customer ID, or one matching no
        /// prefix, gives 0. packageCode must not be null, because StartsWith is called on it.
        /// </summary>
        internal static int DecodePackageCode(long customerId, string packageCode)
        {
            // The derivation must match EncodeMaxNbrOfListings exactly, or no prefix will match.
            long xyz = long.MaxValue - customerId;
            // StartsWith compares only the beginning, so the tail that EncodeMaxNbrOfListings adds
            // after the number does not affect the result.
            if (packageCode.StartsWith("PolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPa" + xyz.ToString()))
            {
                return 50;
            }
            else if (packageCode.StartsWith("LkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPla" + xyz.ToString()))
            {
                return 100;
            }
            else if (packageCode.StartsWith("hJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKK" + xyz.ToString()))
            {
                return 250;
            }
            else if (packageCode.StartsWith("UKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLA" + xyz.ToString()))
            {
                return 500;
            }
            else if (packageCode.StartsWith("lkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21A" + xyz.ToString()))
            {
                return 1000;
            }
            else if (packageCode.StartsWith("lkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kas" + xyz.ToString()))
            {
                return 2500;
            }
            else if (packageCode.StartsWith("lkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKs" + xyz.ToString()))
            {
                return 5000;
            }
            else if (packageCode.StartsWith("lAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429ka" + xyz.ToString()))
            {
                return 7500;
            }
            else if (packageCode.StartsWith("lkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KA" + xyz.ToString()))
            {
                return 10000;
            }
            else if (packageCode.StartsWith("ui2901msuiel09skoalpeipasddedosdasldaskdaslopwioeuidhcnuxppqwlls098olpkioswlpscmxA" + xyz.ToString()))
            {
                return 25000;
            }
            else if (packageCode.StartsWith("782jislpwioamlzaalpwopslithncsliopasddedosdasldaskdaslopwioeuidhcnuxppuwklsopqqzal" + xyz.ToString()))
            {
                return 50000;
            }
            else if (packageCode.StartsWith("QHSmlaopw45twSDWLPxxmaQghakwlpsliopasddedosdasldaskdaslopwioeuidhcnu3HWLP56AqPPlaZ" + xyz.ToString()))
            {
                return 100000;
            }
            else if (packageCode.StartsWith("aQghakwlpslioplq0o234lkazmqpasddedosdasldaskdauaw3dmaslopwioeuidhcnu3HWLP56AqPPlaZ" + xyz.ToString()))
            {
                return 200000;
            }
            else if (packageCode.StartsWith("aqws2145maSDWLPxxmaQghakwlpsliopasdplqamkllopwioeuidhcnu3HWLP56AqPPlploqp789ao1maZ" + xyz.ToString()))
            {
                return 300000;
            }
            else if (packageCode.StartsWith("iklqkaoplmxbnzhakwlpsliopasddedosikalow784901hcnu3HWLP56AqPPl1kiqlofghanmfpler09aZ" + xyz.ToString()))
            {
                return 400000;
            }
            else if (packageCode.StartsWith("plokmfjuger8950oqklpsliopasddedosdaslplo0pq395jfhqmuidhcnu3HWLPolqopemdcalpAqPPlaZ" + xyz.ToString()))
            {
                return 500000;
            }
            else if (packageCode.StartsWith("DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121A" + xyz.ToString()))
            {
                return int.MaxValue;
            }
            else return 0;
        }
        /// <summary>
        /// Matches the stored level string exactly and case-sensitively against fixed codes.
        /// Anything else, including null (the == operator on strings accepts null) and an empty
        /// string, gives FreePack.
        /// </summary>
        internal static SubscriptionLevelEnum DecodeSubscriptionLevel(string subscriptionLevel)
        {
            if (subscriptionLevel == "8ALWOPS901MALOPzaqopHiO01PALPQOPXl")
            {
                return SubscriptionLevelEnum.Beginner;
            }
            else if (subscriptionLevel == "SDWKWPQMMWKKS90QMWK4MMS89MKSILWO78")
            {
                return SubscriptionLevelEnum.Bronze;
            }
            else if (subscriptionLevel == "912NASAKIW9120PWOSMSKWMMKSSLLEMQOP")
            {
                return SubscriptionLevelEnum.Silver;
            }
            else if (subscriptionLevel == "JUQOPLWEMJILIEOPWKAILOWIOSP99101RR")
            {
                return SubscriptionLevelEnum.Gold;
            }
            else if (subscriptionLevel == "SKSDSIWEOPXCMKDMWEKALPASAOW9010DMM")
            {
                return SubscriptionLevelEnum.Platinum;
            }
            else if (subscriptionLevel == "ISOQWPXMJSDMPPASWSLOPMM3910JSKLLPW")
            {
                return SubscriptionLevelEnum.Diamond;
            }
            else if (subscriptionLevel == "7AHWLOP10SWLGHDMXVBQLPowmlpooaq23P")
            {
                return SubscriptionLevelEnum.Enterprise;
            }
            else return SubscriptionLevelEnum.FreePack;
        }
        /// <summary>
        /// Builds a fresh category view model bound to the main window's instance and runs its
        /// refresh command at once with a null parameter, so the refresh happens on the calling
        /// thread as the command runs it.
        /// </summary>
        internal static void RefreshCategoriesPostUpgrade()
        {
            RefreshCategoriesViewModel refreshCategoriesViewModel = new RefreshCategoriesViewModel(MainWindowViewModel.Instance);
            refreshCategoriesViewModel.RefreshCategoriesCommand.Execute(null);
        }
        /// <summary>
        /// Saves each column's current width as comma-separated "Header=width" pairs under a key
        /// made from the setting name, the Windows user name and the view name. For example,
        /// columns Title at 120 and SKU at 80 give "Title=120,SKU=80". RestoreColumnWidths reads
        /// this format back.
        /// </summary>
        internal static void SaveColumnWidths(SettingNameEnum settingName, string selectedViewName, ObservableCollection<DataGridColumn> columns)
        {
            // The text starts empty, so the separator check below adds no comma before the first
            // pair.
            string names = string.Empty;
            foreach (var item in columns)
            {
                double widthInDouble = (double)item.Width.DisplayValue;
                // A comma goes in front of every pair except the first, so the saved text never
                // starts or ends with a separator.
                if (!string.IsNullOrWhiteSpace(names))
                {
                    names += ",";
                }
                // The header text is the lookup key on restore. A header that contains "," or "="
                // produces a pair that RestoreColumnWidths cannot split into exactly two parts, so
                // that column's width is not restored.
                names += item.Header.ToString() + "=" + widthInDouble.ToString();
            }
            // The key must be built exactly as in RestoreColumnWidths. Including the user and view
            // names keeps separate widths per Windows user and per view.
            string settingSavedName = settingName + "_" + MainWindowViewModel.WindowsUserName + "_" + selectedViewName;
            DbManager.SaveSettings(settingSavedName, names);
        }
        /// <summary>
        /// Reads the "Header=width" text saved by SaveColumnWidths and applies each width to the
        /// column with the same header. Columns that have no saved entry keep their current width.
        /// </summary>
        internal static void RestoreColumnWidths(SettingNameEnum settingName, string selectedViewName, ObservableCollection<DataGridColumn> columns)
        {
            // Must match the key format in SaveColumnWidths exactly, or no setting will be found.
            string settingSavedName = settingName + "_" + MainWindowViewModel.WindowsUserName + "_" + selectedViewName;
            string savedWidthInfo = DbManager.GetSettingValue(settingSavedName);
            // Each part should be one "Header=width" pair, for example "Title=120".
            string[] savedWidthPairs = savedWidthInfo.Split(",".ToCharArray());
            Dictionary<string, double> dctSavedColumnWidths = new Dictionary<string, double>();
            foreach (var savedWidthPair in savedWidthPairs)
            {
                string[] savedValues = savedWidthPair.Split("=".ToCharArray());
                // Parts that do not split into exactly a header and a width are skipped, such as
                // an empty string or "a=b=c".
                if (savedValues == null || savedValues.Length != 2)
                {
                    continue;
                }
                // If a width cannot be converted, or a header appears twice (Dictionary.Add throws
                // on a duplicate key), that pair is ignored, so for duplicates the first entry
                // wins.
                try
                {
                    dctSavedColumnWidths.Add(savedValues[0], Convert.ToDouble(savedValues[1]));
                }
                catch (Exception)
                {
                }
            }
            // Columns are matched by header text, not by position, so reordering the columns does
            // not mix up their widths.
            foreach (var col in columns)
            {
                double restoreTheWidth = 0;
                // TryGetValue leaves the grid's width alone when no entry exists for the header.
                if (dctSavedColumnWidths.TryGetValue(col.Header.ToString(), out restoreTheWidth))
                {
                    col.Width = new DataGridLength(restoreTheWidth);
                }
            }
        }
        /// <summary>
        /// Reverses EncodeMaxNbrOfSitesOrAccsAllowed by comparing against the same constants. A
        /// string matching none of them gives 1, the same fallback the encoder uses. encodedNbr
        /// must not be null, since Equals is called on it.
        /// </summary>
        internal static int DecodeNumber(string encodedNbr)
        {
            // The checks run in order and return the first match, so if two constants were equal,
            // the smaller count would win.
            if (encodedNbr.Equals(MainNonUIConstantsType.ENCODED_VALUE_1))
            {
                return 1;
            }
            else if (encodedNbr.Equals(MainNonUIConstantsType.ENCODED_VALUE_2))
            {
                return 2;
            }
            else if (encodedNbr.Equals(MainNonUIConstantsType.ENCODED_VALUE_3))
            {
                return 3;
            }
            else if (encodedNbr.Equals(MainNonUIConstantsType.ENCODED_VALUE_4))
            {
                return 4;
            }
            else if (encodedNbr.Equals(MainNonUIConstantsType.ENCODED_VALUE_5))
            {
                return 5;
            }
            else if (encodedNbr.Equals(MainNonUIConstantsType.ENCODED_VALUE_10))
            {
                return 10;
            }
            else if (encodedNbr.Equals(MainNonUIConstantsType.ENCODED_VALUE_11))
            {
                return 11;
            }
            else if (encodedNbr.Equals(MainNonUIConstantsType.ENCODED_VALUE_UNLIMITED))
            {
                return int.MaxValue;
            }
            else return 1;
        }
        /// <summary>
        /// Returns the name of a MeasurementSystemCodeType value for the item. It starts with a
        /// guess from the listing site and then lets the first measurement system set in the
        /// shipping package details replace that guess.
        /// </summary>
        internal static string InferMeasurementSystem(eBayAPIManager.ebaySvc.ItemType item)
        {
            // The value is set in both branches below, so this empty start value is never
            // returned.
            string inferredValue = string.Empty;

            // US listings default to English units and every other site defaults to Metric.
            if (item.Site == eBayAPIManager.ebaySvc.SiteCodeType.US)
            {
                inferredValue = eBayAPIManager.ebaySvc.MeasurementSystemCodeType.English.ToString();
            }
            else
            {
                inferredValue = eBayAPIManager.ebaySvc.MeasurementSystemCodeType.Metric.ToString();
            }

            // The details are checked in a fixed priority: the explicit measurement unit, then
            // length, width, depth, major weight and minor weight. Only the first one that is both
            // present and marked as specified is used. For example, a package with only its width
            // set uses the width's system.
            if (item.ShippingPackageDetails != null)
            {
                // The "Specified" flags show whether the optional value was actually set, so an
                // unset enum value, which would read as its default, is not used.
                if (item.ShippingPackageDetails.MeasurementUnitSpecified)
                {
                    inferredValue = item.ShippingPackageDetails.MeasurementUnit.ToString();
                }
                else if (item.ShippingPackageDetails.PackageLength != null
                        && item.ShippingPackageDetails.PackageLength.measurementSystemSpecified)
                {
                    inferredValue = item.ShippingPackageDetails.PackageLength.measurementSystem.ToString();
                }
                else if (item.ShippingPackageDetails.PackageWidth != null
                        && item.ShippingPackageDetails.PackageWidth.measurementSystemSpecified)
                {
                    inferredValue = item.ShippingPackageDetails.PackageWidth.measurementSystem.ToString();
                }
                else if (item.ShippingPackageDetails.PackageDepth != null
                        && item.ShippingPackageDetails.PackageDepth.measurementSystemSpecified)
                {
                    inferredValue = item.ShippingPackageDetails.PackageDepth.measurementSystem.ToString();
                }
                else if (item.ShippingPackageDetails.WeightMajor != null
                        && item.ShippingPackageDetails.WeightMajor.measurementSystemSpecified)
                {
                    inferredValue = item.ShippingPackageDetails.WeightMajor.measurementSystem.ToString();
                }
                else if (item.ShippingPackageDetails.WeightMinor != null
                        && item.ShippingPackageDetails.WeightMinor.measurementSystemSpecified)
                {
                    inferredValue = item.ShippingPackageDetails.WeightMinor.measurementSystem.ToString();
                }
            }
            return inferredValue;
        }

        /// <summary>
        /// Deletes every ProductPictures row whose ProductID is 0.
        /// </summary>
        internal static void DeletePicturesForProductIDZero()
        {
            // The table name comes from the enum's name, so renaming that enum member changes the
            // SQL.
            string sql = "DELETE FROM " + DatabaseManager.TableNamesEnum.ProductPictures + " WHERE ProductID = 0";
            DbManager.ExecuteSQL(sql);
        }

        /// <summary>
        /// Finds every product and picture slot (Sno) that holds more than one ProductPictures row
        /// and keeps only one row per slot. Rows with Sno 0 or below are never touched.
        /// </summary>
        internal static void DeleteDuplicateProductPicturesAtTheSameSno()
        {
            // Grouping on ProductID and Sno with HAVING COUNT(*) > 1 returns only the slots that
            // are duplicated.
            string sql = "SELECT ProductID, Sno, COUNT(*) AS 'Count' FROM ProductPictures WHERE Sno > 0 GROUP BY ProductID, Sno HAVING COUNT(*) > 1";
            DataTable dtInvalidRecords = DbManager.ExecuteSelectSQL(sql);
            // A null result and an empty result both mean there is nothing to clean.
            if (dtInvalidRecords == null)
            {
                return;
            }
            if (dtInvalidRecords.Rows.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dtInvalidRecords.Rows)
            {
                long productID = Convert.ToInt64(row["ProductID"]);
                long sno = Convert.ToInt64(row["Sno"]);
                long cnt = Convert.ToInt64(row["Count"]);

                sql = "SELECT * FROM ProductPictures WHERE ProductID = " + productID + " AND Sno = " + sno;
                DataTable dtProdPics = DbManager.ExecuteSelectSQL(sql);
                // The rows are read again per slot, and the slot is skipped if they are no longer
                // duplicated.
                if (dtProdPics.Rows.Count <= 1)
                {
                    continue;
                }

                // Deletes every row except the last one returned. For example, 3 rows in one slot
                // have indexes 0 and 1 deleted and index 2 kept.
                for (int i = 0; i < (dtProdPics.Rows.Count - 1); i++)
                {
                    dtProdPics.Rows[i].Delete();
                }
                // Delete only marks the rows, so this save is what removes them from the database,
                // once per duplicated slot.
                DbManager.SaveChanges(dtProdPics, DatabaseManager.TableNamesEnum.ProductPictures.ToString());
            }
        }

        /// <summary>
        /// Copies each value by column position into a new row of the target table and adds that
        /// row there. The target must have the same column order and compatible types. The new row
        /// is in the Added state, so the next save of that table inserts it.
        /// </summary>
        internal static DataRow DuplicateRow(DataRow originalRow, DataTable intoNewTable)
        {
            DataRow newRow = intoNewTable.NewRow();
            // Copies by index rather than by name, so columns are paired only by their order.
            for (int i = 0; i < originalRow.ItemArray.Length; i++)
            {
                newRow[i] = originalRow[i];
            }
            // The row is attached before it is returned, so callers can edit it and then save the
            // whole table.
            intoNewTable.Rows.Add(newRow);
            return newRow;
        }

        /// <summary>
        /// Inserts a copy of a product and returns the new ID. The flags can clear the SKU, clear
        /// the title or append a short random suffix to it, and skip copying pictures or the
        /// description. If the product does not exist, the original productID is returned unchanged
        /// and nothing is copied.
        /// </summary>
        internal static long DuplicateProductWithoutPictures(long productID, bool ignorePictures, bool ignoreTitle, bool ignoreDescription, bool ignoreSKU, bool appendRandomeStringToTitle)
        {
            DataTable dtProdCurrent = DbManager.GetProductByID(productID);
            // A missing table and an empty table are handled the same way.
            if (dtProdCurrent == null
                ||
                dtProdCurrent.Rows.Count == 0)
            {
                // Callers can detect this case only by comparing the result with the ID they
                // passed in.
                return productID;
            }
            DataRow newRow = DuplicateRow(dtProdCurrent.Rows[0], dtProdCurrent);
            // 0 marks the copy as a new record, and the save below is expected to give it a real
            // ID.
            newRow["ProductID"] = 0;
            // This block only groups the changes to the copied row; SKU and title are handled on
            // their own inside it.
            if (ignoreTitle || appendRandomeStringToTitle || ignoreSKU)
            {
                if (ignoreSKU)
                {
                    newRow["SKU"] = DBNull.Value;
                }
                // Clearing the title takes precedence: when ignoreTitle is true, no suffix is
                // appended even if appendRandomeStringToTitle is set.
                if (ignoreTitle)
                {
                    newRow["Title"] = "";
                }
                else if (appendRandomeStringToTitle)
                {
                    string oldTitle = Convert.ToString(newRow["Title"]);
                    Guid g = Guid.NewGuid();
                    // The suffix is " {" followed by the first 3 characters of a new GUID and the
                    // current second (0 to 59). For example, "Blue Mug" could become "Blue Mug
                    // {3fa42".
                    string newTitle = oldTitle + " {" + g.ToString().Substring(0, 3) + DateTime.Now.Second.ToString();
                    // The title is cut to 80 characters, so for long titles part or all of the
                    // suffix is lost.
                    if (newTitle.Length > 80)
                    {
                        newTitle = newTitle.Substring(0, 80);
                    }
                    newRow["Title"] = newTitle;
                }
            }
            // Saves the table holding both the original and the copied row, and names ProductID as
            // the key column.
            DbManager.SaveChanges(dtProdCurrent, DatabaseManager.TableNamesEnum.Products.ToString(), null, null, "ProductID");
            // The new ID is read back from the copied row after the save, so the pictures and
            // description are linked to the inserted product and not to 0.
            long duplicatedProductID = Convert.ToInt64(newRow["ProductID"]);
            // Pictures are copied unless ignorePictures is true.
            if (!ignorePictures)
            {
                CopyProductPictures(productID, duplicatedProductID);
            }
            if (!ignoreDescription)
            {
                CopyDescription(productID, duplicatedProductID);
            }
            return duplicatedProductID;
        }

        /// <summary>
        /// Copies each picture of the source product as a new Pictures row, then links the new
        /// pictures to the target product in ProductPictures with slot numbers 1, 2, 3 and so on.
        /// If the picture query returns null, nothing is copied.
        /// </summary>
        private static void CopyProductPictures(long fromProductID, long toProductID)
        {
            DataTable dtProdPicsFromProduct = DbManager.GetAllPicturesForProduct(fromProductID);
            if (dtProdPicsFromProduct == null)
            {
                return;
            }
            // The ID -1 is used here to get a table with the pictures schema for the new rows.
            // DuplicateRow needs it to have the same column order as the source table.
            DataTable dtProdPicsToProduct = DbManager.GetAllPicturesForProduct(-1);
            List<long> pictureIDs = new List<long>();
            foreach (DataRow row in dtProdPicsFromProduct.Rows)
            {
                // Each copied row gets PictureID 0 so that saving it creates a new picture record.
                DataRow newRow = DuplicateRow(row, dtProdPicsToProduct);
                newRow["PictureID"] = 0;
                // Saving inside the loop lets each new PictureID be read back right away and kept
                // in source order.
                DbManager.SaveChanges(dtProdPicsToProduct, DatabaseManager.TableNamesEnum.Pictures.ToString(), null, null, "PictureID");
                long pictureID = Convert.ToInt64(newRow["PictureID"]);
                pictureIDs.Add(pictureID);
            }
            // This filter is used to get an empty ProductPictures table with the right columns for
            // the link rows.
            string whereClause = "ProductID = -1";
            DataTable dtProdPicsWithOnlyPictures = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ProductPictures, whereClause);
            // Slots are renumbered from 1 in the order the source pictures were returned. For
            // example, 3 pictures become Sno 1, 2 and 3, whatever slot numbers the source had.
            int sno = 0;
            foreach (var pid in pictureIDs)
            {
                sno++;
                DataRow newRow = dtProdPicsWithOnlyPictures.NewRow();
                newRow["ProductID"] = toProductID;
                newRow["PictureID"] = pid;
                newRow["Sno"] = sno;
                dtProdPicsWithOnlyPictures.Rows.Add(newRow);
            }
            // All link rows are written in one save, after every picture has its new ID.
            DbManager.SaveChanges(dtProdPicsWithOnlyPictures, DatabaseManager.TableNamesEnum.ProductPictures.ToString());
        }
    }
}
