/*
 * Reads matrixSize bytes from torah.dat into a char array and indexes every position by its
 * character. It then searches queued words as letters spaced evenly through that array. For a
 * start position p and a nonzero skip s, letter j of a word must equal theMatrix[p + s*j].
 * Searches run on one background thread and report start, progress, hits and completion through
 * the searchEvent handlers. LoadTable lays the translated array out as a grid for display, with
 * its width and start offset taken from Conf.
 */
using System;
using System.Collections;
using System.Threading;
using System.Data;
using System.IO;

namespace BCracker{

	public class Search{

		public event SearchDelegate searchEvent {
			add { handlers += value; }
			remove { handlers -= value; }
		}

		/// <summary>
		/// Every array allocation, read loop and bounds calculation below uses this length.
		/// </summary>
		public const long  matrixSize = 304805;

		/// <summary>
		/// COLS and FOUND_MAX are copied from Conf in Init. Later changes to conf.cols do not reach
		/// COLS.
		/// </summary>
		static int COLS;
		static int FOUND_MAX;

		/// <summary>
		/// Static, so it is shared by all instances, while matrixValid is per instance. A new
		/// Search therefore reloads the file and replaces both arrays.
		/// </summary>
		static char[]  theMatrix;
		static char[]  TheTableData;

		public char[] TheMatrix {
			get { return theMatrix; }
		}

		/// <summary>
		/// index[c] lists every position of theMatrix that holds c, in ascending order because
		/// Indexor fills it front to back. Because each char comes from a byte, 256 lists are
		/// enough.
		/// </summary>
		ArrayList[]    index = new ArrayList[256];
		SearchDelegate handlers;

		public 	bool          matrixValid = false;

		Conf          conf;

		Thread        thread;
		/// <summary>
		/// Holds SearchItem objects. Find(Queue) swaps in a whole new queue, and the worker thread
		/// dequeues from whatever queue this field holds.
		/// </summary>
		Queue         qSearches;

		
		public Search() {
			Init();
		}
		/// <summary>
		/// LoadMatrix must run before Indexor, which reads theMatrix.
		/// </summary>
		public void Init(){

			conf = new Conf();				
			COLS=conf.cols;
			FOUND_MAX = conf.FOUND_MAX;

			qSearches = new Queue();

			LoadMatrix();
			Indexor();

		}
		public void Indexor(){
			for (int i=0; i<256;i++){index[i]=new ArrayList();}

			for (int i=0; i < matrixSize; i++){
				index[theMatrix[i]].Add(i);
			}
		}
		/// <summary>
		/// Changes the shared conf, so later LoadTable() calls keep this width and offset. A skip
		/// of -7 gives a 7-column grid.
		/// </summary>
		public DataTable LoadTable(Hit hit){
			conf.cols   = Math.Abs(hit.skip);
			conf.offset = hit.offset;
			return LoadTable();
		}

		public DataTable LoadTable(){
			LoadMatrix();
			int Col  = conf.cols;
			// A column count of zero throws DivideByZeroException. With Col 7 the grid is 7 by
			// 43543, and with Col 5000 it is 100 by 100, since 304805/5000 is 60, which is raised
			// to 100.
			int cols = Math.Min(Col,100); //cap at 100 cols displayed
			int rows = Math.Max((int)(matrixSize/Col), 100);


			Console.WriteLine ("Loading {0} x {1} matrix. ", rows, Col);
			String[] str     = new String[cols];
			DataTable dt     = new DataTable();
			DataColumn[] cc        = new DataColumn[cols]; 
			
			for (int i = 0; i < cols; i++){cc[i] = new DataColumn(i.ToString());}
			dt.Columns.AddRange(cc);
			TableView tv = new TableView(conf.offset, Col);

			for (int r=0; r < rows; r++){
				DataRow dr = dt.NewRow();
				for (int c=0; c < cols; c++){
					int i = tv.AbsOffset(r, c);
					// The modulo wraps a position past the end back into the array.
					str[c] = ""+TheTableData[i%matrixSize];
				}
				dr.ItemArray = str;
				dt.Rows.Add(dr);
			}	
			return dt;
		}
		
