/*
 * Names the two kinds of data adapter: Verse and Conf.
 */
using System.Data.OleDb;
using System.Data.Common;


namespace BCracker
{
    public enum DataAdapterType
    { 
        Verse,
        Conf
    }

}
