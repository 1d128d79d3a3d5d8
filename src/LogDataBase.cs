/*
 * Holds every parsed line of the loaded files and the filtered view of them that the window
 * displays. Load reads a file line by line into LogEntry objects appended to one internal list and
 * collects their thread IDs. Once a file is added to a store that already holds entries, Load
 * resorts the list, and every load then rebuilds two index maps through FilterLogEntries. The maps
 * translate between a row among visible entries (display index) and a position in the internal
 * list, and the reads, search and selection save all go through them. Setting either filter
 * property rebuilds the maps at once.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MarquisLogViewer
{
   class InvalidLogIndex
   {

   }

   class LogData
   {
      /// <summary>
      /// This is a running line count across all loads and is never reset. Each entry gets it, so
      /// entries with equal times keep their file order when sorted.
      /// </summary>
      private int _currentIndex;
      private List<LogEntry> logEntries;
      /// <summary>
      /// The two maps are inverses, rebuilt together. Display keys run 0 to n-1 with no gaps.
      /// </summary>
      private SortedList<int, int> displayToInternalMap;
      private SortedList<int, int> internalToDisplayMap;
      private HashSet<int> threadIDs;
      private LogEntryFilter filter;
      private int savedInternalIndex;
      /// <summary>
      /// This turns false for good once a load begins with entries already present. From then on,
      /// every load resorts the combined list.
      /// </summary>
      private bool _initialLoad = true;

      public LogData ()
      {
         logEntries = new List<LogEntry> ();
         threadIDs = new HashSet<int> ();
         displayToInternalMap = new SortedList<int, int> ();
         internalToDisplayMap = new SortedList<int, int> ();
         filter = new LogEntryFilter ();
      }

      public LogEntryLevel LevelFilter
      {
         get { return filter.LevelFilter; }
         // Setting a filter rebuilds the maps immediately, so display indices taken before the set
         // no longer point at the same entries.
         set { filter.LevelFilter = value; FilterLogEntries (); }
      }

      public int ThreadIDFilter
      {
         get { return filter.ThreadIDFilter; }
         set { filter.ThreadIDFilter = value; FilterLogEntries (); }
      }

      public int NumberOfVisibleEntries
      {
         get { return displayToInternalMap.Count; }
      }

      public HashSet<int> ThreadIDs
      {
         get { return threadIDs; }
      }

      /// <summary>
      /// A display index outside 0 to NumberOfVisibleEntries-1 throws KeyNotFoundException, which
      /// the form's row handler catches.
      /// </summary>
      public LogEntry GetLogEntry ( int displayIndex )
      {
         int internalIndex = displayToInternalMap [ displayIndex ];
         return logEntries [ internalIndex ];
      }

      public string GetLogEntryText ( int displayIndex )
      {
         int internalIndex = displayToInternalMap [ displayIndex ];
         return logEntries[ internalIndex ].Text;
      }

      public LogEntryLevel GetLogEntryLevel ( int displayIndex )
      {
         int internalIndex = displayToInternalMap[ displayIndex ];
         return logEntries[ internalIndex ].Level;
      }
      
      /// <summary>
      /// The internal index is stored rather than the row number because it still identifies the
      /// same entry after a refilter shifts the rows. An unknown row stores -1.
      /// </summary>
      public void SaveDisplayIndex ( int displayIndex )
      {
         // the selected item in the view changes after the LogLevelFilter is processed 
         // so we need to store for recovery.
         try
         {
            savedInternalIndex = displayToInternalMap [ displayIndex ];
         }
         catch ( KeyNotFoundException )
         {
            savedInternalIndex = -1;
         }
      }

      /// <summary>
      /// Suppose the saved internal index is 10 and that entry is now the fifth visible one: this
      /// returns 4. If the new filter hides the entry, or -1 was saved, there is no key and -1
      /// comes back.
      /// </summary>
      public int GetSavedDisplayIndex ()
      {
         // Read from the map using the internal index
         // then return the matching display  index.
         try
         {
            return internalToDisplayMap [ savedInternalIndex ];
         }
         catch ( KeyNotFoundException )
         {
            return -1;
         }
      }

      /// <summary>
      /// The scan starts at the entry shown at startingDisplayIndex and walks the internal list
      /// forward, skipping entries the filter hides. It never wraps to the top. string.IndexOf
      /// compares case-sensitively with the current culture. A start past the last visible row, or
      /// no match, gives -1.
      /// </summary>
      public int Search ( string searchText, int startingDisplayIndex )
      {
         // Our sorted list is always ordered ascending
         // so read from the starting index to the end.
         try
         {
            int startIndex = displayToInternalMap [ startingDisplayIndex ];
            for ( int i = startIndex; i < logEntries.Count; i++ )
            {
               if (EntryShouldBeVisible ( logEntries[ i ] ) ) 
               {
                  if ( logEntries[ i ].Message.IndexOf( searchText ) != -1)
                  {
                     // Any entry that passes the filter has a key here, because both maps were
                     // built from the same filter.
                     return internalToDisplayMap [ i ];
                  }
               }
            }
         }
         catch ( KeyNotFoundException )
         {
         }
         return -1;
      }

      private bool EntryShouldBeVisible ( LogEntry entry )
      {
         return filter.PassesFilter ( entry );
      }

      private void AddToStores ( LogEntry entry )
      {
         logEntries.Add ( entry );
         threadIDs.Add ( entry.ThreadID );
      }

      /// <summary>
      /// New lines are appended to whatever is already loaded rather than replacing it. A
      /// FileNotFoundException or other IOException returns false instead of propagating.
      /// </summary>
      public bool Load ( string logFilePath )
      {
         try
         {
            PreLoadAction ();
            // Every entry from this file carries the same host name. The file's last-write year
            // supplies the year, since the lines carry none.
            string hostName = GetHostName(logFilePath);
            System.DateTime fileDateTime = File.GetLastWriteTime(logFilePath);

            //Open the log file
            using (FileStream fs = new FileStream(logFilePath, FileMode.Open, FileAccess.Read,FileShare.ReadWrite))
            using (StreamReader logFile = new StreamReader(fs))
            {
               string entryText = logFile.ReadLine();
               while (entryText != null)
               {
                  LogEntry entry = new LogEntry(entryText, fileDateTime.Year, _currentIndex++ ,hostName); 
                  AddToStores(entry);
                  entryText = logFile.ReadLine();
               }
            }

            PostLoadAction ();
            return true;
         }
         catch (FileNotFoundException)
         {
            return false;
         }
         catch (IOException)
         {
            return false;
         }
      }

      private void PreLoadAction ()
      {
         if ( logEntries.Count > 0 )
         {
            _initialLoad = false;
         }
      }

      /// <summary>
      /// The first file loaded into an empty store is not sorted. Every load, sorted or not,
      /// refreshes the display maps.
      /// </summary>
      private void PostLoadAction ()
      {
         if ( !_initialLoad )
         {
            //logfile already loaded, so resort
            SortLogEntries ();
         }
         FilterLogEntries ();
      }

      //the host name is the value stored in the path of the file name
      //As the logs may by appended by the scrollog tool, we want 
      //to avoid including the path name for each log file as this
      //information is already conveneyed in the hostname
      //so we grab the root node
      private string GetHostName(string fileName)
      {
         string hostName = Path.GetPathRoot ( fileName );
         int lastSeperator = hostName.LastIndexOf ( '\\' );
         if ( lastSeperator != -1 )
         {
            hostName = hostName.Substring ( 0, lastSeperator );
         }
         hostName = hostName.Replace ( "\\", "" );
         return hostName;
      }

      private void SortLogEntries ()
      {
         // The order comes from LogEntry.CompareTo: by time, then by load order.
         logEntries.Sort ();
      }

      private void FilterLogEntries ()
      {
         displayToInternalMap.Clear ();
         internalToDisplayMap.Clear ();
         int nextDisplayIndex = 0;
         // The walk follows internal order, so display order matches it. If only entries 2 and 5
         // pass, display 0 maps to 2 and display 1 maps to 5, and the reverse map holds the
         // opposite.
         for ( int i = 0; i < logEntries.Count; i++ )
         {
            if ( EntryShouldBeVisible ( logEntries[ i ] ) )
            {
               //add to both maps for speed
               displayToInternalMap.Add ( nextDisplayIndex, i );
               internalToDisplayMap.Add ( i, nextDisplayIndex);
               nextDisplayIndex++;
            }
         }
      }
   }
}
