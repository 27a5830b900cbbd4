/*
 * Tests the Launcher's rules for CanRun and its change notifications, a JSON round trip of a
 * launcher through TextCodec and a file, and how set rows are loaded from a SQLite database.
 * LauncherTests works on Launcher instances alone. TestSetTests first builds a sets.sqlite under a
 * new folder assigned to APP.WiseHome, then has the launcher read or refresh from it. So each test
 * sees only the rows it wrote.
 */
using System.Text.Json;
using Microsoft.Data.Sqlite;
using Xunit;

namespace ElreBex.Tests;

public class LauncherTests
{
    [Fact]
    public void CanRunNeedsAReservationAndNoRun()
    {
        var launcher = new Launcher();
        // A new Launcher has neither reservation, so CanRun starts false. Either 종료예약 or 시작예약
        // alone makes it true, and Launcher_IsRun turns it false again even with 시작예약 still set.
        Assert.False(launcher.CanRun);
        launcher.종료예약 = true;
        Assert.True(launcher.CanRun);
        launcher.종료예약 = false;
        launcher.시작예약 = true;
        Assert.True(launcher.CanRun);
        launcher.Launcher_IsRun = true;
        Assert.False(launcher.CanRun);
    }

    [Fact]
    public void ChangesRaiseTheirDependents()
    {
        var launcher = new Launcher();
        var names = new List<string?>();
        launcher.PropertyChanged += (s, e) => names.Add(e.PropertyName);
        // Assigning a value equal to the current one must raise nothing, so the list has to stay
        // empty. As the first test shows, 시작예약 already starts false.
        launcher.시작예약 = false;
        launcher.시작시간 = launcher.시작시간;
        Assert.Empty(names);

        launcher.시작예약 = true;
        // The order is checked too: 시작예약 notifies before its dependent CanRun, while
        // Launcher_IsRun notifies CanRun first.
        Assert.Equal(new[] { "시작예약", "CanRun" }, names);
        names.Clear();
        launcher.Launcher_IsRun = true;
        Assert.Equal(new[] { "CanRun", "Launcher_IsRun" }, names);
    }

    [Fact]
    public async Task SettingsFileKeepsReservationsTimesAndFlags()
    {
        var launcher = new Launcher { 시작예약 = true, 시작시간 = new DateTime(2026, 1, 2, 9, 30, 0), 종료시간 = new DateTime(2026, 1, 2, 18, 0, 0) };
        launcher.TargetSetCollection.Add(new TargetSet { 세트번호 = 7, 세트명 = "A", 세트설명 = "d", 자동실행 = true, 검증모드 = true });
        string path = Path.GetTempFileName();

        // The launcher is serialized, compressed and written through TextCodec, then read back as
        // text and decompressed. 종료예약 was never set, so it must come back false.
        await TextCodec.WriteTextFileAsync(path, TextCodec.Compress(JsonSerializer.Serialize(launcher)));
        var read = JsonSerializer.Deserialize<Launcher>(TextCodec.Decompress(File.ReadAllText(path)))!;

        Assert.True(read.시작예약);
        Assert.False(read.종료예약);
        Assert.Equal(launcher.시작시간, read.시작시간);
        Assert.Equal(launcher.종료시간, read.종료시간);
        var set = Assert.Single(read.TargetSetCollection);
        // Only the number, name and two flags of the set are compared; 세트설명 is not checked.
        Assert.Equal((7, "A", true, true), (set.세트번호, set.세트명, set.자동실행, set.검증모드));
    }

    [Fact]
    public void DecompressPassesPlainTextAndRejectsBrokenGzip()
    {
        string json = "{\"a\":1}";
        // Plain JSON must come back unchanged, while the base64 string after it must make
        // Decompress throw, with any exception type accepted.
        Assert.Equal(json, TextCodec.Decompress(json));
        Assert.ThrowsAny<Exception>(() => TextCodec.Decompress("H4sIAAAAAAAA//////////8="));
    }
}

public class TestSetTests
{
    private static void MakeSets(params (int, string?)[] rows)
    {
        // Each call points APP.WiseHome at a new folder named by a GUID. A second call in one test
        // therefore gives the launcher a fresh database instead of adding rows.
        APP.WiseHome = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        using var connection = new SqliteConnection("Data Source=" + APP.WiseHome + @"\sets.sqlite");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "CREATE TABLE Sets (id INTEGER, name TEXT, description TEXT)";
        command.ExecuteNonQuery();
        command.CommandText = "INSERT INTO Sets VALUES ($id, $name, 'd')";
        command.Parameters.Add("$id", SqliteType.Integer);
        command.Parameters.Add("$name", SqliteType.Text);
        // One insert command is reused, with only the two parameter values changing per row. A
        // null name is stored as SQL NULL through DBNull.Value.
        foreach (var (id, name) in rows)
        {
            command.Parameters["$id"].Value = id;
            command.Parameters["$name"].Value = (object?)name ?? DBNull.Value;
            command.ExecuteNonQuery();
        }
    }

    [Fact]
    public void ReadListsNewestFirstAndReplacesTheList()
    {
        var launcher = new Launcher();
        launcher.TargetSetCollection.Add(new TargetSet { 세트번호 = 99 });
        MakeSets((1, "one"), (2, "two"));

        launcher.ReadSetData();

        // The set 99 added before reading is gone and the rows come in descending id order, so
        // ReadSetData replaces the collection rather than appending to it.
        Assert.Equal(new[] { 2, 1 }, launcher.TargetSetCollection.Select(s => s.세트번호));
        Assert.Equal("two", launcher.TargetSetCollection[0].세트명);
    }

    [Fact]
    public void RefreshKeepsFlagsBySetNumber()
    {
        var launcher = new Launcher();
        MakeSets((1, "one"), (2, "two"));
        launcher.ReadSetData();
        // Index 1 holds set 1, because the list is ordered 2, 1.
        launcher.TargetSetCollection[1].자동실행 = true;
        launcher.TargetSetCollection[1].검증모드 = true;
        MakeSets((1, "one"), (3, "three"));

        launcher.RefreshSetData();

        // After the refresh, set 3 is new with both flags false and set 2 is dropped. Set 1 keeps
        // the flags given to it, so the flags follow the set number, not the list position.
        Assert.Equal(new[] { (3, false, false), (1, true, true) },
            launcher.TargetSetCollection.Select(s => (s.세트번호, s.자동실행, s.검증모드)));
    }

    [Fact]
    public void NullNameFailsTheLoad()
    {
        MakeSets((1, null));
        // A row whose name is NULL must make ReadSetData throw rather than load the set.
        Assert.ThrowsAny<Exception>(() => new Launcher().ReadSetData());
    }
}
