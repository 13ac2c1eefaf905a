/*
 * Lists search progress states, with separate states for hits and for matches.
 */
namespace BCracker
{
    public enum SearchStatus
    {
        Start,
        Hit,
        NotFound,
        Searching,
        Done,
        Match,
        MatchNotFound,
        MatchSearching,
        MatchDone,
        TooManyMatches,
    }

    /// <summary>
    /// Reports a status together with its hit and match.
    /// </summary>
    public delegate void SearchDelegate(SearchStatus status, Hit hit, Match match);    
}
