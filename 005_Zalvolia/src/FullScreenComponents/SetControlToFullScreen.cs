using System.Windows.Forms;

namespace Zalvolia.FullScreenComponents
{
    /// <summary>
    /// Przy wczytaniu okna: okno pełnoekranowe zajmuje cały ekran terminala.
    /// </summary>
    class SetControlToFullScreen
    {
        public void Execute(Form form)
        {
            if (form.WindowState == FormWindowState.Maximized)
                form.Bounds = Screen.PrimaryScreen.Bounds;
        }
    }
}
