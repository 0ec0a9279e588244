/*
 * Passes the given form to the Execute method of a new PreInitForm on each call, keeping no state
 * of its own.
 */
using System.Windows.Forms;

using ViewSettings;

namespace Zalvolia.FullScreenComponents
{
    class FormInitialization
    {
        public void Execute(System.Windows.Forms.Form form)
        {
            new PreInitForm().Execute(form);
        }
    }
}
