/*
 * Supplies the squelch tone choices for a setting. CtcssDcsItem is a list item whose choice table
 * is the single static array held by CtcssDcsList. The array holds three special entries, then 50
 * CTCSS tones, then 104 DCS codes. Each entry pairs a short text and a longer display text with a
 * decimal code string.
 */
namespace Calvelin.Scaner.SS
{
    /// <summary>
    /// Adds nothing beyond its constructor settings and a read-only Value.
    /// </summary>
    public class CtcssDcsItem : ListItem
    {
        /// <summary>
        /// DefaultIndex 0 corresponds to the table's first entry, "Off", whose code is "0".
        /// </summary>
        public CtcssDcsItem(ParamDb_Node owner) : base(owner) {
            TitleName = "CTCSS/DCS";
            DefaultIndex = 0;
            // Every instance receives the same array object, so changing an element through one
            // item changes it for all of them.
            table = CtcssDcsList.GetParameterTable();
        }
        /// <summary>
        /// Read-only; it returns the inherited value field unchanged.
        /// </summary>
        public int Value
        {
            get { return value; }
        }
    }
    /// <summary>
    /// Static holder of the tone table; the array is built once, when the type is first
    /// initialised.
    /// </summary>
    static class CtcssDcsList
    {
        /// <summary>
        /// Order: "Off" with code 0, "Srch" with code 127 and "NoTone" with code 240, then CTCSS
        /// 67.0 Hz to 254.1 Hz with codes 64 to 113, then DCS 023 to 754 with codes 128 to 231.
        /// Inside each group the codes rise by one per entry, so a code never equals its array
        /// position: "C67.0" sits at index 3 with code 64, and "D023" sits at index 53 with code
        /// 128. The three special codes break the order, so the array as a whole is not sorted by
        /// code. Because the codes are strings, comparing them as text would place "127" before
        /// "64". No entry uses codes 114 to 126 or 232 to 239.
        /// </summary>
        static ParameterTable[] table = {
            new ParameterTable("Off", "Off", "0"),
            new ParameterTable("Srch", "Search", "127"),
            new ParameterTable("NoTone", "No Tone", "240"),
            //CTCSS tone
            new ParameterTable("C67.0", "CTCSS 67.0Hz", "64"), //    67.0Hz
            new ParameterTable("C69.3", "CTCSS 69.3Hz", "65"), //    69.3Hz
            new ParameterTable("C71.9", "CTCSS 71.9Hz", "66"), //    	71.9Hz
            new ParameterTable("C74.4", "CTCSS 74.4Hz", "67"), //    	74.4Hz
            new ParameterTable("C77.0", "CTCSS 77.0Hz", "68"), //    	77.0Hz
            new ParameterTable("C79.7", "CTCSS 79.7Hz", "69"), //    	79.7Hz
            new ParameterTable("C82.5", "CTCSS 82.5Hz", "70"), //    	82.5Hz
            new ParameterTable("C85.4", "CTCSS 85.4Hz", "71"), //    	85.4Hz
            new ParameterTable("C88.5", "CTCSS 88.5Hz", "72"), //    	88.5Hz
            new ParameterTable("C91.5", "CTCSS 91.5Hz", "73"), //    	91.5Hz
            new ParameterTable("C94.8", "CTCSS 94.8Hz", "74"), //    	94.8Hz
            new ParameterTable("C97.4", "CTCSS 97.4Hz", "75"), //    	97.4Hz
            new ParameterTable("C100.0", "CTCSS 100.0Hz", "76"), //    	100.0Hz
            new ParameterTable("C103.5", "CTCSS 103.5Hz", "77"), //    	103.5Hz
            new ParameterTable("C107.2", "CTCSS 107.2Hz", "78"), //    	107.2Hz
            new ParameterTable("C110.9", "CTCSS 110.9Hz", "79"), //    	110.9Hz
            new ParameterTable("C114.8", "CTCSS 114.8Hz", "80"), //    	114.8Hz
            new ParameterTable("C118.8", "CTCSS 118.8Hz", "81"), //    	118.8Hz
            new ParameterTable("C123.0", "CTCSS 123.0Hz", "82"), //    	123.0Hz
            new ParameterTable("C127.3", "CTCSS 127.3Hz", "83"), //    	127.3Hz
            new ParameterTable("C131.8", "CTCSS 131.8Hz", "84"), //    	131.8Hz
            new ParameterTable("C136.5", "CTCSS 136.5Hz", "85"), //    	136.5Hz
            new ParameterTable("C141.3", "CTCSS 141.3Hz", "86"), //    	141.3Hz
            new ParameterTable("C146.2", "CTCSS 146.2Hz", "87"), //    	146.2Hz
            new ParameterTable("C151.4", "CTCSS 151.4Hz", "88"), //    	151.4Hz
            new ParameterTable("C156.7", "CTCSS 156.7Hz", "89"), //    	156.7Hz
            new ParameterTable("C159.8", "CTCSS 159.8Hz", "90"), //    	159.8Hz
            new ParameterTable("C162.2", "CTCSS 162.2Hz", "91"), //    	162.2Hz
            new ParameterTable("C165.5", "CTCSS 165.5Hz", "92"), //    	165.5Hz
            new ParameterTable("C167.9", "CTCSS 167.9Hz", "93"), //    	167.9Hz
            new ParameterTable("C171.3", "CTCSS 171.3Hz", "94"), //    	171.3Hz
            new ParameterTable("C173.8", "CTCSS 173.8Hz", "95"), //    	173.8Hz
            new ParameterTable("C177.3", "CTCSS 177.3Hz", "96"), //    	177.3Hz
            new ParameterTable("C179.9", "CTCSS 179.9Hz", "97"), //    	179.9Hz
            new ParameterTable("C183.5", "CTCSS 183.5Hz", "98"), //    	183.5Hz
            new ParameterTable("C186.2", "CTCSS 186.2Hz", "99"), //    	186.2Hz
            new ParameterTable("C189.9", "CTCSS 189.9Hz", "100"), //    	189.9Hz
            new ParameterTable("C192.8", "CTCSS 192.8Hz", "101"), //    	192.8Hz
            new ParameterTable("C196.6", "CTCSS 196.6Hz", "102"), //    	196.6Hz
            new ParameterTable("C199.5", "CTCSS 199.5Hz", "103"), //    	199.5Hz
            new ParameterTable("C203.5", "CTCSS 203.5Hz", "104"), //    	203.5Hz
            new ParameterTable("C206.5", "CTCSS 206.5Hz", "105"), //    	206.5Hz
            new ParameterTable("C210.7", "CTCSS 210.7Hz", "106"), //    	210.7Hz
            new ParameterTable("C218.1", "CTCSS 218.1Hz", "107"), //    	218.1Hz
            new ParameterTable("C225.7", "CTCSS 225.7Hz", "108"), //    	225.7Hz
            new ParameterTable("C229.1", "CTCSS 229.1Hz", "109"), //    	229.1Hz
            new ParameterTable("C233.6", "CTCSS 233.6Hz", "110"), //    	233.6Hz
            new ParameterTable("C241.8", "CTCSS 241.8Hz", "111"), //    	241.8Hz
            new ParameterTable("C250.3", "CTCSS 250.3Hz", "112"), //    	250.3Hz
            new ParameterTable("C254.1", "CTCSS 254.1Hz", "113"), //    	254.1Hz

            new ParameterTable("D023", "DCS 023", "128"), //    	DCS 023
            new ParameterTable("D025", "DCS 025", "129"), //    	DCS 025
            new ParameterTable("D026", "DCS 026", "130"), //    	DCS 026
            new ParameterTable("D031", "DCS 031", "131"), //    	DCS 031
            new ParameterTable("D032", "DCS 032", "132"), //    	DCS 032
            new ParameterTable("D036", "DCS 036", "133"), //    	DCS 036
            new ParameterTable("D043", "DCS 043", "134"), //    	DCS 043
            new ParameterTable("D047", "DCS 047", "135"), //    	DCS 047
            new ParameterTable("D051", "DCS 051", "136"), //    	DCS 051
            new ParameterTable("D053", "DCS 053", "137"), //    	DCS 053
            new ParameterTable("D054", "DCS 054", "138"), //    	DCS 054
            new ParameterTable("D065", "DCS 065", "139"), //    	DCS 065
            new ParameterTable("D071", "DCS 071", "140"), //    	DCS 071
            new ParameterTable("D072", "DCS 072", "141"), //    	DCS 072
            new ParameterTable("D073", "DCS 073", "142"), //    	DCS 073
            new ParameterTable("D074", "DCS 074", "143"), //    	DCS 074
            new ParameterTable("D114", "DCS 114", "144"), //    	DCS 114
            new ParameterTable("D115", "DCS 115", "145"), //    	DCS 115
            new ParameterTable("D116", "DCS 116", "146"), //    	DCS 116
            new ParameterTable("D122", "DCS 122", "147"), //    	DCS 122
            new ParameterTable("D125", "DCS 125", "148"), //    	DCS 125
            new ParameterTable("D131", "DCS 131", "149"), //    	DCS 131
            new ParameterTable("D132", "DCS 132", "150"), //    	DCS 132
            new ParameterTable("D134", "DCS 134", "151"), //    	DCS 134
            new ParameterTable("D143", "DCS 143", "152"), //    	DCS 143
            new ParameterTable("D145", "DCS 145", "153"), //    	DCS 145
            new ParameterTable("D152", "DCS 152", "154"), //    	DCS 152
            new ParameterTable("D155", "DCS 155", "155"), //    	DCS 155
            new ParameterTable("D156", "DCS 156", "156"), //    	DCS 156
            new ParameterTable("D162", "DCS 162", "157"), //    	DCS 162
            new ParameterTable("D165", "DCS 165", "158"), //    	DCS 165
            new ParameterTable("D172", "DCS 172", "159"), //    	DCS 172
            new ParameterTable("D174", "DCS 174", "160"), //    	DCS 174
            new ParameterTable("D205", "DCS 205", "161"), //    	DCS 205
            new ParameterTable("D212", "DCS 212", "162"), //    	DCS 212
            new ParameterTable("D223", "DCS 223", "163"), //    	DCS 223
            new ParameterTable("D225", "DCS 225", "164"), //    	DCS 225
            new ParameterTable("D226", "DCS 226", "165"), //    	DCS 226
            new ParameterTable("D243", "DCS 243", "166"), //    	DCS 243
            new ParameterTable("D244", "DCS 244", "167"), //    	DCS 244
            new ParameterTable("D245", "DCS 245", "168"), //    	DCS 245
            new ParameterTable("D246", "DCS 246", "169"), //    	DCS 246
            new ParameterTable("D251", "DCS 251", "170"), //    	DCS 251
            new ParameterTable("D252", "DCS 252", "171"), //    	DCS 252
            new ParameterTable("D255", "DCS 255", "172"), //    	DCS 255
            new ParameterTable("D261", "DCS 261", "173"), //    	DCS 261
            new ParameterTable("D263", "DCS 263", "174"), //    	DCS 263
            new ParameterTable("D265", "DCS 265", "175"), //    	DCS 265
            new ParameterTable("D266", "DCS 266", "176"), //    	DCS 266
            new ParameterTable("D271", "DCS 271", "177"), //    	DCS 271
            new ParameterTable("D274", "DCS 274", "178"), //    	DCS 274
            new ParameterTable("D306", "DCS 306", "179"), //    	DCS 306
            new ParameterTable("D311", "DCS 311", "180"), //    	DCS 311
            new ParameterTable("D315", "DCS 315", "181"), //    	DCS 315
            new ParameterTable("D325", "DCS 325", "182"), //    	DCS 325
            new ParameterTable("D331", "DCS 331", "183"), //    	DCS 331
            new ParameterTable("D332", "DCS 332", "184"), //    	DCS 332
            new ParameterTable("D343", "DCS 343", "185"), //    	DCS 343
            new ParameterTable("D346", "DCS 346", "186"), //    	DCS 346
            new ParameterTable("D351", "DCS 351", "187"), //    	DCS 351
            new ParameterTable("D356", "DCS 356", "188"), //    	DCS 356
            new ParameterTable("D364", "DCS 364", "189"), //    	DCS 364
            new ParameterTable("D365", "DCS 365", "190"), //    	DCS 365
            new ParameterTable("D371", "DCS 371", "191"), //    	DCS 371
            new ParameterTable("D411", "DCS 411", "192"), //    	DCS 411
            new ParameterTable("D412", "DCS 412", "193"), //    	DCS 412
            new ParameterTable("D413", "DCS 413", "194"), //    	DCS 413
            new ParameterTable("D423", "DCS 423", "195"), //    	DCS 423
            new ParameterTable("D431", "DCS 431", "196"), //    	DCS 431
            new ParameterTable("D432", "DCS 432", "197"), //    	DCS 432
            new ParameterTable("D445", "DCS 445", "198"), //    	DCS 445
            new ParameterTable("D446", "DCS 446", "199"), //    	DCS 446
            new ParameterTable("D452", "DCS 452", "200"), //    	DCS 452
            new ParameterTable("D454", "DCS 454", "201"), //    	DCS 454
            new ParameterTable("D455", "DCS 455", "202"), //    	DCS 455
            new ParameterTable("D462", "DCS 462", "203"), //    	DCS 462
            new ParameterTable("D464", "DCS 464", "204"), //    	DCS 464
            new ParameterTable("D465", "DCS 465", "205"), //    	DCS 465
            new ParameterTable("D466", "DCS 466", "206"), //    	DCS 466
            new ParameterTable("D503", "DCS 503", "207"), //    	DCS 503
            new ParameterTable("D506", "DCS 506", "208"), //    	DCS 506
            new ParameterTable("D516", "DCS 516", "209"), //    	DCS 516
            new ParameterTable("D523", "DCS 523", "210"), //    	DCS 523
            new ParameterTable("D526", "DCS 526", "211"), //    	DCS 526
            new ParameterTable("D532", "DCS 532", "212"), //    	DCS 532
            new ParameterTable("D546", "DCS 546", "213"), //    	DCS 546
            new ParameterTable("D565", "DCS 565", "214"), //    	DCS 565
            new ParameterTable("D606", "DCS 606", "215"), //    	DCS 606
            new ParameterTable("D612", "DCS 612", "216"), //    	DCS 612
            new ParameterTable("D624", "DCS 624", "217"), //    	DCS 624
            new ParameterTable("D627", "DCS 627", "218"), //    	DCS 627
            new ParameterTable("D631", "DCS 631", "219"), //    	DCS 631
            new ParameterTable("D632", "DCS 632", "220"), //    	DCS 632
            new ParameterTable("D654", "DCS 654", "221"), //    	DCS 654
            new ParameterTable("D662", "DCS 662", "222"), //    	DCS 662
            new ParameterTable("D664", "DCS 664", "223"), //    	DCS 664
            new ParameterTable("D703", "DCS 703", "224"), //    	DCS 703
            new ParameterTable("D712", "DCS 712", "225"), //    	DCS 712
            new ParameterTable("D723", "DCS 723", "226"), //    	DCS 723
            new ParameterTable("D731", "DCS 731", "227"), //    	DCS 731
            new ParameterTable("D732", "DCS 732", "228"), //    	DCS 732
            new ParameterTable("D734", "DCS 734", "229"), //    	DCS 734
            new ParameterTable("D743", "DCS 743", "230"), //    	DCS 743
            new ParameterTable("D754", "DCS 754", "231"), //    	DCS 754

        };
        
        /// <summary>
        /// Returns the static array itself, not a copy, so all callers share it.
        /// </summary>
        static public ParameterTable[] GetParameterTable()
        {
            return table;
        }
    }

}
