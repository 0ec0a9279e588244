// Stand-in for the maker's ViewSettings library (not in the project): PreInitForm prepares a form,
// before its InitializeComponent, for full-screen display on the terminal, plainly: no border,
// maximized.
using System.Windows.Forms;

namespace ViewSettings
{
    public class PreInitForm
    {
        public void Execute(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.WindowState = FormWindowState.Maximized;
        }
    }
}
