/*
 * Plain data holder of three public string fields, each null until assigned.
 */
using System.Windows.Forms;

namespace Zalvolia
{
    public class strusers
    {
        public string pin;
        public string nazwa;
        public string identyfikator;
    }
}
