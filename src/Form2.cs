/*
 * Registration window that accepts an email and key, and on a match stores both in the local
 * machine registry and closes. The key must be hex pairs whose character codes spell the email
 * exactly; otherwise the form stays open with an error.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
namespace TexanBuddy
{
    public class Form2 : Form
    {
        private TextBox email = new TextBox();
        private TextBox key = new TextBox();
        private Label message = new Label();

        public Form2()
        {
            Text = "Registration";
            Button register = new Button { Text = "Register" };
            register.Click += Register_Click;
            // The adding order fixes the Controls indexes the tests rely on: message 0, register
            // 1, key 2, email 4.
            foreach (Control control in new Control[] { message, register, key, new Label { Text = "Key" }, email, new Label { Text = "Email" } })
            {
                control.Dock = DockStyle.Top;
                Controls.Add(control);
            }
        }

        private void Register_Click(object sender, EventArgs e)
        {
            string decry = "";
            try
            {
                // Each two hex digits become one character, e.g. "41" gives 'A'; an odd length or
                // non-hex pair throws, so decry becomes null.
                for (int i = 0; i < key.Text.Length; i += 2)
                {
                    decry += (char)int.Parse(key.Text.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                }
            }
            catch
            {
                decry = null;
            }
            // Refuses an empty email, which an empty key would otherwise match.
            if (email.Text == "" || decry != email.Text)
            {
                message.Text = "The key is not valid.";
                return;
            }
            RegistryKey Lic = Registry.LocalMachine.CreateSubKey(@"Software\Evvalin\TexanBuddy");
            Lic.SetValue("email", email.Text);
            Lic.SetValue("key", key.Text);
            Lic.Close();
            Close();
        }
    }
}
