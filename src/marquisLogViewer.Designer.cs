namespace MarquisLogViewer
{
   partial class MarquisLogViewer
   {
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose ( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose ();
         }
         base.Dispose ( disposing );
      }

      private void InitializeComponent ()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( MarquisLogViewer ) );
         this.levelFilterControl = new System.Windows.Forms.ToolStripComboBox ();
         this.toolStrip1 = new System.Windows.Forms.ToolStrip ();
         this.openLogFileButton = new System.Windows.Forms.ToolStripButton ();
         this.threadIDFilterControl = new System.Windows.Forms.ToolStripComboBox ();
         this.searchTextControl = new System.Windows.Forms.ToolStripTextBox ();
         this.searchButtonControl = new System.Windows.Forms.ToolStripButton ();
         this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator ();
         this.logView = new System.Windows.Forms.ListView ();
         this.Host = new System.Windows.Forms.ColumnHeader ();
         this.Level = new System.Windows.Forms.ColumnHeader ();
         this.Time = new System.Windows.Forms.ColumnHeader ();
         this.Component = new System.Windows.Forms.ColumnHeader ();
         this.Thread = new System.Windows.Forms.ColumnHeader ();
         this.Message = new System.Windows.Forms.ColumnHeader ();
         this.toolStrip1.SuspendLayout ();
         this.SuspendLayout ();
         // 
         // levelFilterControl
         // 
         this.levelFilterControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.levelFilterControl.Name = "levelFilterControl";
         this.levelFilterControl.Size = new System.Drawing.Size ( 121, 25 );
         this.levelFilterControl.ToolTipText = "Logging level filter";
         this.levelFilterControl.SelectedIndexChanged += new System.EventHandler ( this.levelFilterControl_SelectedIndexChanged );
         // 
         // toolStrip1
         // 
         this.toolStrip1.Items.AddRange ( new System.Windows.Forms.ToolStripItem [] {
            this.openLogFileButton,
            this.levelFilterControl,
            this.threadIDFilterControl,
            this.searchTextControl,
            this.searchButtonControl,
            this.toolStripSeparator} );
         this.toolStrip1.Location = new System.Drawing.Point ( 0, 0 );
         this.toolStrip1.Name = "toolStrip1";
         this.toolStrip1.Size = new System.Drawing.Size ( 1052, 25 );
         this.toolStrip1.TabIndex = 0;
         this.toolStrip1.Text = "toolStrip1";
         // 
         // openLogFileButton
         // 
         this.openLogFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.openLogFileButton.Image = ( (System.Drawing.Image) ( resources.GetObject ( "openLogFileButton.Image" ) ) );
         this.openLogFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.openLogFileButton.Name = "openLogFileButton";
         this.openLogFileButton.Size = new System.Drawing.Size ( 23, 22 );
         this.openLogFileButton.Text = "&Open Log file";
         this.openLogFileButton.Click += new System.EventHandler ( this.openLogFileButton_Click );
         // 
         // threadIDFilterControl
         // 
         this.threadIDFilterControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.threadIDFilterControl.Name = "threadIDFilterControl";
         this.threadIDFilterControl.Size = new System.Drawing.Size ( 121, 25 );
         this.threadIDFilterControl.Sorted = true;
         this.threadIDFilterControl.ToolTipText = "Thread ID filter";
         this.threadIDFilterControl.SelectedIndexChanged += new System.EventHandler ( this.threadIDFilterControl_SelectedIndexChanged );
         // 
         // searchTextControl
         // 
         this.searchTextControl.Name = "searchTextControl";
         this.searchTextControl.Size = new System.Drawing.Size ( 100, 25 );
         this.searchTextControl.ToolTipText = "Message Search Text";
         this.searchTextControl.TextChanged += new System.EventHandler ( this.searchTextControl_TextChanged );
         // 
         // searchButtonControl
         // 
         this.searchButtonControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.searchButtonControl.Image = ( (System.Drawing.Image) ( resources.GetObject ( "searchButtonControl.Image" ) ) );
         this.searchButtonControl.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.searchButtonControl.Name = "searchButtonControl";
         this.searchButtonControl.Size = new System.Drawing.Size ( 23, 22 );
         this.searchButtonControl.Text = "toolStripButton1";
         this.searchButtonControl.ToolTipText = "Search Messages";
         this.searchButtonControl.Click += new System.EventHandler ( this.searchButtonControl_Click );
         // 
         // toolStripSeparator
         // 
         this.toolStripSeparator.Name = "toolStripSeparator";
         this.toolStripSeparator.Size = new System.Drawing.Size ( 6, 25 );
         // 
         // logView
         // 
         this.logView.Columns.AddRange ( new System.Windows.Forms.ColumnHeader [] {
            this.Host,
            this.Level,
            this.Time,
            this.Component,
            this.Thread,
            this.Message} );
         this.logView.Dock = System.Windows.Forms.DockStyle.Fill;
         this.logView.FullRowSelect = true;
         this.logView.HideSelection = false;
         this.logView.Location = new System.Drawing.Point ( 0, 25 );
         this.logView.MultiSelect = false;
         this.logView.Name = "logView";
         this.logView.Size = new System.Drawing.Size ( 1052, 520 );
         this.logView.TabIndex = 2;
         this.logView.UseCompatibleStateImageBehavior = false;
         this.logView.View = System.Windows.Forms.View.Details;
         this.logView.VirtualMode = true;
         this.logView.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler ( this.logView_SearchForVirtualItem );
         this.logView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler ( this.logView_RetrieveVirtualItem );
         this.logView.CacheVirtualItems += new System.Windows.Forms.CacheVirtualItemsEventHandler ( this.logView_CacheVirtualItems );
         // 
         // Host
         // 
         this.Host.Text = "Host";
         this.Host.Width = 111;
         // 
         // Level
         // 
         this.Level.Text = "Level";
         this.Level.Width = 97;
         // 
         // Time
         // 
         this.Time.Text = "Time";
         this.Time.Width = 87;
         // 
         // Component
         // 
         this.Component.Text = "Component";
         this.Component.Width = 66;
         // 
         // Thread
         // 
         this.Thread.Text = "Thread";
         // 
         // Message
         // 
         this.Message.Text = "Message";
         this.Message.Width = 389;
         // 
         // MarquisLogViewer
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF ( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size ( 1052, 545 );
         this.Controls.Add ( this.logView );
         this.Controls.Add ( this.toolStrip1 );
         this.Icon = ( (System.Drawing.Icon) ( resources.GetObject ( "$this.Icon" ) ) );
         this.Name = "MarquisLogViewer";
         this.Text = "SYRIDEX Log Viewer";
         this.toolStrip1.ResumeLayout ( false );
         this.toolStrip1.PerformLayout ();
         this.ResumeLayout ( false );
         this.PerformLayout ();
      }

      private System.Windows.Forms.ToolStripComboBox levelFilterControl;
      private System.Windows.Forms.ToolStrip toolStrip1;
      private System.Windows.Forms.ListView logView;
      private System.Windows.Forms.ColumnHeader Level;
      private System.Windows.Forms.ColumnHeader Message;
      private System.Windows.Forms.ColumnHeader Time;
      private System.Windows.Forms.ColumnHeader Component;
      private System.Windows.Forms.ColumnHeader Thread;
      private System.Windows.Forms.ToolStripComboBox threadIDFilterControl;
      private System.Windows.Forms.ToolStripTextBox searchTextControl;
      private System.Windows.Forms.ToolStripButton searchButtonControl;
      private System.Windows.Forms.ColumnHeader Host;
      private System.Windows.Forms.ToolStripButton openLogFileButton;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
   }
}
