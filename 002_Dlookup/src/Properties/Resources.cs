/*
 * Gives the window images as typed properties, each of which looks up its named entry through one
 * shared resource manager and casts the result to Bitmap.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Dlookup.Properties
{
    /// <summary>
    /// Obrazy okien (Properties/Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        private static Bitmap Obraz(string nazwa)
        {
            // The manager is created on the first lookup and reused by every later property read.
            if (resourceMan == null)
                resourceMan = new ResourceManager("Dlookup.Properties.Resources", typeof(Resources).Assembly);
            // The current UI culture is passed, so a culture-specific entry is preferred where one
            // exists.
            return (Bitmap)resourceMan.GetObject(nazwa, CultureInfo.CurrentUICulture);
        }

        internal static Bitmap lorrerio_01_transparent
        {
            get { return Obraz("lorrerio_01_transparent"); }
        }

        internal static Bitmap update2_00
        {
            get { return Obraz("update2_00"); }
        }

        internal static Bitmap ICS_client1
        {
            get { return Obraz("ICS_client1"); }
        }

        internal static Bitmap pda
        {
            get { return Obraz("pda"); }
        }
    }
}
