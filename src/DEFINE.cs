/*
 * Compile-time constants for the application name, the file signature, the model name the device
 * must report, and the scanner's bank and channel limits.
 */
namespace Calvelin.Scaner.SS
{
    public class DEFINE
    {
        public const int MajorVersion = 1;
        public const int MiddleVersion = 0;
        public const int MinorVersion = 0;
        public const string ApplicationName = "UBC126AT SS";
        public const string CopyrightMessage = @"Copyright(c) 2014 Calvelin Corporation. All rights reserved.";
        /// <summary>
        /// Compared with the model name the connected device reports; a mismatch aborts a transfer.
        /// </summary>
        public const string BuyerName = "UBC126AT";
        public const string FileSignature = "Calvelin Scanner";

        //
        // common
        //
        public const int MaxGlobalLockout = 100;
        /// <summary>
        /// Indices are 1-based: scan banks run from 1 to 10 and channels from 1 to 500.
        /// </summary>
        public const int MinScanBankIndex = 1;
        public const int MaxScanBankIndex = 10;
        public const int MinChannelIndex = 1;
        public const int MaxChannelIndex = 500;
        public const int MinCustomBankIndex = 1;
        public const int MaxCustomBankIndex = 10;
        public const int MinServiceBankIndex = 1;
        public const int MaxServiceBankIndex = 9;
        public const int NumberOfServiceRanges = 9;
        public const int NumberOfCustomRanges = 10;
        public const int NumberOfScanBanks = 10;
        public const int NumberOfScanChannels = 500;
        /// <summary>
        /// Integer division evaluated at compile time: 500 / 10 = 50; any remainder from other
        /// counts would be dropped.
        /// </summary>
        public const int NumberOfChannelsPerBank = NumberOfScanChannels/NumberOfScanBanks;
    }

}
