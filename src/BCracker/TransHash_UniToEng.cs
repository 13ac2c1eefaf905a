/*
 * Hashtable from Hebrew letter characters (U+05D0 to U+05EA) to one-character Latin codes. Keys
 * and values are boxed chars, so lookups must use char keys.
 */
using System.Collections;
using System.Windows.Forms;

namespace BCracker
{
	// A hebrew to english transaltion hashtable.
	public class TransHash_UniToEng : Hashtable
	{
		public TransHash_UniToEng()
		{

			this['\u05D0'] = 'A';   
			this['\u05D1'] = 'B';   
			this['\u05D2'] = 'J';   
			this['\u05D3'] = 'D';   
			// This letter, the final forms (U+05DA, U+05DD, U+05DF, U+05E3, U+05E5) and U+05EA all
			// map to '_'.
			this['\u05D4'] = '_';    
			this['\u05D5'] = 'O';  
			this['\u05D6'] = 'Z';   
			this['\u05D7'] = 'H';   
			this['\u05D8'] = 'T';                   
			this['\u05D9'] = 'E';  
			// Overwrites the entry above, so U+05D9 ends up mapped to 'Y'.
			this['\u05D9'] = 'Y'; // alternate Hebrew letters for yod;      
			this['\u05DA'] = '_';  
			this['\u05DB'] = 'K';    
			this['\u05DC'] = 'L';     
			this['\u05DD'] = '_';   
			this['\u05DE'] = 'M';    
			this['\u05DF'] = '_';    
			this['\u05E0'] = 'N';   
			this['\u05E1'] = 'S';                
			this['\u05E2'] = ' ';   
			this['\u05E3'] = '_';    
			this['\u05E4'] = 'F';     
			this['\u05E5'] = '_';     
			this['\u05E6'] = 'X';    
			this['\u05E7'] = 'C';   
			this['\u05E8'] = 'R';                
			this['\u05E9'] = 'W';   
			this['\u05EA'] = '_';
		}
	}
}
