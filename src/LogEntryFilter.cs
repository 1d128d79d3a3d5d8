/*
 * Decides whether an entry is visible. Its level must be at or above the chosen severity, meaning
 * numerically no greater, and its thread must equal the chosen ID unless that ID is -1.
 */
namespace MarquisLogViewer
{
   class LogEntryFilter
   {
      private LogEntryLevel levelFilter;
      private int threadIDFilter;
      public LogEntryFilter ()
      {
         // DEBUG admits every level except UNKNOWN.
         levelFilter = LogEntryLevel.DEBUG;
         threadIDFilter = -1; //no filtering
      }
      public bool PassesFilter ( LogEntry entry )
      {
         return PassesLevelFilter( entry ) && PassesThreadIDFilter( entry );
      }

      public LogEntryLevel LevelFilter
      {
         get { return levelFilter; }
         set { levelFilter = value; }
      }

      public int ThreadIDFilter
      {
         get { return threadIDFilter; }
         set { threadIDFilter = value; }
      }

      private bool PassesLevelFilter ( LogEntry entry )
      {
         return entry.Level <= levelFilter;
      }

      private bool PassesThreadIDFilter (LogEntry entry)
      {
         return ( threadIDFilter == -1 || entry.ThreadID == threadIDFilter );
      }
   }
}
