// Stand-in for the ControlzEx package, which no registry here serves: a plain stand-in that only
// keeps the name of the theme asked for; it applies no styles.
using System.Windows;

namespace ControlzEx.Theming
{
    public class ThemeManager
    {
        public static ThemeManager Current { get; } = new ThemeManager();

        public string? CurrentThemeName { get; private set; }

        public void ChangeTheme(Application application, string themeName)
        {
            CurrentThemeName = themeName;
        }
    }
}