		public void LoadMatrix(){
			if (matrixValid) return;
			String filename = "torah.dat";
			FileStream       fs = new FileStream(filename, FileMode.Open, 
				FileAccess.Read);			
			theMatrix         = LoadArray(fs);
			TheTableData    = Trans.Translate(theMatrix);
			matrixValid          = true;
		}
		private char[] LoadArray(FileStream stream){
			char[]    array = new char[matrixSize];
			for (int i=0; i < matrixSize; i++) 
				array[i] = (char)stream.ReadByte();

			stream.Close();				
			return    array;
		}
		/// <summary>
		/// Replaces the queue rather than adding to it. If a worker is already running, it picks up
		/// the new queue when it next checks qSearches.Count.
		/// </summary>
		public void Find(Queue q){
			lock(this){
				qSearches = q;
				startThread();
			}
		}
		public void startThread(){
			if (thread==null){
				thread = new Thread(new ThreadStart(this.Find));
				thread.Name = "search";
				Console.WriteLine("Starting thread "+thread);
				thread.Start();
			}
		}
		/// <summary>
		/// Abort raises ThreadAbortException in the worker, which Find catches. Clearing the field
		/// lets the next startThread begin a fresh thread.
		/// </summary>
		public void Kill(){
			if (thread!=null && thread.IsAlive) 
			{
				Console.WriteLine("Killing thread "+thread);
				thread.Abort();
			}
			thread = null;
		}
		/// <summary>
		/// Candidate starts are the positions of the word's first letter. Candidate skips are the
		/// distances from a start to each position of its second letter. For example, first letter
		/// at 10 and second at 13 gives skip 3, so letters 2 and 3 are checked at 16 and 19.
		/// </summary>
		public void Find(){
			try{
				handlers(SearchStatus.Start, null, null);
				int skipMax = conf.skipMax;
				while (qSearches.Count!=0) 
				{
					int found = 0;

					SearchItem  s = (SearchItem) qSearches.Dequeue();										
					string	  eng = s.eng;
					string	  heb = s.heb;
					eng = eng.Trim();

					// Earlier hits for this word are removed before new ones are reported.
					conf.RemoveHits(eng);

					int        len= heb.Length;

					Win32.HiPerfTimer timer = new Win32.HiPerfTimer();
					timer.Start();
					long outLoop  = 0;

					long inLoop   = 0;	
					long findLoop = 0;

					// A word shorter than two letters makes heb[1] throw.
					int[] firsts  = (int[])index[ heb[0] ].ToArray(typeof(Int32));
					int[] seconds  = (int[])index[ heb[1] ].ToArray(typeof(Int32));

					int heblen_1 = len-1;
					bool tooMany = false;

					foreach (int first in firsts) 
					{
						// Reports progress on starts 0, 101, 202 and so on of the outer loop.
						if (outLoop++ % 101 == 0) {
							Hit progress = new Hit(eng, heb, first,0);
							handlers(SearchStatus.Searching, progress, null);
						}

						// limit skip within the boundary of the Table 
						// and the defined skipMax
						int skipEnd   = Math.Min(((int)matrixSize - first) / heblen_1, skipMax);
						// These bounds keep the last letter inside the array. For first 1000 and a
						// five-letter word, skipEnd is min(75951, skipMax) and skipStart is
						// max(-250, -skipMax). Skip -250 puts the last letter at 0.
						int skipStart = Math.Max(-(first / heblen_1), -skipMax);

						foreach (int second in seconds) {

							inLoop++;
							int skip = second - first;
							
							// Skip 0 is excluded, since it would reread one cell. Negative skips
							// read the word backwards.
							if ((skip >= skipStart) && (skip < skipEnd) && ( skip!=0))
							{
								findLoop++;

								// Letters 0 and 1 already match by how first and skip were chosen.
								if (FindWord(first, skip, heb))	{
									Hit hit = new Hit(eng, heb, first, skip);
									handlers(SearchStatus.Hit, hit, null);
									
									// Stops this word after FOUND_MAX hits.
									if (++found >= FOUND_MAX) {
										handlers(SearchStatus.TooManyMatches, hit, null);
										tooMany = true;
										break;
									}
								}
							}
						}
						// Ends the outer loop as well, so this word stops after FOUND_MAX hits.
						if (tooMany) break;
					}
						
					timer.Stop();
					System.Console.WriteLine("inLoop: "+ inLoop);
					System.Console.WriteLine("outLoop: "+ outLoop);
					System.Console.WriteLine("findLoop: "+ findLoop +" @ "+ ((findLoop*100)/Math.Max(inLoop,1))+"%.");
					System.Console.WriteLine("seconds: "+ timer.Duration);
					System.Console.WriteLine("found: " + found);
					if (found == 0) {
						handlers(SearchStatus.NotFound, new Hit(eng,heb,0,0), null);
					}
				}							
						
				handlers(SearchStatus.Done,     null, null);
				// Clearing the thread lets startThread start a new search later; a queue that
				// Find handed over after the loop ended starts one now.
				lock(this){
					thread = null;
					if (qSearches.Count!=0) startThread();
				}
			}
			catch (ThreadAbortException){
				// An abort skips the Done report and the thread reset; Kill clears the thread
				// itself.
				Console.WriteLine("Abortion caught");
			}
		}

		/// <summary>
		/// Starts at j = 2, and the bounds from Find keep offset + skip*j inside the array.
		/// </summary>
		private bool FindWord(int offset, int skip, string wordHeb){
			for (int j = 2; j < wordHeb.Length; j++)
			{
				if (wordHeb[j] != theMatrix[offset + skip * j]) 
					return false;
			}
			return true;
		}
		/// <summary>
		/// Uses COLS, not conf.cols, and counts from the right edge. With COLS 10 and total 23, Col
		/// gives 7 and Row gives 2.
		/// </summary>
		public int Col(int total){
			return COLS - (total % COLS);
		}
		public int Row(int total) { 
			return total / COLS;
		}
	}
}
