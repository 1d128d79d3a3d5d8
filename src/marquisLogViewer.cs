/*
 * Main window that shows the log in a virtual ListView, pulling each row from LogData on demand.
 * Opening a file loads it into the shared LogData, sizes the list to the visible count and refills
 * the thread dropdown. Changing either dropdown saves the selected entry, sets the filter, resizes
 * the list and reselects that entry if it is still visible. Search starts one row below the
 * selection and selects the next match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MarquisLogViewer
{
   public partial class MarquisLogViewer : Form
   {
      private LogData logStore;
      private System.ComponentModel.IContainer components;

      public MarquisLogViewer()
      {
         logStore = new LogData ();
         // InitializeComponent must run before the two setup calls, which fill controls it
         // creates. Setting their SelectedIndex also raises their change handlers, which apply the
         // initial filters to the still-empty store.
         InitializeComponent ();
         InitialiseLevelFilterControl ();
         InitialiseThreadIDFilterControl ();
         searchButtonControl.Enabled = false;
      }
      
      /// <summary>
      /// In virtual mode, the list requests rows only below VirtualListSize, so this must be reset
      /// after every load or filter change.
      /// </summary>
      private void UpdateLogView ()
      {
         logView.VirtualListSize = logStore.NumberOfVisibleEntries;
         logView.Refresh ();
      }

      /// <summary>
      /// The selection is cleared after saving because the same row number can hold a different
      /// entry once the filter changes.
      /// </summary>
      private void SaveLogViewSelection ()
      {
         int selectedItemInView = GetSelectionInView ();
         if ( selectedItemInView != -1 )
         {
            logStore.SaveDisplayIndex ( selectedItemInView );
            logView.Items [ selectedItemInView ].Selected = false;
         }
      }

      /// <summary>
      /// In virtual mode, Items.Count equals VirtualListSize, so the check keeps the restored row
      /// inside the resized list.
      /// </summary>
      private void RestoreLogViewSelection ()
      {
         int iSelectedItemInView = logStore.GetSavedDisplayIndex ();
         if ( iSelectedItemInView != -1 &&
              logView.Items.Count > iSelectedItemInView )
         {
            logView.Items [ iSelectedItemInView ].Selected = true;
            logView.EnsureVisible ( iSelectedItemInView );
         }
         logView.Select ();
      }

      /// <summary>
      /// The dropdown is rebuilt after each load from the store's thread-ID set. Because it is
      /// Sorted, the item at index 0 depends on sort order, not on insertion order.
      /// </summary>
      private void InitialiseThreadIDFilterControl ()
      {
         threadIDFilterControl.Items.Clear ();
         threadIDFilterControl.Items.Add ( NoFilterIndicator );
         HashSet<int> threadIDs = logStore.ThreadIDs;
         foreach ( int id in threadIDs )
         {
            threadIDFilterControl.Items.Add ( id.ToString () );
         }
         threadIDFilterControl.SelectedIndex = 0;
      }

      private void InitialiseLevelFilterControl()
      {
         foreach ( LogEntryLevel eValue in Enum.GetValues ( typeof ( LogEntryLevel ) ) )
         {
            levelFilterControl.Items.Add ( eValue.ToString () );
         }
         // Items were added in enum order, so each item's position equals its enum value. The
         // level handler relies on this when it casts SelectedIndex back.
         levelFilterControl.SelectedIndex = (int) LogEntryLevel.DEBUG;
      }

      private int GetSelectionInView ()
      {
         ListView.SelectedIndexCollection selectedIndices = logView.SelectedIndices;
         if ( selectedIndices.Count == 1 )
         {
            return selectedIndices [ 0 ];
         }
         return -1;
      }

      private void Search()
      {
         Cursor.Current = Cursors.WaitCursor;
         string txt = searchTextControl.Text;
         // With no selection this is -1, so after the increment the search starts at row 0. A
         // start past the last row, or no match, changes nothing.
         int selectedIndex = GetSelectionInView ();
         selectedIndex++; //start at next element
         int iFoundItemIndex = logStore.Search ( txt, selectedIndex );
         if ( iFoundItemIndex != -1 )
         {
            logView.Items [ iFoundItemIndex ].Selected = true;
            logView.EnsureVisible ( iFoundItemIndex );
            logView.Select ();
         }
         Cursor.Current = Cursors.Default;
      }

      private void searchTextControl_TextChanged ( object sender, EventArgs e )
      {
         // This keeps Search from running with empty text, which would match the first visible
         // entry at or after the start.
         searchButtonControl.Enabled = searchTextControl.Text.Length > 0;
      }

      private void openLogFileButton_Click ( object sender, EventArgs e )
      {
         using ( OpenFileDialog openLogFileDlg = new OpenFileDialog() )
         {
            if ( openLogFileDlg.ShowDialog () == DialogResult.OK )
            {
               Cursor.Current = Cursors.WaitCursor;
               bool bLoaded = logStore.Load ( openLogFileDlg.FileName );
               if ( bLoaded )
               {
                  UpdateLogView ();
                  InitialiseThreadIDFilterControl ();
               }
               else
               {
                  string errorString = "Could not open file [" + openLogFileDlg.FileName + "]";
                  MessageBox.Show ( this, errorString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning );
               }
               Cursor.Current = Cursors.Default;
            }
         }
      }

      private void searchButtonControl_Click ( object sender, EventArgs e )
      {
         Search();
      }

      private void levelFilterControl_SelectedIndexChanged ( object sender, EventArgs e )
      {
         Cursor.Current = Cursors.WaitCursor;
         SaveLogViewSelection ();
         logStore.LevelFilter = (LogEntryLevel) levelFilterControl.SelectedIndex;
         UpdateLogView ();
         RestoreLogViewSelection ();
         Cursor.Current = Cursors.Default;
      }

      private void threadIDFilterControl_SelectedIndexChanged ( object sender, EventArgs e )
      {
         Cursor.Current = Cursors.WaitCursor; 
         SaveLogViewSelection ();
         // The item is either the no-filter placeholder or a thread ID that this form wrote with
         // int.ToString, so int.Parse receives only text it can read back.
         string selection = threadIDFilterControl.SelectedItem.ToString ();
         int threadID;
         if ( selection == NoFilterIndicator )
         {
            threadID = -1; //no filtering
         }
         else
         {
            threadID = int.Parse ( selection );
         }
         logStore.ThreadIDFilter = threadID;
         UpdateLogView ();
         RestoreLogViewSelection ();
         Cursor.Current = Cursors.Default;
      }

      /// <summary>
      /// The ListView calls this for each row it needs. A row index the store's map lacks gets an
      /// empty item instead of an exception.
      /// </summary>
      private void logView_RetrieveVirtualItem ( object sender, RetrieveVirtualItemEventArgs e )
      {
         try
         {
            LogEntry entry = logStore.GetLogEntry ( e.ItemIndex );
            ListViewItem item = new ListViewItem ( entry.HostName );
            item.SubItems.Add ( entry.Level.ToString () );
            item.SubItems.Add ( entry.Time.ToString () );
            item.SubItems.Add ( entry.Component );
            item.SubItems.Add ( entry.ThreadID.ToString () );
            item.SubItems.Add ( entry.Message );
            e.Item = item;
         }
         catch ( KeyNotFoundException )
         {
            e.Item = new ListViewItem ();
         }
      }

      private void logView_SearchForVirtualItem ( object sender, SearchForVirtualItemEventArgs e )
      {
      }

      private void logView_CacheVirtualItems (object sender, CacheVirtualItemsEventArgs e)
      {
      }

   }
}
