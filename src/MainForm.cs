/*
 * Acts as an HTTP workbench: the user edits a raw request and an address, and Go, the method menu
 * or picking a history entry sends it from a thread-pool thread. The form reads its controls, runs
 * the request, decompresses the body into the shared rawResponse buffer, then writes the sent
 * request and the received status, headers and body back into the two text boxes. The isRunning
 * flag, guarded by transactionLock, allows one request at a time: BeginHttpAction sets it and
 * EndHttpAction clears it. Addresses that got a response go to the top of the address bar and into
 * a history file, which the constructor reloads.
 */
namespace RestPad
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        /// <summary>
        /// After UpdateHistory inserts an address, it removes one trailing entry if the count is
        /// above this.
        /// </summary>
        private const int HistoryLimit = 20;
        /// <summary>
        /// A relative path, so it is resolved against the current working directory at read and
        /// write time.
        /// </summary>
        private const string HistoryFile = "History.txt";

        private IContainer components;
        private SplitContainer splitContainer1;
        private TextBox Request;
        private TextBox Response;
        private Panel panel1;
        private Panel AddressToolbar;
        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileOpen;
        private ToolStripMenuItem FileSaveRequest;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem FileExit;
        private ComboBox AddressBar;
        private ToolStripMenuItem OptionsMenu;
        private ToolStripMenuItem UseAutoCorrectMenu;
        private ImageButton Go;
        private ImageButton GoOptions;
        private ContextMenuStrip GoContextMenu;
        private ToolStripMenuItem GoUseGetMethod;
        private ToolStripMenuItem GoUsePostMethod;
        private ToolStripMenuItem GoUsePutMethod;
        private ToolStripMenuItem GoUseDeleteMethod;
        private object transactionLock = new object();
        /// <summary>
        /// True while a request is in flight, and also during construction; only changed under
        /// transactionLock.
        /// </summary>
        private bool isRunning;
        /// <summary>
        /// Holds the decompressed body bytes of the latest response, kept between requests so Save
        /// Response Body can write them; reset to length 0 before each new body.
        /// </summary>
        private MemoryStream rawResponse = new MemoryStream();
        /// <summary>
        /// One instance is kept for the form's lifetime, so entered credentials persist; an empty
        /// user name means requests go out without credentials.
        /// </summary>
        private CredentialInput authenticationForm = new CredentialInput();
        private ToolStripMenuItem UseProxyMenu;
        private ToolStripMenuItem WordWrapMenu;
        private CheckBox UseAttachment;
        private ToolStripMenuItem SaveResponseBodyMenu;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem AuthenticationMenu;
        private ToolStripSeparator toolStripSeparator3;
        private ProgressBar ProgressIndicator;

        public MainForm()
        {
            this.InitializeComponent();
            // Setting SelectedIndex below raises AddressBar_SelectedIndexChanged, which calls
            // PerformHttpAction; with isRunning already true, BeginHttpAction refuses and nothing
            // is sent at startup.
            this.isRunning = true;
            
            // Ensure that pressing ENTER from anywhere in the window triggers Go_Click
            this.AcceptButton = this.Go;

            try
            {
                if (File.Exists(MainForm.HistoryFile))
                {
                    // Distinct drops repeated lines, keeping the first occurrence, so the file
                    // order is the drop-down order.
                    this.AddressBar.Items.AddRange(File.ReadAllLines(MainForm.HistoryFile).Distinct().ToArray());
                }

                if (this.AddressBar.Items.Count > 0)
                {
                    this.AddressBar.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                if (ex.IsDangerous())
                {
                    throw;
                }

                // If reading the history fails with an exception that IsDangerous does not flag,
                // the file is removed and the next start begins with an empty list.
                File.Delete(MainForm.HistoryFile);
            }

            // Applies the menus' initial check states: Use Proxy starts unchecked, so no proxy;
            // Word Wrap starts checked.
            this.SetProxy();
            this.SetWordWrap();

            this.isRunning = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.rawResponse.Dispose();
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private void SetProxy()
        {
            if (this.UseProxyMenu.Checked)
            {
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
            }
            else
            {
                // With a null default proxy, web requests created afterwards connect directly.
                WebRequest.DefaultWebProxy = null;
            }
        }

        private void SetWordWrap()
        {
            this.Request.WordWrap = this.WordWrapMenu.Checked;
            this.Response.WordWrap = this.WordWrapMenu.Checked;
        }

        /// <summary>
        /// The check and set happen together under the lock, so a second click while a request runs
        /// returns false and is ignored.
        /// </summary>
        private bool BeginHttpAction()
        {
            lock (this.transactionLock)
            {
                if (this.isRunning)
                {
                    return false;
                }

                this.isRunning = true;
            }

            this.ProgressIndicator.Visible = true;
            this.ProgressIndicator.BringToFront();

            // Required to animate marquee progress bars
            this.ProgressIndicator.MarqueeAnimationSpeed = 30;

            // Clears the previous response before the new one is shown.
            this.Response.Clear();

            return true;
        }

        /// <summary>
        /// Runs on the worker thread. A WebException that carries a response, such as a 404 or 500,
        /// is treated as an ordinary result so its status and body are displayed; one without a
        /// response, such as a failed connection, is rethrown to PerformHttpAction's handler.
        /// </summary>
        private HttpWebResponse RunHttpAction(HttpRequest request)
        {
            if (string.IsNullOrEmpty(this.authenticationForm.UserName))
            {
                request.Send();
            }
            else
            {
                request.SendAs(this.authenticationForm.UserName, this.authenticationForm.Password);
            }

            HttpWebResponse response = null;
            try
            {
                response = request.WebRequest.GetResponse() as HttpWebResponse;
            }
            catch (WebException exception)
            {
                if (exception.Response == null)
                {
                    throw;
                }

                response = exception.Response as HttpWebResponse;
            }

            Stream stream = response.GetResponseStream();
            // Only gzip and deflate are decoded, case-insensitively; any other encoding leaves the
            // bytes as received.
            string contentEncoding = response.Headers["Content-Encoding"];
            if (!string.IsNullOrEmpty(contentEncoding))
            {
                if (contentEncoding.Equals("gzip", StringComparison.OrdinalIgnoreCase))
                {
                    stream = new GZipStream(stream, CompressionMode.Decompress);
                }
                else if (contentEncoding.Equals("deflate", StringComparison.OrdinalIgnoreCase))
                {
                    stream = new DeflateStream(stream, CompressionMode.Decompress);
                }
            }

            using (stream)
            {
                // Copies the body in 1024-byte chunks until Read returns 0.
                byte[] buffer = new byte[1024];
                int bytesRead = stream.Read(buffer, 0, buffer.Length);
                this.rawResponse.SetLength(0);
                while (bytesRead > 0)
                {
                    this.rawResponse.Write(buffer, 0, bytesRead);
                    bytesRead = stream.Read(buffer, 0, buffer.Length);
                }
            }

            response.Close();

            return response;
        }

        /// <summary>
        /// Runs on the UI thread. It rewrites the request box with what was actually sent, so
        /// changes made while building the request become visible.
        /// </summary>
        private void DisplayHttpResults(HttpRequest request, HttpWebResponse response)
        {
            this.Request.Clear();

            string firstHeader = string.Format(
                CultureInfo.InvariantCulture,
                "{0} {1} HTTP/{2}",
                request.WebRequest.Method,
                request.WebRequest.Address.AbsolutePath,
                request.WebRequest.ProtocolVersion.ToString());
            this.Request.AppendText(firstHeader + Environment.NewLine);

            foreach (string headerKey in request.WebRequest.Headers.Keys)
            {
                this.Request.AppendText(
                    headerKey + ": " + request.WebRequest.Headers[headerKey] + Environment.NewLine);
            }

            this.Request.AppendText(Environment.NewLine);
            this.Request.AppendText(request.Body);

            // Decoded as UTF-8 whatever charset the response declares; GetBuffer may be longer
            // than the data, so Length bounds the read.
            string responseBody = Encoding.UTF8.GetString(this.rawResponse.GetBuffer(), 0, (int)this.rawResponse.Length);
            this.Invoke(
                (MethodInvoker)(() =>
                {
                    // The reason text is the enum name uppercased, so a 404 appears as "HTTP/1.1
                    // 404 NOTFOUND".
                    this.Response.AppendText(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "HTTP/{0} {1} {2}{3}",
                            response.ProtocolVersion,
                            (int)response.StatusCode,
                            response.StatusCode.ToString().ToUpperInvariant(),
                            Environment.NewLine));
                    for (int i = 0; i < response.Headers.Count; i++)
                    {
                        this.Response.AppendText(
                            response.Headers.GetKey(i) + ": " + response.Headers.Get(i) + Environment.NewLine);
                    }

                    this.Response.AppendText(Environment.NewLine);
                    this.Response.AppendText(responseBody);
                }));
        }

        private void UpdateHistory(Uri successfulUri)
        {
            string addressBarText = successfulUri.ToString();
            this.AddressBar.Items.Remove(this.AddressBar.Text);
            this.AddressBar.Items.Insert(0, addressBarText);
            if (this.AddressBar.Items.Count > MainForm.HistoryLimit)
            {
                this.AddressBar.Items.RemoveAt(this.AddressBar.Items.Count - 1);
            }
            
            this.AddressBar.Text = addressBarText;

            // Rewrites the whole file, one address per line, in the order the constructor will
            // load it.
            File.WriteAllText(
                MainForm.HistoryFile,
                string.Join(Environment.NewLine, this.AddressBar.Items.Cast<string>().ToArray()));
        }

        private void EndHttpAction()
        {
            lock (this.transactionLock)
            {
                this.isRunning = false;
                this.ProgressIndicator.Visible = false;
            }
        }

        /// <summary>
        /// Controls are read and updated only through Invoke, because the request, its network I/O
        /// and the response read run on a pool thread. The finally block ends the action even after
        /// an error, so isRunning is cleared and later sends are not blocked.
        /// </summary>
        private void PerformHttpAction(string httpMethod)
        {
            if (this.BeginHttpAction())
            {
                ThreadPool.QueueUserWorkItem(
                    state =>
                    {
                        try
                        {
                            HttpRequest request = null;
                            this.Invoke(
                                (MethodInvoker)(() =>
                                {
                                    request = new HttpRequest(
                                        this.Request.Text,
                                        this.UseAutoCorrectMenu.Checked ? RequestMode.Autocorrect : RequestMode.Manual,
                                        httpMethod,
                                        this.AddressBar.Text,
                                        this.UseAttachment.Tag as string);
                                }));
                            var response = this.RunHttpAction(request);

                            this.Invoke(
                                (MethodInvoker)(() =>
                                {
                                    this.DisplayHttpResults(request, response);
                                    this.UpdateHistory(request.WebRequest.Address);
                                }));
                        }
                        catch (Exception ex)
                        {
                            if (ex.IsDangerous())
                            {
                                throw;
                            }

                            this.Invoke(
                                (MethodInvoker)(() =>
                                {
                                    // For a TargetInvocationException, the inner exception's
                                    // message is shown instead of the wrapper's.
                                    MessageBox.Show((ex is System.Reflection.TargetInvocationException ? ex.InnerException : ex).Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }));
                        }
                        finally
                        {
                            this.Invoke((MethodInvoker)(() => { this.EndHttpAction(); }));
                        }
                    });
            }
        }

        private void Request_KeyDown(object sender, KeyEventArgs e)
        {
            // Gives the multiline request box a Ctrl+A select-all.
            if (e.Control && (e.KeyCode == Keys.A))
            {
                this.Request.SelectAll();
            }
        }

        private void FileOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Environment.CurrentDirectory;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The full path goes into Tag, which PerformHttpAction passes to HttpRequest;
                    // the file's text is also loaded into the request box.
                    this.UseAttachment.Text = "Use\"" + dialog.SafeFileName + "\"";
                    this.UseAttachment.Tag = dialog.FileName;
                    this.UseAttachment.Checked = true;
                    this.UseAttachment.Visible = true;

                    using (var reader = new StreamReader(dialog.OpenFile()))
                    {
                        this.Request.Text = reader.ReadToEnd();
                    }
                }
            }
        }

        private void FileSaveRequest_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = Environment.CurrentDirectory;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    using (var writer = new StreamWriter(dialog.OpenFile()))
                    {
                        writer.Write(this.Request.Text);
                    }
                }
            }
        }

        private void FileExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void Go_Click(object sender, EventArgs e)
        {
            this.PerformHttpAction(string.Empty);
        }

        private void GoContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.PerformHttpAction(e.ClickedItem.Text);
        }

        /// <summary>
        /// A non-null Tag means the menu was just closed by this same click on GoOptions, so it is
        /// not reopened; that makes a second click close the menu rather than flash it open again.
        /// </summary>
        private void GoOptions_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.GoContextMenu.Tag == null)
            {
                this.GoContextMenu.Show(this.GoOptions, 0, this.GoOptions.Height);
            }

            // Cleared after every mouse-down, so the marker affects only the one click that set
            // it.
            this.GoContextMenu.Tag = null;
        }

        private void GoContextMenu_VisibleChanged(object sender, EventArgs e)
        {
            // When the menu's visibility changes with the mouse over GoOptions, a marker is left
            // for GoOptions_MouseDown.
            var controlUnderMouse = this.AddressToolbar.GetChildAtPoint(this.AddressToolbar.PointToClient(Control.MousePosition));
            if (controlUnderMouse == this.GoOptions)
            {
                this.GoContextMenu.Tag = string.Empty;
            }
        }

        private void AddressBar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a history entry sends right away, the same way Go does.
            this.PerformHttpAction(string.Empty);
        }

        private void UseProxyMenu_Click(object sender, EventArgs e)
        {
            this.SetProxy();
        }

        private void WordWrapMenu_Click(object sender, EventArgs e)
        {
            this.SetWordWrap();
        }

        private void UseAttachment_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking forgets the chosen file and hides the box; only Open can show it again.
            if (!this.UseAttachment.Checked)
            {
                this.UseAttachment.Tag = null;
                this.UseAttachment.Visible = false;
            }
        }

        private void SaveResponseBodyMenu_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = Environment.CurrentDirectory;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    using (Stream stream = dialog.OpenFile())
                    {
                        // Writes the decoded body bytes of the last response, not the text box
                        // contents; nothing is written if no response has been read yet.
                        this.rawResponse.WriteTo(stream);
                    }
                }
            }
        }

        private void AuthenticationMenu_Click(object sender, EventArgs e)
        {
            // The values entered here are read by RunHttpAction on the next send.
            this.authenticationForm.ShowDialog();
        }
    }
}
