/*
 * Checks that setting SystemMonitor.UserSetOpacity as a percentage sets BoardOpacity as a fraction
 * and raises exactly one notification for each, and none when the same value is set again. Also
 * checks that values saved through the Settings singleton come back from a separate Load.
 */
using ElreBex.Properties;
using Xunit;

namespace ElreBex.Tests;

public class MonitorAndSettingsTests
{
    [Fact]
    public void UserOpacitySetsBoardOpacityAndNotifiesOnce()
    {
        var monitor = new SystemMonitor();
        var names = new List<string?>();
        monitor.PropertyChanged += (s, e) => names.Add(e.PropertyName);

        monitor.UserSetOpacity = 35;
        // Compared to 10 decimal places, so 35 must give 0.35.
        Assert.Equal(0.35, monitor.BoardOpacity, 10);
        Assert.Equal(1, names.Count(n => n == "UserSetOpacity"));
        Assert.Equal(1, names.Count(n => n == "BoardOpacity"));

        names.Clear();
        monitor.UserSetOpacity = 35;
        Assert.Empty(names);
    }

    [Fact]
    public void SavedSettingsComeBackInAFreshLoad()
    {
        // Settings.Instance is shared static state, so these writes change what other code reading
        // it sees.
        Settings.Instance.WindowOpacity = 42;
        Settings.Instance.TimeSyncInterval = 7;
        Settings.Instance.WindowWidth = 640;
        Settings.Instance.Save();

        var loaded = Settings.Load();

        // The single tuple assertion fails if any of the three loaded values differs.
        Assert.Equal((42.0, 7, 640.0), (loaded.WindowOpacity, loaded.TimeSyncInterval, loaded.WindowWidth));
    }
}
