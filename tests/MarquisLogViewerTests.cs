/*
 * Checks the main window's toolbar right after construction, before any file is loaded, finding
 * each control by its name.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MarquisLogViewer.Tests
{
   public class MarquisLogViewerTests
   {
      [Fact]
      public void MainWindowStartsWithDefaultFilters ()
      {
         using ( MarquisLogViewer viewer = new MarquisLogViewer () )
         {
            ToolStrip toolStrip = viewer.Controls.OfType<ToolStrip> ().Single ();
            ToolStripComboBox levels = (ToolStripComboBox) toolStrip.Items [ "levelFilterControl" ];
            ToolStripComboBox threads = (ToolStripComboBox) toolStrip.Items [ "threadIDFilterControl" ];
            ToolStripTextBox searchText = (ToolStripTextBox) toolStrip.Items [ "searchTextControl" ];
            ToolStripItem searchButton = toolStrip.Items [ "searchButtonControl" ];

            // Levels run from most to least severe, with DEBUG selected at start.
            Assert.Equal ( new [] { "EMERGENCY", "ALERT", "CRITICAL", "ERROR", "WARNING", "NOTICE", "INFO", "DEBUG", "UNKNOWN" },
                           levels.Items.Cast<string> () );
            Assert.Equal ( "DEBUG", levels.SelectedItem );
            // With no file loaded the thread list holds only <None>, and it is selected.
            Assert.Equal ( new [] { "<None>" }, threads.Items.Cast<string> () );
            Assert.Equal ( 0, threads.SelectedIndex );

            // The search button tracks the search text, enabled only while that text is non-empty.
            Assert.False ( searchButton.Enabled );
            searchText.Text = "link";
            Assert.True ( searchButton.Enabled );
            searchText.Text = "";
            Assert.False ( searchButton.Enabled );
         }
      }
   }
}
