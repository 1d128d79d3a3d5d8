/*
 * Builds a DateTime from text made of a three-letter month, a day, a comma and a time of day. The
 * year comes from the caller because the text carries none. Parse asks ExtractTime for the part
 * after the first comma and ExtractDate for the part before it, then joins the two. Each part
 * falls back to a default when its text is not in the expected format, so a malformed stamp yields
 * midnight or January 1 rather than a FormatException.
 */
using System;

namespace MarquisLogViewer
{
   public static class DateTimeParser
   {
      /// <summary>
      /// Only the hours, minutes and seconds of the time are kept. For example, "Mar 7,12:30:05"
      /// gives 7 March of the given year at 12:30:05.
      /// </summary>
      public static DateTime Parse ( string dateTime, int year )
      {
         TimeSpan time = ExtractTime ( dateTime );
         DateTime date = ExtractDate ( dateTime, year );
         return new DateTime ( date.Year, date.Month, date.Day, time.Hours, time.Minutes, time.Seconds ); 
      }

      /// <summary>
      /// Everything after the first comma goes to TimeSpan.Parse. No comma, or text that it rejects
      /// with FormatException (including nothing after the comma), gives a zero span, that is,
      /// midnight.
      /// </summary>
      private static TimeSpan ExtractTime ( string dateTime )
      {
         int commaIndex = dateTime.IndexOf(',');

         if ( commaIndex != -1 && dateTime.Length > commaIndex )
         {
            try
            {
               return TimeSpan.Parse ( dateTime.Substring( commaIndex + 1 ) );
            }
            catch ( FormatException )
            {
            }
         }
         return new TimeSpan ();
      }

      private static DateTime ExtractDate ( string dateTime, int year )
      {
         int commaIndex = dateTime.IndexOf(',');
         int day = 1;
         int month = 1;

         // The comma must come after index 4 to leave room for three month letters and a day. In
         // "Mar 7," the comma is at 5. Shorter text keeps January 1.
         if ( commaIndex > 4 )
         {
            month = GetMonth ( dateTime.Substring ( 0, 3 ) );
            try
            {
               // The characters from index 3 up to the comma are the day, such as " 7" in "Mar
               // 7,". int.Parse accepts the leading space, and a non-numeric day leaves 1.
               day = int.Parse ( dateTime.Substring ( 3, commaIndex - 3 ) );
            }
            catch ( FormatException )
            {
            }
         }
         // A day past the month's end, such as Feb 29 in a year that is not a leap year, is taken
         // as the month's last day.
         return new DateTime ( year, month, Math.Min ( day, DateTime.DaysInMonth ( year, month ) ) );
      }

      /// <summary>
      /// Matching is exact and case-sensitive, so "mar" or "MAR" falls through to January.
      /// </summary>
      private static int GetMonth ( string monthString )
      {
         int monthId = 1; //month defaults to start of year if string invalid
         switch ( monthString )
         {
            case "Jan":
               monthId = 1;
               break;
            case "Feb":
               monthId = 2;
               break;
            case "Mar":
               monthId = 3;
               break;
            case "Apr":
               monthId = 4;
               break;
            case "May":
               monthId = 5;
               break;
            case "Jun":
               monthId = 6;
               break;
            case "Jul":
               monthId = 7;
               break;
            case "Aug":
               monthId = 8;
               break;
            case "Sep":
               monthId = 9;
               break;
            case "Oct":
               monthId = 10;
               break;
            case "Nov":
               monthId = 11;
               break;
            case "Dec":
               monthId = 12;
               break;
         }
         return monthId;
      }
   }
}
