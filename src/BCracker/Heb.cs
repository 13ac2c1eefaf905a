/*
 * Lists the Hebrew letters by their Unicode code points, 1488 through 1514, so casting a member to
 * char gives that letter.
 */
namespace BCracker
{
    public enum Heb
    {
        ALEF = 1488,
        BET = 1489,
        GIMEL = 1490,
        DALET = 1491,
        HE = 1492,
        VAV = 1493,
        ZAYIN = 1494,
        HET = 1495,
        TET = 1496,
        YOD = 1497,
        /// <summary>
        /// Each final form sits one below its ordinary form, following Unicode order.
        /// </summary>
        KAF_F = 1498,//final
        KAF = 1499,
        LAMED = 1500,
        MEM_F = 1501,// final
        MEM = 1502,
        NUN_F = 1503,// final
        NUN = 1504,
        SAMEKH = 1505,
        AYIN = 1506,
        PE_F = 1507,// final
        PE = 1508,
        TSADI_F = 1509,// final
        TSADI = 1510,
        QOF = 1511,
        RESH = 1512,
        SHIN = 1513,
        TAV = 1514,
    }
}
