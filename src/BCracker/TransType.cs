/*
 * Names the text languages and the conversions between them.
 */
namespace BCracker
{
    public enum LanguageType
    {
        Hebrew,
        English,
        Unicode,
    }

    public enum TransType
    {
        HebToUni,
        HebToEng,
        EngToUni,
        None,
    }
}
