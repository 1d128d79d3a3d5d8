/*
 * Exercises LogData and DateTimeParser against small log files written into a temporary folder.
 * Each test builds its own LogData and feeds it files through Load. It then reads back through the
 * visible-entry view while changing LevelFilter, ThreadIDFilter, Search and the saved selection,
 * to check how that view is recomputed. Lines follow a LEVEL: Mon D,HH:MM:SS.mmm: Component
 * [thread] : message layout, and a line that does not match is kept as an UNKNOWN entry.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MarquisLogViewer.Tests
{
   public class LogDataTests : IDisposable
   {
      /// <summary>
      /// xUnit builds a new instance for each test, so every test gets its own random folder,
      /// created by the constructor and removed with all its contents by Dispose.
      /// </summary>
      private readonly string folder = Path.Combine ( Path.GetTempPath (), Path.GetRandomFileName () );

      public LogDataTests ()
      {
         Directory.CreateDirectory ( folder );
      }

      public void Dispose ()
      {
         Directory.Delete ( folder, true );
      }

      private string WriteLog ( string name, params string [] lines )
      {
         string path = Path.Combine ( folder, name );
         File.WriteAllLines ( path, lines );
         return path;
      }

      // Two files whose entries interleave in time; the first also holds a line of no format.
      private LogData LoadBoth ()
      {
         LogData data = new LogData ();
         Assert.True ( data.Load ( WriteLog ( "a.log",
            "ERROR: Mar 7,12:34:56.789: Network [12] : link down: retrying",
            "not a log line",
            "INFO: Mar 7,12:35:00.001: Disk [3] : mounted" ) ) );
         Assert.True ( data.Load ( WriteLog ( "b.log",
            "WARNING: Mar 7,12:34:58.000: Power [7] : link weak",
            "DEBUG: Mar 7,12:36:00.000: Disk [3] : link flushed" ) ) );
         return data;
      }

      private static string [] Messages ( LogData data )
      {
         // Reads messages only through visible indices, so the result reflects whatever filters
         // are set at the time of the call.
         return Enumerable.Range ( 0, data.NumberOfVisibleEntries ).Select ( i => data.GetLogEntry ( i ).Message ).ToArray ();
      }

      [Fact]
      public void OpenFileParsesEachLine ()
      {
         string path = WriteLog ( "a.log", "ERROR: Mar 7,12:34:56.789: Network [12] : link down: retrying", "not a log line" );
         LogData data = new LogData ();
         Assert.True ( data.Load ( path ) );

         Assert.Equal ( 1, data.NumberOfVisibleEntries );
         LogEntry entry = data.GetLogEntry ( 0 );
         Assert.Equal ( LogEntryLevel.ERROR, entry.Level );
         // The line holds no year, so the year comes from the file's last write time; the expected
         // value has no milliseconds, so the .789 is expected to be dropped.
         Assert.Equal ( new DateTime ( File.GetLastWriteTime ( path ).Year, 3, 7, 12, 34, 56 ), entry.Time );
         Assert.Equal ( "Network", entry.Component );
         Assert.Equal ( 12, entry.ThreadID );
         Assert.Equal ( "link down: retrying", entry.Message );

         // At the default filter the unparsed line is hidden; UNKNOWN, as the lowest level, shows
         // it at index 1, in file order.
         data.LevelFilter = LogEntryLevel.UNKNOWN;
         Assert.Equal ( 2, data.NumberOfVisibleEntries );
         Assert.Equal ( LogEntryLevel.UNKNOWN, data.GetLogEntryLevel ( 1 ) );
         Assert.Equal ( "not a log line", data.GetLogEntryText ( 1 ) );

         // A missing file makes Load return false rather than throw.
         Assert.False ( data.Load ( Path.Combine ( folder, "missing.log" ) ) );

         // Load leaves the file closed, and a leap day in a file of a common year still loads.
         new FileStream ( path, FileMode.Open, FileAccess.ReadWrite, FileShare.None ).Dispose ();
         string leapPath = WriteLog ( "leap.log", "INFO: Feb 29,01:02:03.000: Clock [1] : leap day" );
         // 2021 is a common year, so Feb 29 is expected to come back as Feb 28 instead of failing
         // the load.
         File.SetLastWriteTime ( leapPath, new DateTime ( 2021, 6, 1 ) );
         LogData leapData = new LogData ();
         Assert.True ( leapData.Load ( leapPath ) );
         Assert.Equal ( new DateTime ( 2021, 2, 28, 1, 2, 3 ), leapData.GetLogEntry ( 0 ).Time );
      }

      [Fact]
      public void SecondFileMergesByTime ()
      {
         // By time the order is 12:34:56 from a, 12:34:58 from b, 12:35:00 from a, then 12:36:00
         // from b; the unparsed line stays hidden at the default filter.
         Assert.Equal ( new [] { "link down: retrying", "link weak", "mounted", "link flushed" }, Messages ( LoadBoth () ) );
      }

      [Fact]
      public void LevelFilterKeepsAtOrAboveSeverity ()
      {
         LogData data = LoadBoth ();
         data.LevelFilter = LogEntryLevel.WARNING;
         Assert.Equal ( new [] { "link down: retrying", "link weak" }, Messages ( data ) );
      }

      [Fact]
      public void ThreadFilterKeepsOneThreadOrAll ()
      {
         LogData data = LoadBoth ();
         // Thread 0 is listed although no parsed line carries it.
         Assert.Equal ( new [] { 0, 3, 7, 12 }, data.ThreadIDs.OrderBy ( id => id ) );
         data.ThreadIDFilter = 3;
         Assert.Equal ( new [] { "mounted", "link flushed" }, Messages ( data ) );
         // -1 clears the thread filter, so all four default-visible entries return.
         data.ThreadIDFilter = -1;
         Assert.Equal ( 4, data.NumberOfVisibleEntries );
      }

      [Fact]
      public void SearchFindsNextVisibleMatch ()
      {
         LogData data = LoadBoth ();
         // Visible entries are 0 link down, 1 link weak, 2 mounted, 3 link flushed; the start
         // index is itself checked, so from 1 the hit is 1 and from 2 it is 3, and the match is
         // case-sensitive.
         Assert.Equal ( 1, data.Search ( "link", 1 ) );
         Assert.Equal ( 3, data.Search ( "link", 2 ) );
         Assert.Equal ( -1, data.Search ( "Link", 0 ) );

         data.LevelFilter = LogEntryLevel.INFO;
         // INFO hides the DEBUG entry at 3, leaving nothing from index 2 onward that matches, and
         // the search does not wrap around.
         Assert.Equal ( -1, data.Search ( "link", 2 ) );
      }

      [Fact]
      public void SavedSelectionFollowsFilterChanges ()
      {
         LogData data = LoadBoth ();
         // Index 2 is mounted; showing the UNKNOWN line shifts indices but the saved entry is
         // still found, while WARNING hides it and the saved index becomes -1.
         data.SaveDisplayIndex ( 2 );
         data.LevelFilter = LogEntryLevel.UNKNOWN;
         Assert.Equal ( "mounted", data.GetLogEntry ( data.GetSavedDisplayIndex () ).Message );
         data.LevelFilter = LogEntryLevel.WARNING;
         Assert.Equal ( -1, data.GetSavedDisplayIndex () );
      }

      [Fact]
      public void DateTimeParserReadsDateBeforeCommaAndTimeAfter ()
      {
         // An unknown month name yields January, and without the comma the whole value falls back
         // to 1 January of the given year.
         Assert.Equal ( new DateTime ( 2021, 3, 7, 12, 34, 56 ), DateTimeParser.Parse ( "Mar 7,12:34:56", 2021 ) );
         Assert.Equal ( new DateTime ( 2021, 1, 7, 12, 34, 56 ), DateTimeParser.Parse ( "Xyz 7,12:34:56", 2021 ) );
         Assert.Equal ( new DateTime ( 2021, 1, 1 ), DateTimeParser.Parse ( "Mar 7 12:34:56", 2021 ) );
      }
   }
}
