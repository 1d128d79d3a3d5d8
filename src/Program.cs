using System;
using System.Windows.Forms;

namespace MarquisLogViewer
{
   static class Program
   {
      /// <summary>
      /// The main entry point for the application.
      /// </summary>
      [STAThread]
      static void Main()
      {
         // Visual styles must be enabled before any control is created, so this comes before the
         // form is built.
         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);
         // Run blocks until the viewer form closes.
         Application.Run(new MarquisLogViewer());
      }
   }
}
