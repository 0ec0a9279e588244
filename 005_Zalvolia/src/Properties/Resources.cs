/*
 * Typed access to three bitmaps among the assembly's embedded resources. A single ResourceManager
 * is created on first use, and each property fetches its image by name for the current UI culture.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Zalvolia.Properties
{
    /// <summary>
    /// Obrazy programu (Properties/Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on the first access and reused afterwards; the base name ties it to
                // Zalvolia.Properties.Resources in this assembly.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Zalvolia.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap klawiatura_223_223_223
        {
            // Each access goes through GetObject, and the cast requires the named entry to be a
            // Bitmap.
            get { return (Bitmap)ResourceManager.GetObject("klawiatura_223_223_223", CultureInfo.CurrentUICulture); }
        }

        internal static Bitmap klawiaturablue
        {
            get { return (Bitmap)ResourceManager.GetObject("klawiaturablue", CultureInfo.CurrentUICulture); }
        }

        internal static Bitmap klawiaturayellow
        {
            get { return (Bitmap)ResourceManager.GetObject("klawiaturayellow", CultureInfo.CurrentUICulture); }
        }
    }
}
