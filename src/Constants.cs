/*
 * Severity levels run from most severe (0) to least, so filters can compare them as numbers;
 * UNKNOWN comes last.
 */
namespace MarquisLogViewer
{
   enum LogEntryLevel
   {
      EMERGENCY = 0, //AKA Panic
      ALERT = 1,
      CRITICAL = 2,
      ERROR = 3,
      WARNING = 4,
      NOTICE = 5,
      INFO = 6,
      DEBUG = 7,
      UNKNOWN = 8
   }
   

   partial class MarquisLogViewer
   {
      //may be localised
      static string NoFilterIndicator = "<None>";
   }
}
