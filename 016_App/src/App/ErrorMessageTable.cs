/*
 * Maps numeric error codes to message strings. All 71 strings are decoded through
 * ResourceDecoder.btu when an instance is constructed, because the table is filled by a field
 * initializer.
 */
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Each instance builds its own table, so creating several instances repeats every decode.
    /// </summary>
    public class ErrorMessageTable
    {
        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated key would throw
        /// ArgumentException during construction; the keys here are distinct. The codes are sparse:
        /// 14, 23, 24, 28, 31, 33 to 35, 60, 65, 67, 68, 74 to 81, 83, 85, 90, and 92 to 999 have
        /// no entry. Codes 8 and 49 use the same resource id, as do 18 and 20, so each pair yields
        /// the same text.
        /// </summary>
        private readonly Dictionary<int, string> errorMessages = new Dictionary<int, string> {
            { 1, ResourceDecoder.btu(77352) },
            { 2, ResourceDecoder.btu(77381) },
            { 3, ResourceDecoder.btu(77430) },
            { 4, ResourceDecoder.btu(77493) },
            { 5, ResourceDecoder.btu(77536) },
            { 6, ResourceDecoder.btu(77581) },
            { 7, ResourceDecoder.btu(77616) },
            { 8, ResourceDecoder.btu(77669) },
            { 9, ResourceDecoder.btu(77692) },
            { 10, ResourceDecoder.btu(77725) },
            { 11, ResourceDecoder.btu(77770) },
            { 12, ResourceDecoder.btu(77819) },
            { 13, ResourceDecoder.btu(77876) },
            { 15, ResourceDecoder.btu(77927) },
            { 16, ResourceDecoder.btu(77960) },
            { 17, ResourceDecoder.btu(77993) },
            { 18, ResourceDecoder.btu(78032) },
            { 19, ResourceDecoder.btu(78069) },
            { 20, ResourceDecoder.btu(78032) },
            { 21, ResourceDecoder.btu(78128) },
            { 22, ResourceDecoder.btu(78159) },
            { 25, ResourceDecoder.btu(78186) },
            { 26, ResourceDecoder.btu(78231) },
            { 27, ResourceDecoder.btu(78282) },
            { 29, ResourceDecoder.btu(78329) },
            { 30, ResourceDecoder.btu(78362) },
            { 32, ResourceDecoder.btu(78433) },
            { 36, ResourceDecoder.btu(78466) },
            { 37, ResourceDecoder.btu(78515) },
            { 38, ResourceDecoder.btu(78554) },
            { 39, ResourceDecoder.btu(78611) },
            { 40, ResourceDecoder.btu(78646) },
            { 41, ResourceDecoder.btu(78715) },
            { 42, ResourceDecoder.btu(78756) },
            { 43, ResourceDecoder.btu(78799) },
            { 44, ResourceDecoder.btu(78846) },
            { 45, ResourceDecoder.btu(78877) },
            { 46, ResourceDecoder.btu(78932) },
            { 47, ResourceDecoder.btu(78971) },
            { 48, ResourceDecoder.btu(79032) },
            { 49, ResourceDecoder.btu(77669) },
            { 50, ResourceDecoder.btu(79063) },
            { 51, ResourceDecoder.btu(79124) },
            { 52, ResourceDecoder.btu(79179) },
            { 53, ResourceDecoder.btu(79216) },
            { 54, ResourceDecoder.btu(79263) },
            { 55, ResourceDecoder.btu(79314) },
            { 56, ResourceDecoder.btu(79355) },
            { 57, ResourceDecoder.btu(79394) },
            { 58, ResourceDecoder.btu(79437) },
            { 59, ResourceDecoder.btu(79472) },
            { 61, ResourceDecoder.btu(79529) },
            { 62, ResourceDecoder.btu(79586) },
            { 63, ResourceDecoder.btu(79613) },
            { 64, ResourceDecoder.btu(79668) },
            { 66, ResourceDecoder.btu(79701) },
            { 69, ResourceDecoder.btu(79754) },
            { 70, ResourceDecoder.btu(79801) },
            { 71, ResourceDecoder.btu(79832) },
            { 72, ResourceDecoder.btu(79873) },
            { 73, ResourceDecoder.btu(79914) },
            { 82, ResourceDecoder.btu(79951) },
            { 84, ResourceDecoder.btu(79994) },
            { 86, ResourceDecoder.btu(80035) },
            { 87, ResourceDecoder.btu(80064) },
            { 88, ResourceDecoder.btu(80111) },
            { 89, ResourceDecoder.btu(80146) },
            { 91, ResourceDecoder.btu(80191) },
            { 1000, ResourceDecoder.btu(80216) },
            { 1001, ResourceDecoder.btu(80249) },
            { 2001, ResourceDecoder.btu(80286) },
        };
    }
}
