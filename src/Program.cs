/*
 * Starts the app after checking a value under a machine-wide registry key. A stored key of "1000"
 * (also written when the registry key is missing) runs Form2 first, then TexanBuddy only if the
 * key differs afterwards. Any other key is turned from hex pairs into text and compared with the
 * stored email: a match runs TexanBuddy, a mismatch resets the key to "1000" and takes the Form2
 * path.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
namespace TexanBuddy
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string key = "";
            RegistryKey Lic=Registry.LocalMachine.OpenSubKey(@"Software\Evvalin\TexanBuddy");
            if (Lic == null)
            {
                Lic = Registry.LocalMachine.CreateSubKey(@"Software\Evvalin\TexanBuddy");

                Lic.SetValue("key", "1000");
            }
            if (Lic.GetValue("key")!=null)
            {
                key=(string)Lic.GetValue("key");
                if (key == "1000")
                {
                    Application.Run(new Form2());
                    // Application.Run blocks until Form2 closes, so rereading picks up any value
                    // written in the meantime.
                    key = (string)Lic.GetValue("key");
                    if (key != "1000")
                    {
                        Application.Run(new TexanBuddy());
                    }
                }
                else
                {
                    key = (string)Lic.GetValue("key");
                    string email = (string)Lic.GetValue("email");
                    string decry = "";
                    // Each two characters are read as one hex byte and become one character, e.g.
                    // "4142" gives "AB"; an odd-length key makes Substring throw on the last
                    // character.
                    for (int i = 0; i < key.Length; i += 2)
                    {
                        decry += (char)int.Parse(key.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                    }
                    // A missing email value reads as null and never matches.
                    if (decry == email)
                    {
                        Application.Run(new TexanBuddy());
                    }
                    else
                    {
                        Lic.Close();
                        // OpenSubKey gave a read-only handle, so CreateSubKey reopens the existing
                        // key writable before SetValue.
                        Lic = Registry.LocalMachine.CreateSubKey(@"Software\Evvalin\TexanBuddy");

                        Lic.SetValue("key", "1000");
                        Application.Run(new Form2());
                        key = (string)Lic.GetValue("key");
                        if (key != "1000")
                        {
                            Application.Run(new TexanBuddy());
                        }
                    }
                }
                 
            }
        }
    }
}
