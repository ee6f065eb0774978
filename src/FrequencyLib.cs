/*
 * Converts MHz to Hz and checks frequencies against the receiver's bands. It also provides a check
 * that text is printable ASCII.
 */
using System;

namespace Calvelin.Scaner.SS
{
    public static class FrequencyLib
    {
        // the receiver's bands (Hz), as CcBandsItem lists them
        static readonly uint[,] Bands = {
            {  25000000,  88000000 },
            { 108000000, 174000000 },
            { 225000000, 520000000 },
            { 806000000, 960000000 },
        };

        public static uint ToUInt32(decimal MHz)
        {
            // Out-of-range input saturates instead of overflowing. Zero or less gives 0, and
            // anything at or above uint.MaxValue / 1000000 (about 4294.97 MHz) gives
            // uint.MaxValue. Otherwise the value is rounded to the nearest Hz, so 162.55 becomes
            // 162550000.
            if (MHz <= 0) return 0;
            if (MHz >= uint.MaxValue / 1000000m) return uint.MaxValue;
            return (uint)Math.Round(MHz * 1000000m);
        }

        public static bool IsValidated(uint Hz, bool accept0MHz)
        {
            // Zero means no frequency, and the caller decides whether it passes. Band ends are
            // inclusive: 88000000 passes, while 100000000, which falls between the first two
            // bands, fails.
            if (Hz == 0)
            {
                return accept0MHz;
            }
            for (int i = 0; i < Bands.GetLength(0); i++)
            {
                if (Bands[i, 0] <= Hz && Hz <= Bands[i, 1])
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsValidated(string MHz, bool accept0MHz)
        {
            decimal d;
            // Text that isn't a number in the current culture, or is negative, fails. After that,
            // "0" passes only if accept0MHz is set.
            if (!decimal.TryParse(MHz, out d) || d < 0)
            {
                return false;
            }
            return IsValidated(ToUInt32(d), accept0MHz);
        }
    }

    public static class SntlLib
    {
        public static bool IsAsciiString(string sz)
        {
            foreach (char c in sz)
            {
                // Only characters 0x20 to 0x7E pass. An empty string passes.
                if (c < 0x20 || c > 0x7e)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
