using System.IO;
using System.Text.Json;

namespace ElreBex.Properties
{
    /// <summary>
    /// The user's settings, kept as JSON in the local application data folder and read on first
    /// use. Without the file every value is zero.
    /// </summary>
    public class Settings
    {
        private static readonly string FilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ElreBex", "Settings.json");

        public static Settings Instance { get; } = Load();

        public double WindowWidth { get; set; }
        public double WindowHeight { get; set; }
        public double WindowLeft { get; set; }
        public double WindowTop { get; set; }
        public double WindowOpacity { get; set; }
        public int TimeSyncInterval { get; set; }

        internal static Settings Load()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<Settings>(File.ReadAllText(FilePath)) ?? new Settings() : new Settings();
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
        }
    }
}
