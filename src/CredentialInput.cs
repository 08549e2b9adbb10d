/*
 * Modal dialog that asks for a user name and a password: InitializeComponent lays out the boxes
 * and an OK button that closes it with DialogResult.OK, and two properties return the typed text.
 */
namespace RestPad
{
    using System.Windows.Forms;

    public partial class CredentialInput : Form
    {
        private Label UserNameLabel;
        private TextBox UserNameBox;
        private Label PasswordLabel;
        private TextBox PasswordBox;
        private Button OK;

        public CredentialInput()
        {
            this.InitializeComponent();
        }

        public string UserName
        {
            get { return this.UserNameBox.Text; }
        }

        public string Password
        {
            get { return this.PasswordBox.Text; }
        }
    }
}
