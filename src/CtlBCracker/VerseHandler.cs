/*
 * Declares a callback that takes one string parameter named bible.
 */
namespace CtlBCracker
{
    public delegate void VerseHandler(string bible);
}
