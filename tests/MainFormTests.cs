/*
 * Each test creates a fresh temporary working folder, so the relative History.txt that the tests
 * write and read lives there, and a loopback listener on a free port. A background thread records
 * every request it gets into received and then replies. Tests call StartForm first, then drive the
 * window through Send or WaitFor, which press Go and pump messages until the progress bar hides. A
 * 50 ms WinForms timer handles modal dialogs: it runs a queued answerDialog callback once, and
 * otherwise stores the message-box text in errorShown and closes the box.
 */
namespace RestPad.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    // Drives MainForm as Main starts it, against an HttpListener on 127.0.0.1 that records what it receives.
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path, so runs never share History.txt; Dispose deletes it
        /// with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Kept so Dispose can put back the process-wide current directory that the constructor
        /// changes.
        /// </summary>
        private readonly string startFolder = Environment.CurrentDirectory;
        private readonly HttpListener server = new HttpListener();
        /// <summary>
        /// Filled on the listener thread under a lock and read on the test thread by WaitFor, which
        /// takes the newest entry.
        /// </summary>
        private readonly List<Received> received = new List<Received>();
        private readonly string address;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so it still fires while a modal
        /// dialog runs its own message loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogWatch = new System.Windows.Forms.Timer { Interval = 50 };
        private MainForm form;
        /// <summary>
        /// A one-shot answer: AnswerDialog clears it before use, so only the next modal dialog gets
        /// it.
        /// </summary>
        private Action<Form> answerDialog;
        /// <summary>
        /// The text of the last message box that was closed without a queued answer; WaitFor puts
        /// it in its failure message.
        /// </summary>
        private string errorShown;

        public MainFormTests()
        {
            Directory.CreateDirectory(this.folder);
            // The relative History.txt paths in StartForm and the tests now resolve inside the
            // temporary folder.
            Environment.CurrentDirectory = this.folder;

            // Port 0 lets the system pick a free port; stopping the finder releases it so the
            // HttpListener can bind to the same number.
            var portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            this.address = "http://127.0.0.1:" + ((IPEndPoint)portFinder.LocalEndpoint).Port;
            portFinder.Stop();

            // HttpListener prefixes must end with a slash.
            this.server.Prefixes.Add(this.address + "/");
            this.server.Start();
            new Thread(() =>
            {
                // Close ends the loop: the blocked GetContext then throws, and the filter swallows
                // only exceptions raised after listening stops.
                while (this.server.IsListening)
                {
                    try
                    {
                        // Requests are handled one at a time on this thread.
                        this.Answer(this.server.GetContext());
                    }
                    catch (Exception) when (!this.server.IsListening)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The folder is deleted only after the working directory is restored, so it is no longer
        /// the process's current directory when removed.
        /// </summary>
        public void Dispose()
        {
            this.dialogWatch.Dispose();
            this.form?.Dispose();
            this.server.Close();
            Environment.CurrentDirectory = this.startFolder;
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void StartFillsAddressBarFromHistoryAndSendsNothing()
        {
            // The history holds /a twice, yet the bar expects two items with /a first, so
            // duplicates collapse and the top entry is selected. The sleep and pump give any
            // unwanted send time to reach the listener before the final check.
            this.StartForm(this.address + "/a", this.address + "/b", this.address + "/a");
            Thread.Sleep(300);
            Application.DoEvents();

            var addressBar = this.Find<ComboBox>("AddressBar");
            Assert.Equal(new[] { this.address + "/a", this.address + "/b" }, addressBar.Items.Cast<string>());
            Assert.Equal(0, addressBar.SelectedIndex);
            Assert.Empty(this.received);
        }

        [Fact]
        public void GoSendsThePaneRequestAndShowsTheDecodedResponse()
        {
            // Twenty saved entries plus the new address make 21; History.txt still has 20 lines
            // afterwards, with /send first.
            this.StartForm(Enumerable.Range(1, 20).Select(i => "http://old" + i + "/").ToArray());
            // The pane names /ignored and declares Content-Length 1 for a four-byte body. The
            // server sees /send and all four bytes, so the address bar supplies the path and the
            // length is not taken from the pane.
            Received sent = this.Send(
                this.address + "/send", "PUT /ignored HTTP/1.1\r\nX-Token: 42\r\nAccept: text/plain\r\nContent-Length: 1\r\nReferer: http://example.com/\r\n" +
                "Range: bytes=0-99\r\nIf-Modified-Since: Wed, 21 Oct 2015 07:28:00 GMT\r\nDate: Thu, 22 Oct 2015 08:00:00 GMT\r\n\r\nfour");

            Assert.Equal("PUT /send", sent.Line);
            Assert.Equal("four", Encoding.UTF8.GetString(sent.Body));
            Assert.Equal("42", sent.Headers["X-Token"]);
            Assert.Equal("text/plain", sent.Headers["Accept"]);
            Assert.Equal("http://example.com/", sent.Headers["Referer"]);
            Assert.Equal("bytes=0-99", sent.Headers["Range"]);
            Assert.Equal("Wed, 21 Oct 2015 07:28:00 GMT", sent.Headers["If-Modified-Since"]);
            Assert.Equal("Thu, 22 Oct 2015 08:00:00 GMT", sent.Headers["Date"]);

            // The listener gzips its reply; the box still shows the Content-Encoding header but
            // ends with the decoded text.
            string response = this.Find<TextBox>("Response").Text;
            Assert.StartsWith("HTTP/1.1 200 OK", response);
            Assert.Contains("Content-Encoding: gzip", response);
            Assert.EndsWith("answer to PUT /send", response);
            Assert.StartsWith("PUT /send HTTP/1.1", this.Find<TextBox>("Request").Text);
            Assert.Contains("X-Token: 42", this.Find<TextBox>("Request").Text);

            string[] history = File.ReadAllLines("History.txt");
            Assert.Equal(20, history.Length);
            Assert.Equal(this.address + "/send", history[0]);
        }

        [Fact]
        public void MethodMenuSendsWithThePickedMethod()
        {
            this.StartForm();
            this.Find<TextBox>("Request").Text = "GET /x HTTP/1.1\r\n\r\nname=value";
            this.Find<ComboBox>("AddressBar").Text = this.address + "/menu";

            // The arrow beside Go carries a context menu; Raise fires its item-click handler the
            // way a real click would.
            ContextMenuStrip menu = this.Find<ImageButton>("GoOptions").ContextMenuStrip;
            // The pane says GET, but the picked menu item sends POST and keeps the pane's body.
            Received sent = this.WaitFor(
                () => Raise(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(menu.Items["GoUsePostMethod"])));

            Assert.Equal("POST /menu", sent.Line);
            Assert.Equal("name=value", Encoding.UTF8.GetString(sent.Body));
        }

        [Fact]
        public void ManualModeTakesTargetVersionAndLengthFromTheRequest()
        {
            this.StartForm();
            // Switching auto-correct off puts the form in manual mode. The address bar then points
            // at port 1, but the request still reaches the listener through the Host header, and
            // the pane's HTTP/1.0 version is kept.
            this.Menu("UseAutoCorrectMenu").PerformClick();
            Received sent = this.Send(
                "http://127.0.0.1:1/elsewhere",
                "PUT /manual HTTP/1.0\r\nHost: " + this.address.Substring("http://".Length) + "\r\nContent-Length: 4\r\n\r\nabcd");

            Assert.Equal("PUT /manual", sent.Line);
            Assert.Equal(new Version(1, 0), sent.Version);
            Assert.Equal("abcd", Encoding.UTF8.GetString(sent.Body));
        }

        [Fact]
        public void ManualModeRefusesIncompleteRequests()
        {
            // Builds HttpRequest directly, with no form involved, and returns the text of the
            // ArgumentException it throws.
            Func<string, string> refusal = text => Assert.Throws<ArgumentException>(
                () => new HttpRequest(text, RequestMode.Manual, string.Empty, "http://127.0.0.1:1/", null)).Message;

            // The three refusals: no method at the start, no version on the request line, and no
            // Host header.
            Assert.Equal("The request line must begin with the desired http method.", refusal("hello"));
            Assert.Equal(
                "The http request line must contain a version entry.  (Ex: HTTP/1.1)",
                refusal("GET /foo\r\nHost: localhost\r\n"));
            Assert.Equal(
                "The host header is required along with a valid http request line.",
                refusal("GET /foo HTTP/1.1\r\n"));
        }

        [Fact]
        public void AddressWithoutSchemeGetsHttp()
        {
            var request = new HttpRequest("GET / HTTP/1.1\r\n", RequestMode.Autocorrect, string.Empty, "example.com/x", null);

            Assert.Equal(new Uri("http://example.com/x"), request.RequestedUri);
            request = new HttpRequest("GET / HTTP/1.1\r\n", RequestMode.Autocorrect, string.Empty, "localhost:8080/x", null);
            Assert.Equal(new Uri("http://localhost:8080/x"), request.RequestedUri);
        }

        [Fact]
        public void BodyOnlyTextIsPosted()
        {
            this.StartForm();
            // Text with no request line is posted whole as the body.
            Received sent = this.Send(this.address + "/body", "just some text");

            Assert.Equal("POST /body", sent.Line);
            Assert.Equal("just some text", Encoding.UTF8.GetString(sent.Body));
        }

        [Theory]
        [InlineData("gzip")]
        [InlineData("deflate")]
        public void ContentEncodingCompressesTheRequestBody(string encoding)
        {
            this.StartForm();
            // A Content-Encoding header in the pane makes the form compress the body; the test
            // inflates it with the matching stream.
            Received sent = this.Send(this.address + "/zip", "POST /zip HTTP/1.1\r\nContent-Encoding: " + encoding + "\r\n\r\nsqueeze me");

            Stream body = new MemoryStream(sent.Body);
            body = encoding == "gzip"
                ? (Stream)new GZipStream(body, CompressionMode.Decompress)
                : new DeflateStream(body, CompressionMode.Decompress);
            Assert.Equal(encoding, sent.Headers["Content-Encoding"]);
            Assert.Equal("squeeze me", new StreamReader(body).ReadToEnd());
        }

        [Fact]
        public void PickedHistoryEntryIsSentTo()
        {
            this.StartForm(this.address + "/first", this.address + "/picked");
            // Choosing an entry alone sends a GET, and that entry moves to the top of History.txt.
            Received sent = this.WaitFor(() => this.Find<ComboBox>("AddressBar").SelectedIndex = 1);

            Assert.Equal("GET /picked", sent.Line);
            Assert.Equal(this.address + "/picked", File.ReadAllLines("History.txt")[0]);
        }

        [Fact]
        public void AttachedFileIsTheBodyUntilUnchecked()
        {
            this.StartForm();
            string file = Path.Combine(this.folder, "attached.bin");
            File.WriteAllBytes(file, new byte[] { 1, 2, 0, 255 });
            var useAttachment = this.Find<CheckBox>("UseAttachment");
            // Tag holds the file path. The bytes include 0 and 255 to show the file goes out as
            // raw binary, not as text.
            useAttachment.Tag = file;
            useAttachment.Checked = true;

            Received sent = this.Send(this.address + "/file", "POST /file HTTP/1.1\r\n\r\ntext body");
            Assert.Equal(new byte[] { 1, 2, 0, 255 }, sent.Body);

            // Unchecking hides the box, and the next Go falls back to the pane text still left
            // from the first send.
            useAttachment.Checked = false;
            sent = this.WaitFor(() => this.Find<ImageButton>("Go").PerformClick());
            Assert.False(useAttachment.Visible);
            Assert.Equal("text body", Encoding.UTF8.GetString(sent.Body));
        }

        [Fact]
        public void CredentialsAnswerTheChallengeOutsideManualMode()
        {
            this.StartForm();
            // The timer fills the credential dialog and clicks its accept button while the menu
            // click waits on the dialog.
            this.answerDialog = dialog =>
            {
                dialog.Controls.Find("UserNameBox", true)[0].Text = "alice";
                dialog.Controls.Find("PasswordBox", true)[0].Text = "secret";
                ((Button)dialog.AcceptButton).PerformClick();
            };
            this.Menu("AuthenticationMenu").PerformClick();

            // The listener first answers 401 with a Basic challenge, and the form retries. Send
            // returns the last record, which is the retry carrying "alice:secret" in Base64.
            Received sent = this.Send(this.address + "/auth", "GET /auth HTTP/1.1\r\n");
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("alice:secret")), sent.Headers["Authorization"]);
            Assert.StartsWith("HTTP/1.1 200 OK", this.Find<TextBox>("Response").Text);

            // In manual mode the stored credentials are not used, so the 401 is what the response
            // box shows.
            this.Menu("UseAutoCorrectMenu").PerformClick();
            sent = this.Send(this.address + "/auth", "GET /auth HTTP/1.1\r\nHost: " + this.address.Substring("http://".Length) + "\r\n");
            Assert.Null(sent.Headers["Authorization"]);
            Assert.StartsWith("HTTP/1.1 401 UNAUTHORIZED", this.Find<TextBox>("Response").Text);
        }

        [Fact]
        public void WordWrapAndProxyMenusApply()
        {
            this.StartForm();
            Assert.True(this.Find<TextBox>("Request").WordWrap && this.Find<TextBox>("Response").WordWrap);
            this.Menu("WordWrapMenu").PerformClick();
            this.Menu("UseProxyMenu").PerformClick();

            Assert.False(this.Find<TextBox>("Request").WordWrap);
            Assert.False(this.Find<TextBox>("Response").WordWrap);
            // DefaultWebProxy is a process-wide static, so the second click leaves it null for
            // later tests.
            Assert.NotNull(WebRequest.DefaultWebProxy);

            this.Menu("UseProxyMenu").PerformClick();
            Assert.Null(WebRequest.DefaultWebProxy);
        }

        [Fact]
        public void FailedRequestShowsItsCauseAndTheWindowStaysUsable()
        {
            this.StartForm();
            // In manual mode "hello" has no method. The error box is captured by the timer, and
            // the same text is then posted normally once auto-correct is back on.
            this.Menu("UseAutoCorrectMenu").PerformClick();
            this.Find<TextBox>("Request").Text = "hello";
            this.Find<ImageButton>("Go").PerformClick();
            this.WaitForProgress();

            Assert.Equal("The request line must begin with the desired http method.", this.errorShown);
            this.Menu("UseAutoCorrectMenu").PerformClick();
            Assert.Equal("POST /after", this.Send(this.address + "/after", "hello").Line);
        }

        [Fact]
        public void CtrlASelectsTheRequestAndExitCloses()
        {
            this.StartForm();
            var request = this.Find<TextBox>("Request");
            request.Text = "GET / HTTP/1.1";
            // Ctrl+A is raised as a key press; afterwards the whole request text is selected.
            Raise(request, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
            Assert.Equal(request.Text.Length, request.SelectionLength);

            this.Menu("FileExit").PerformClick();
            Application.DoEvents();
            Assert.False(this.form.Visible);
        }

        // Raises an event as a mouse or key press would, where Mono has no PerformClick for it.
        private static void Raise(object target, string method, EventArgs args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { args });
        }

        private void StartForm(params string[] history)
        {
            // With no entries, no History.txt is written, so the form starts with an empty
            // history.
            if (history.Length > 0)
            {
                File.WriteAllLines("History.txt", history);
            }

            this.form = new MainForm();
            this.form.Show();
            // Each test calls StartForm once, so only one handler is attached per form.
            this.dialogWatch.Tick += (sender, e) => this.AnswerDialog();
            this.dialogWatch.Start();
        }

        private T Find<T>(string name) where T : Control
        {
            // The search covers nested controls; taking [0] throws if no control has that name.
            return (T)this.form.Controls.Find(name, true)[0];
        }

        private ToolStripItem Menu(string name)
        {
            // Only the items under each top-level menu are searched, not the top-level menus or
            // deeper submenus.
            return this.form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()).First(item => item.Name == name);
        }

        private Received Send(string target, string requestText)
        {
            this.Find<TextBox>("Request").Text = requestText;
            this.Find<ComboBox>("AddressBar").Text = target;
            return this.WaitFor(() => this.Find<ImageButton>("Go").PerformClick());
        }

        private Received WaitFor(Action press)
        {
            // The count taken before the press shows whether a new request arrived; the newest
            // record is taken to be the one this press caused.
            int before = this.received.Count;
            press();
            this.WaitForProgress();
            Assert.True(this.received.Count > before, "nothing reached the server: " + this.errorShown);
            return this.received.Last();
        }

        private void WaitForProgress()
        {
            var progress = this.Find<ProgressBar>("ProgressIndicator");
            var watch = Stopwatch.StartNew();
            // The progress bar is visible while a request runs. Pumping messages lets the send
            // finish and the dialog timer fire, for at most 20 seconds.
            while (progress.Visible && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.False(progress.Visible, "the request did not end");
        }

        // Answers a modal dialog as the test asked; an error box is noted and closed.
        private void AnswerDialog()
        {
            // Only a modal form counts, so the main window is never answered.
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Modal);
            if (dialog == null)
            {
                return;
            }

            if (this.answerDialog != null)
            {
                // Cleared before the call, because the timer keeps ticking inside the modal loop
                // that the callback's click ends, and a later dialog must not get the same answer.
                Action<Form> answer = this.answerDialog;
                this.answerDialog = null;
                answer(dialog);
            }
            else
            {
                // Mono's message box keeps its text in this field.
                this.errorShown = (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                // Closing the box lets the code waiting on it go on, so the window stays usable.
                dialog.Close();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            var body = new MemoryStream();
            // The body is copied in full before anything is recorded or answered.
            request.InputStream.CopyTo(body);
            lock (this.received)
            {
                this.received.Add(new Received
                {
                    Line = request.HttpMethod + " " + request.Url.AbsolutePath,
                    Version = request.ProtocolVersion,
                    Headers = request.Headers,
                    Body = body.ToArray(),
                });
            }

            // Only /auth checks credentials. The unauthenticated attempt is still recorded above,
            // before the 401 goes out.
            if (request.Url.AbsolutePath == "/auth" && request.Headers["Authorization"] == null)
            {
                context.Response.StatusCode = 401;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"RestPad\"");
                context.Response.Close();
                return;
            }

            var answer = new MemoryStream();
            // Disposing the GZipStream writes its trailer; MemoryStream.ToArray still works after
            // the stream is closed.
            using (var zip = new GZipStream(answer, CompressionMode.Compress))
            {
                byte[] text = Encoding.UTF8.GetBytes("answer to " + request.HttpMethod + " " + request.Url.AbsolutePath);
                zip.Write(text, 0, text.Length);
            }

            // This header is what makes the form decode the reply, as the send test checks.
            context.Response.AddHeader("Content-Encoding", "gzip");
            context.Response.Close(answer.ToArray(), false);
        }

        /// <summary>
        /// A snapshot of one request as the listener saw it, with Line as method plus path, for
        /// example "POST /body".
        /// </summary>
        private class Received
        {
            public string Line;
            public Version Version;
            /// <summary>
            /// The listener's own header collection, kept by reference.
            /// </summary>
            public System.Collections.Specialized.NameValueCollection Headers;
            public byte[] Body;
        }
    }
}
