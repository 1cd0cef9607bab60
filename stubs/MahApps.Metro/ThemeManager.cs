// Stands in for MahApps.Metro: ThemeManager, Accent and AppTheme
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace MahApps.Metro
{
    /// <summary>
    /// An accent colour: its resources give AccentColor and AccentColorBrush
    /// </summary>
    public class Accent
    {
        public Accent(string name, Color color)
        {
            this.Name = name;
            // Only these two keys are set; MahApps' accent dictionaries, loaded from XAML, hold
            // more keys, such as HighlightColor, and lookups of those keys find nothing here.
            this.Resources = new ResourceDictionary { { "AccentColor", color }, { "AccentColorBrush", new SolidColorBrush(color) } };
        }

        public string Name { get; }
        public ResourceDictionary Resources { get; }
    }

    /// <summary>
    /// A light or dark theme: its resources give the window's background and text colours
    /// </summary>
    public class AppTheme
    {
        public AppTheme(string name, Color background, Color foreground)
        {
            this.Name = name;
            this.Resources = new ResourceDictionary { { "WhiteColorBrush", new SolidColorBrush(background) }, { "BlackColorBrush", new SolidColorBrush(foreground) } };
        }

        public string Name { get; }
        public ResourceDictionary Resources { get; }
    }

    /// <summary>
    /// The accents and themes by name, and the one an application shows
    /// </summary>
    public static class ThemeManager
    {
        private static readonly List<Accent> Accents = new List<Accent>
        {
            new Accent("Red", Color.FromRgb(0xE5, 0x14, 0x00)), new Accent("Green", Color.FromRgb(0x60, 0xA9, 0x17)),
            new Accent("Blue", Color.FromRgb(0x11, 0x9E, 0xDA)), new Accent("Purple", Color.FromRgb(0x65, 0x59, 0xCD)),
            new Accent("Orange", Color.FromRgb(0xFA, 0x68, 0x00)), new Accent("Lime", Color.FromRgb(0xA4, 0xC4, 0x00)),
            new Accent("Emerald", Color.FromRgb(0x00, 0x8A, 0x00)), new Accent("Teal", Color.FromRgb(0x00, 0xAB, 0xA9)),
            new Accent("Cyan", Color.FromRgb(0x1B, 0xA1, 0xE2)), new Accent("Cobalt", Color.FromRgb(0x00, 0x50, 0xEF)),
            new Accent("Indigo", Color.FromRgb(0x6A, 0x00, 0xFF)), new Accent("Violet", Color.FromRgb(0xAA, 0x00, 0xFF)),
            new Accent("Pink", Color.FromRgb(0xF4, 0x72, 0xD0)), new Accent("Magenta", Color.FromRgb(0xD8, 0x00, 0x73)),
            new Accent("Crimson", Color.FromRgb(0xA2, 0x00, 0x25)), new Accent("Amber", Color.FromRgb(0xF0, 0xA3, 0x0A)),
            new Accent("Yellow", Color.FromRgb(0xFE, 0xDE, 0x06)), new Accent("Brown", Color.FromRgb(0x82, 0x5A, 0x2C)),
            new Accent("Olive", Color.FromRgb(0x6D, 0x87, 0x64)), new Accent("Steel", Color.FromRgb(0x64, 0x76, 0x87)),
            new Accent("Mauve", Color.FromRgb(0x76, 0x60, 0x8A)), new Accent("Taupe", Color.FromRgb(0x87, 0x79, 0x4E)),
            new Accent("Sienna", Color.FromRgb(0xA0, 0x52, 0x2D))
        };

        private static readonly List<AppTheme> AppThemes = new List<AppTheme>
        {
            new AppTheme("BaseLight", Colors.White, Colors.Black),
            new AppTheme("BaseDark", Color.FromRgb(0x25, 0x25, 0x25), Colors.White)
        };

        public static Accent GetAccent(string accentName)
        {
            return Accents.FirstOrDefault(a => a.Name == accentName);
        }

        public static AppTheme GetAppTheme(string appThemeName)
        {
            return AppThemes.FirstOrDefault(t => t.Name == appThemeName);
        }

        /// <summary>
        /// Puts the accent's and the theme's resources in place of those of any other accent and theme
        /// </summary>
        public static void ChangeAppStyle(Application app, Accent newAccent, AppTheme newTheme)
        {
            var merged = app.Resources.MergedDictionaries;
            foreach (ResourceDictionary old in merged.Where(d => Accents.Any(a => a.Resources == d) || AppThemes.Any(t => t.Resources == d)).ToList())
            {
                merged.Remove(old);
            }
            // A null accent or theme is skipped here, while the old ones' resources are still
            // removed; MahApps throws ArgumentNullException for a null accent or theme instead.
            if (newAccent != null)
            {
                merged.Add(newAccent.Resources);
            }
            if (newTheme != null)
            {
                merged.Add(newTheme.Resources);
            }
        }
    }
}
