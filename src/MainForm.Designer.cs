namespace RestPad
{
    using System;
    using System.Windows.Forms;
    
    public partial class MainForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.Request = new System.Windows.Forms.TextBox();
            this.Response = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.AddressToolbar = new System.Windows.Forms.Panel();
            this.ProgressIndicator = new System.Windows.Forms.ProgressBar();
            this.GoOptions = new RestPad.ImageButton();
            this.GoContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.GoUseGetMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.GoUsePostMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.GoUsePutMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.GoUseDeleteMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.Go = new RestPad.ImageButton();
            this.AddressBar = new System.Windows.Forms.ComboBox();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSaveRequest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveResponseBodyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.UseAutoCorrectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.UseProxyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.WordWrapMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.AuthenticationMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.UseAttachment = new System.Windows.Forms.CheckBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.AddressToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GoOptions)).BeginInit();
            this.GoContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Go)).BeginInit();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            //
            this.splitContainer1.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 48);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.Request);
            // splitContainer1.Panel2
            this.splitContainer1.Panel2.Controls.Add(this.Response);
            this.splitContainer1.Size = new System.Drawing.Size(883, 559);
            this.splitContainer1.SplitterDistance = 294;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            // 
            // Request
            // 
            this.Request.AcceptsReturn = true;
            this.Request.AcceptsTab = true;
            this.Request.AllowDrop = true;
            this.Request.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Request.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Request.HideSelection = false;
            this.Request.Location = new System.Drawing.Point(0, 0);
            this.Request.Margin = new System.Windows.Forms.Padding(4);
            this.Request.Multiline = true;
            this.Request.Name = "Request";
            this.Request.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Request.Size = new System.Drawing.Size(294, 559);
            this.Request.TabIndex = 0;
            this.Request.Text = "GET /Domain/Manufacturers HTTP/1.1\r\nHost: localhost\r\nAccept: */*\r\nAccept-Language: en-us\r\nUser-Agent: RestPad\r\nAccept-Encoding: gzip, deflate\r\n";
            this.Request.WordWrap = false;
            this.Request.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Request_KeyDown);
            // 
            // Response
            //
            this.Response.BackColor = System.Drawing.Color.White;
            this.Response.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Response.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.Response.Location = new System.Drawing.Point(0, 0);
            this.Response.Margin = new System.Windows.Forms.Padding(4);
            this.Response.Multiline = true;
            this.Response.Name = "Response";
            this.Response.ReadOnly = true;
            this.Response.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Response.Size = new System.Drawing.Size(584, 559);
            this.Response.TabIndex = 1;
            this.Response.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.AddressToolbar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(883, 607);
            this.panel1.TabIndex = 5;
            // 
            // AddressToolbar
            // 
            this.AddressToolbar.BackColor = System.Drawing.Color.AliceBlue;
            this.AddressToolbar.Controls.Add(this.ProgressIndicator);
            this.AddressToolbar.Controls.Add(this.GoOptions);
            this.AddressToolbar.Controls.Add(this.Go);
            this.AddressToolbar.Controls.Add(this.AddressBar);
            this.AddressToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.AddressToolbar.Location = new System.Drawing.Point(0, 0);
            this.AddressToolbar.Margin = new System.Windows.Forms.Padding(4);
            this.AddressToolbar.Name = "AddressToolbar";
            this.AddressToolbar.Size = new System.Drawing.Size(883, 48);
            this.AddressToolbar.TabIndex = 3;
            // 
            // ProgressIndicator
            // 
            this.ProgressIndicator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressIndicator.Location = new System.Drawing.Point(832, 11);
            this.ProgressIndicator.Name = "ProgressIndicator";
            this.ProgressIndicator.Size = new System.Drawing.Size(39, 24);
            this.ProgressIndicator.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ProgressIndicator.TabIndex = 3;
            this.ProgressIndicator.Visible = false;
            // 
            // GoOptions
            // 
            this.GoOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GoOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GoOptions.ContextMenuStrip = this.GoContextMenu;
            this.GoOptions.DialogResult = System.Windows.Forms.DialogResult.None;
            this.GoOptions.Image = global::RestPad.Properties.Resources.DownArrow;
            this.GoOptions.InitialImage = global::RestPad.Properties.Resources.DownArrow;
            this.GoOptions.Location = new System.Drawing.Point(856, 11);
            this.GoOptions.Name = "GoOptions";
            this.GoOptions.Size = new System.Drawing.Size(15, 24);
            this.GoOptions.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.GoOptions.TabIndex = 2;
            this.GoOptions.TabStop = false;
            this.GoOptions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GoOptions_MouseDown);
            // 
            // GoContextMenu
            // 
            this.GoContextMenu.BackColor = System.Drawing.Color.AliceBlue;
            this.GoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GoUseGetMethod,
            this.GoUsePostMethod,
            this.GoUsePutMethod,
            this.GoUseDeleteMethod});
            this.GoContextMenu.Name = "GoContextMenu";
            this.GoContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.GoContextMenu.Size = new System.Drawing.Size(114, 92);
            this.GoContextMenu.VisibleChanged += new System.EventHandler(this.GoContextMenu_VisibleChanged);
            this.GoContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.GoContextMenu_ItemClicked);
            // 
            // GoUseGetMethod
            // 
            this.GoUseGetMethod.Name = "GoUseGetMethod";
            this.GoUseGetMethod.Size = new System.Drawing.Size(113, 22);
            this.GoUseGetMethod.Text = "GET";
            // 
            // GoUsePostMethod
            // 
            this.GoUsePostMethod.Name = "GoUsePostMethod";
            this.GoUsePostMethod.Size = new System.Drawing.Size(113, 22);
            this.GoUsePostMethod.Text = "POST";
            // 
            // GoUsePutMethod
            // 
            this.GoUsePutMethod.Name = "GoUsePutMethod";
            this.GoUsePutMethod.Size = new System.Drawing.Size(113, 22);
            this.GoUsePutMethod.Text = "PUT";
            // 
            // GoUseDeleteMethod
            //
            this.GoUseDeleteMethod.Name = "GoUseDeleteMethod";
            this.GoUseDeleteMethod.Size = new System.Drawing.Size(113, 22);
            this.GoUseDeleteMethod.Text = "DELETE";
            // 
            // Go
            // 
            this.Go.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Go.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Go.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Go.Image = global::RestPad.Properties.Resources.GoArrow;
            this.Go.InitialImage = global::RestPad.Properties.Resources.GoArrow;
            this.Go.Location = new System.Drawing.Point(832, 11);
            this.Go.Name = "Go";
            this.Go.Size = new System.Drawing.Size(26, 24);
            this.Go.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Go.TabIndex = 1;
            this.Go.TabStop = false;
            this.Go.Click += new System.EventHandler(this.Go_Click);
            // 
            // AddressBar
            // 
            this.AddressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AddressBar.FormattingEnabled = true;
            this.AddressBar.Location = new System.Drawing.Point(11, 11);
            this.AddressBar.Margin = new System.Windows.Forms.Padding(4);
            this.AddressBar.Name = "AddressBar";
            this.AddressBar.Size = new System.Drawing.Size(814, 24);
            this.AddressBar.TabIndex = 0;
            this.AddressBar.Text = "http://localhost/foo";
            this.AddressBar.SelectedIndexChanged += new System.EventHandler(this.AddressBar_SelectedIndexChanged);
            // 
            // MainMenu
            // 
            this.MainMenu.BackColor = System.Drawing.Color.AliceBlue;
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.OptionsMenu});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.MainMenu.Size = new System.Drawing.Size(883, 24);
            this.MainMenu.TabIndex = 6;
            this.MainMenu.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileOpen,
            this.FileSaveRequest,
            this.toolStripSeparator1,
            this.SaveResponseBodyMenu,
            this.toolStripSeparator2,
            this.FileExit});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(37, 20);
            this.FileMenu.Text = "File";
            // 
            // FileOpen
            // 
            this.FileOpen.Name = "FileOpen";
            this.FileOpen.Size = new System.Drawing.Size(181, 22);
            this.FileOpen.Text = "&Open";
            this.FileOpen.Click += new System.EventHandler(this.FileOpen_Click);
            // 
            // FileSaveRequest
            // 
            this.FileSaveRequest.Name = "FileSaveRequest";
            this.FileSaveRequest.Size = new System.Drawing.Size(181, 22);
            this.FileSaveRequest.Text = "&Save Request";
            this.FileSaveRequest.Click += new System.EventHandler(this.FileSaveRequest_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // 
            // SaveResponseBodyMenu
            // 
            this.SaveResponseBodyMenu.Name = "SaveResponseBodyMenu";
            this.SaveResponseBodyMenu.Size = new System.Drawing.Size(181, 22);
            this.SaveResponseBodyMenu.Text = "Save Response Body";
            this.SaveResponseBodyMenu.Click += new System.EventHandler(this.SaveResponseBodyMenu_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(178, 6);
            // 
            // FileExit
            // 
            this.FileExit.Name = "FileExit";
            this.FileExit.Size = new System.Drawing.Size(181, 22);
            this.FileExit.Text = "E&xit";
            this.FileExit.Click += new System.EventHandler(this.FileExit_Click);
            // 
            // OptionsMenu
            // 
            this.OptionsMenu.BackColor = System.Drawing.Color.AliceBlue;
            this.OptionsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UseAutoCorrectMenu,
            this.UseProxyMenu,
            this.WordWrapMenu,
            this.toolStripSeparator3,
            this.AuthenticationMenu});
            this.OptionsMenu.Name = "OptionsMenu";
            this.OptionsMenu.Size = new System.Drawing.Size(61, 20);
            this.OptionsMenu.Text = "Options";
            // 
            // UseAutoCorrectMenu
            // 
            this.UseAutoCorrectMenu.Checked = true;
            this.UseAutoCorrectMenu.CheckOnClick = true;
            this.UseAutoCorrectMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UseAutoCorrectMenu.Name = "UseAutoCorrectMenu";
            this.UseAutoCorrectMenu.Size = new System.Drawing.Size(164, 22);
            this.UseAutoCorrectMenu.Text = "Use Auto Correct";
            // 
            // UseProxyMenu
            // 
            this.UseProxyMenu.CheckOnClick = true;
            this.UseProxyMenu.Name = "UseProxyMenu";
            this.UseProxyMenu.Size = new System.Drawing.Size(164, 22);
            this.UseProxyMenu.Text = "Use Proxy";
            this.UseProxyMenu.Click += new System.EventHandler(this.UseProxyMenu_Click);
            // 
            // WordWrapMenu
            // 
            this.WordWrapMenu.Checked = true;
            this.WordWrapMenu.CheckOnClick = true;
            this.WordWrapMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WordWrapMenu.Name = "WordWrapMenu";
            this.WordWrapMenu.Size = new System.Drawing.Size(164, 22);
            this.WordWrapMenu.Text = "Word Wrap";
            this.WordWrapMenu.Click += new System.EventHandler(this.WordWrapMenu_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(161, 6);
            // 
            // AuthenticationMenu
            // 
            this.AuthenticationMenu.Name = "AuthenticationMenu";
            this.AuthenticationMenu.Size = new System.Drawing.Size(164, 22);
            this.AuthenticationMenu.Text = "Authentication";
            this.AuthenticationMenu.Click += new System.EventHandler(this.AuthenticationMenu_Click);
            // 
            // UseAttachment
            // 
            this.UseAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UseAttachment.AutoSize = true;
            this.UseAttachment.BackColor = System.Drawing.Color.AliceBlue;
            this.UseAttachment.Location = new System.Drawing.Point(797, 4);
            this.UseAttachment.Name = "UseAttachment";
            this.UseAttachment.Size = new System.Drawing.Size(86, 20);
            this.UseAttachment.TabIndex = 3;
            this.UseAttachment.Text = "Use File...";
            this.UseAttachment.UseVisualStyleBackColor = false;
            this.UseAttachment.Visible = false;
            this.UseAttachment.CheckedChanged += new System.EventHandler(this.UseAttachment_CheckedChanged);
            // 
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(883, 631);
            this.Controls.Add(this.UseAttachment);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MainMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MainMenu;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.Text = "RestPad";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.AddressToolbar.ResumeLayout(false);
            this.AddressToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GoOptions)).EndInit();
            this.GoContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Go)).EndInit();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
