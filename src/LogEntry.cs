/*
 * Parses one raw log line into level, time, component, thread ID and message, and orders entries
 * by time. The constructor sets defaults and then runs the Extract steps in sequence. Each step
 * receives the position returned by the one before and returns where the next should start
 * searching. A step that finds nothing still returns a position so the later steps run, leaving
 * its own field at the default. CompareTo sorts by time and breaks ties with the index assigned in
 * load order.
 */
using System;

namespace MarquisLogViewer
{
   class LogEntry : IComparable<LogEntry>
   {
      private int _index; 
      private LogEntryLevel level;
      private string component;
      private int threadId;
      private string message;

      public DateTime Time
      {
         get; //the time the entry was logged
         private set;
      }

      public string Text
      {
         get; //the 'raw' log entry
         private set;
      }

      public string HostName
      {
         get; //the name of the host generating the log
         private set;
      }

      public LogEntry(string entryText, int logFileYear, int index, string hostName)
      {
         _index = index;
         level = LogEntryLevel.UNKNOWN;
         component = "";
         threadId = 0;
         message = "";
         Text = entryText;
         HostName = hostName;
         ProcessEntryText(entryText, logFileYear);
      }

      public LogEntryLevel Level
      {
         get { return level; }
      }

      public string Component
      {
         get { return component; }
      }

      public int ThreadID
      {
         get { return threadId; }
      }

      public string Message
      {
         get { return message; }
      }

      /// <summary>
      /// Trace for "ERROR: Mar 7,12:30:05.123: Net [42] : link down". The level is ERROR. The time
      /// is parsed from "Mar 7,12:30:05", and the fraction after the dot is dropped. The component
      /// is "Net", taken from between the colon after "123" and "[". The thread ID is 42, and the
      /// message is "link down".
      /// </summary>
      private void ProcessEntryText ( string entryText, int logFileYear )
      {
         // format of log entry text
         // <log level>: <date/time>: <component> [<threadid>] : <logged message>

         int index = 0;
         index = ExtractLevel ( entryText, index );
         index = ExtractDateAndTime ( entryText, index, logFileYear );
         index = ExtractComponentName ( entryText, index );
         index = ExtractThreadID ( entryText, index );
         index = ExtractMessage ( entryText, index );
      }

      /// <summary>
      /// Everything before the first colon is the level text. With no colon, the level is UNKNOWN
      /// and 0 is returned.
      /// </summary>
      private int ExtractLevel(string entryText, int startIndex)
      {
         int colonIndex = entryText.IndexOf(':', startIndex);
         if (colonIndex != -1)
         {
            string levelStr = entryText.Substring( 0, colonIndex );
            level = ConvertToLogLevel ( levelStr );
            return colonIndex;
         }
         level = LogEntryLevel.UNKNOWN;
         return 0;
      }

      /// <summary>
      /// Levels are matched as substrings of the upper-cased text, tried in enum order from
      /// EMERGENCY. So "Error" and "&lt;3&gt;ERROR" both give ERROR, while "WARN" matches nothing
      /// and gives UNKNOWN.
      /// </summary>
      private LogEntryLevel ConvertToLogLevel ( string levelText )
      {
         string levelUpper = levelText.ToUpper ();
         foreach (LogEntryLevel eValue in Enum.GetValues ( typeof ( LogEntryLevel ) ) )
         {
            if ( levelUpper.IndexOf(eValue.ToString()) != -1)
               return eValue;
         }
         return LogEntryLevel.UNKNOWN;
      }

      /// <summary>
      /// Searches from the first colon to the first '.' after it, whatever startIndex is, and
      /// returns the colon that follows the dropped fraction, before the component. With no '.',
      /// Time stays DateTime.MinValue.
      /// </summary>
      private int ExtractDateAndTime ( string logEntryText, int startIndex, int logFileYear )
      {
         int colonIndex = logEntryText.IndexOf(':');
         if (colonIndex != -1)
         {
            int dotIndex = logEntryText.IndexOf('.', colonIndex);
            if (dotIndex != -1)
            {
               string extractedDateTime = logEntryText.Substring( colonIndex + 1, dotIndex - colonIndex - 1 ).Trim();
               Time = DateTimeParser.Parse( extractedDateTime, logFileYear );
               // Math.Max keeps the dot's position when no colon follows it (IndexOf returns -1),
               // so the component search then starts at the dot.
               return Math.Max( dotIndex, logEntryText.IndexOf( ':', dotIndex ) );
            }
            return colonIndex;
         }
         return 0;
      }

      /// <summary>
      /// startIndex points at a separator, hence the +1. The trimmed text up to '[' is the
      /// component. Without '[', the component stays empty and the position is unchanged.
      /// </summary>
      private int ExtractComponentName(string logEntryText, int startIndex)
      {
         int bracketIndex = logEntryText.IndexOf('[', startIndex);
         if ( bracketIndex != -1)
         {
            string extractedComponent = logEntryText.Substring(startIndex + 1, bracketIndex - startIndex - 1);
            component = extractedComponent.Trim();
            return bracketIndex;
         }
         return startIndex;
      }

      /// <summary>
      /// The text between '[' and ']' is the thread ID. Non-numeric text leaves 0, which LogData
      /// then gathers like any other thread ID.
      /// </summary>
      private int ExtractThreadID(string logEntryText, int startIndex)
      {
         int bracketIndex = logEntryText.IndexOf(']', startIndex);
         if (bracketIndex != -1)
         {
            string extractedThread = logEntryText.Substring( startIndex + 1, bracketIndex - startIndex - 1 );
            try
            {
               threadId = int.Parse( extractedThread );
            }
            catch(FormatException)
            {
            }
            return bracketIndex;
         }
         return startIndex;
      }

      /// <summary>
      /// The message is everything after the first colon following ']', so colons inside the
      /// message are kept. Without such a colon, the message stays empty.
      /// </summary>
      private int ExtractMessage(string logEntryText, int startIndex)
      {
         int colonIndex = logEntryText.IndexOf(':', startIndex);
         if (colonIndex != -1)
         {
            string extractedEntry = logEntryText.Substring(colonIndex + 1);
            message = extractedEntry.Trim();
            return colonIndex;
         }
         return startIndex;
      }

      /// <summary>
      /// Equal times fall back to load order, so lines from the same second keep their file order
      /// even though List.Sort is unstable. Entries whose time was never parsed hold
      /// DateTime.MinValue and sort first.
      /// </summary>
      public int CompareTo(LogEntry other)
      {
         int result = Time.CompareTo( other.Time );
         if ( result == 0 )
            return _index - other._index;
         else 
            return result;
      }
   }
}
