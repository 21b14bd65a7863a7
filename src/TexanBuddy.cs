/*
 * Main application window, which only sets its caption.
 */
using System.Windows.Forms;
namespace TexanBuddy
{
    public class TexanBuddy : Form
    {
        public TexanBuddy()
        {
            Text = "TexanBuddy";
        }
    }
}
