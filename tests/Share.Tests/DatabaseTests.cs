/*
 * Exercises the SQLite wrapper and its value type against a fresh database in its own file for
 * each fact. OpenNew connects to an empty file and creates table T, Insert adds a row through a
 * parameterised command, and Count reads a scalar. The facts then check reading rows and values,
 * transactions, failure paths and value conversions. Each fact builds its database under a new
 * temporary folder, so no fact sees another's rows.
 */
using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.Database.SQLite;

namespace Share.Tests;

public class DatabaseTests
{
    /// <summary>
    /// Stored in the kind column as its integer value (None 0, Ecg 1, Image 2), which the select by
    /// (long)Kind.Ecg and the AsEnum read both depend on.
    /// </summary>
    private enum Kind { None, Ecg, Image }

    private static SQLite_Database OpenNew(out string file)
    {
        file = Path.Combine(TestEnv.NewTempDir(), "test.db");
        File.WriteAllBytes(file, new byte[0]); // an empty file is an empty SQLite database
        var db = new SQLite_Database();
        Assert.True(db.Connect(file).IsSuccess);
        // id is INTEGER PRIMARY KEY, so SQLite numbers the first inserted row 1, which the reader
        // fact's GetInt("id") check relies on.
        Assert.True(db.CreateCommandText("CREATE TABLE T (id INTEGER PRIMARY KEY, name TEXT, kind INTEGER, done INTEGER, at TEXT)", out var c).IsSuccess);
        Assert.True(c!.ExecuteNonQuery().IsSuccess);
        return db;
    }

    private static void Insert(SQLite_Database db, string name, Kind kind)
    {
        var cmd = new SQLite_Command();
        Assert.True(cmd.CreateText(db, "INSERT INTO T (name, kind, done, at) VALUES (@name, @kind, @done, @at)").IsSuccess);
        // The enum goes through WDB_Value so that Original holds its stored form;
        // WDBValue_Conversions shows Set(Kind.Image) gives 2, so Ecg is stored as 1.
        var kindValue = new WDB_Value(null);
        kindValue.Set(kind);
        cmd.AddParameter("@name", name);
        cmd.AddParameter("@kind", kindValue.Original);
        // A null parameter is expected to store SQL NULL, which the reader fact checks through
        // row["done"].IsNull.
        cmd.AddParameter("@done", null);
        // Stored as text; the reader fact expects AsDateTime to parse it back to the same moment.
        cmd.AddParameter("@at", "2026-01-02 03:04:05");
        Assert.True(cmd.ExecuteNonQuery(out int affected).IsSuccess);
        // A single-row INSERT must report exactly one affected row.
        Assert.Equal(1, affected);
        cmd.Close();
    }

    private static int Count(SQLite_Database db)
    {
        db.CreateCommandText("SELECT COUNT(*) FROM T", out var c);
        Assert.True(c!.ExecuteScalar(out var v).IsSuccess);
        // -1 is only the fallback for a scalar that does not convert to int; a real count is never
        // negative.
        return v!.AsInt(-1);
    }

    [Fact]
    public void SQLite_CommandWithParameters_ReaderAndValues()
    {
        var db = OpenNew(out _);
        Insert(db, "Kim's ECG", Kind.Ecg);
        Insert(db, "second", Kind.Image);

        Assert.True(db.CreateCommandText("SELECT id, name, kind, done, at FROM T WHERE kind = @kind", out var sel).IsSuccess);
        // Bound as long to match the integer the insert stored, so only the Ecg row matches.
        sel!.AddParameter("@kind", (long)Kind.Ecg);
        Assert.True(sel.ExecuteReader(out var reader).IsSuccess);
        var table = reader!.ReadAll();

        Assert.Equal(1, table.RowCount);
        var row = table[0]!;
        // Column lookup is expected to ignore case, so NAME finds the name column.
        Assert.Equal("Kim's ECG", row.GetString("NAME"));
        Assert.Equal(1, row.GetInt("id"));
        Assert.Equal(Kind.Ecg, row["kind"]!.AsEnum(Kind.None));
        Assert.True(row["done"]!.IsNull);
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), row["at"]!.AsDateTime(DateTime.MinValue));
        // An unknown column yields null rather than throwing, and GetString then returns the given
        // default.
        Assert.Null(row["missing"]);
        Assert.Equal("fallback", row.GetString("missing", "fallback"));

        Assert.True(db.CreateCommandText("SELECT name FROM T ORDER BY id", out var all).IsSuccess);
        all!.ExecuteReader(out var r2);
        // Rows come one at a time in id order; after the second, ReadRow returns null and the
        // reader reports end of data.
        var first = r2!.ReadRow(true)!;
        Assert.Equal("Kim's ECG", first["name"]!.AsString());
        Assert.Equal("second", r2.ReadRow(false)![0]!.AsString());
        Assert.Null(r2.ReadRow(false));
        Assert.True(r2.IsEOF);
    }

    [Fact]
    public void SQLite_Transaction_CommitKeepsRollbackDrops()
    {
        var db = OpenNew(out var file);

        Assert.True(db.BeginTransaction().IsSuccess);
        // A second Begin while a transaction is open must fail, just as a second Commit must fail
        // once it has ended.
        Assert.True(db.BeginTransaction().IsFailed);
        Insert(db, "dropped", Kind.Ecg);
        Assert.True(db.RollbackTransaction().IsSuccess);
        Assert.Equal(0, Count(db));

        Assert.True(db.BeginTransaction().IsSuccess);
        Insert(db, "kept", Kind.Ecg);
        Assert.True(db.CommitTransaction().IsSuccess);
        Assert.True(db.CommitTransaction().IsFailed);
        db.Disconnect();

        // Reconnecting to the same file shows that the committed row reached disk and the
        // rolled-back one did not.
        Assert.True(db.Connect(file).IsSuccess);
        Assert.Equal(1, Count(db));
    }

    [Fact]
    public void SQLite_MissingFileOrBadSql_Fails()
    {
        var db = new SQLite_Database();
        // The file was never created, so Connect must fail rather than create a database;
        // afterwards no command can be made and the out value stays null.
        Assert.True(db.Connect(Path.Combine(TestEnv.NewTempDir(), "none.db")).IsFailed);
        Assert.False(db.IsOpened);
        Assert.True(db.CreateCommandText("SELECT 1", out var none).IsFailed);
        Assert.Null(none);

        var open = OpenNew(out _);
        open.CreateCommandText("SELECT nothing FROM nowhere", out var bad);
        // The bad SQL still yields a command object; the failure only surfaces when ExecuteReader
        // runs it.
        Assert.True(bad!.ExecuteReader(out var r).IsFailed);
        // A command with no text and no database fails through its result instead of throwing, as
        // does an empty parameter name.
        Assert.True(new SQLite_Command().ExecuteNonQuery().IsFailed);
        Assert.True(bad.AddParameter("", 1).IsFailed);
    }

    [Fact]
    public void WDBValue_Conversions()
    {
        var e = new WDB_Value(null);
        e.Set(Kind.Image);
        // Set on an enum stores its integer value, so Image becomes 2.
        Assert.Equal(2, e.Original);
        // Get<Kind> on a string is expected to match the enum name regardless of case.
        Assert.Equal(Kind.Image, new WDB_Value("image").Get<Kind>());
        Assert.True(new WDB_Value(1L).Get<bool>());
        // An integer read as DateTime is taken as Unix seconds and converted to local time.
        Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1_700_000_000).LocalDateTime, new WDB_Value(1_700_000_000L).Get<DateTime>());
        var g = Guid.NewGuid();
        var gv = new WDB_Value(null);
        gv.Set(g);
        Assert.Equal(g, gv.Get<Guid>());
        // DBNull converts to 0 rather than to the default, while an unparsable string returns the
        // default 5.
        Assert.Equal(0, new WDB_Value(DBNull.Value).AsInt(5));
        Assert.Equal(5, new WDB_Value("x").AsInt(5));
        // A nullable target converts through its underlying type, so 7L gives 7.
        Assert.Equal(7, new WDB_Value(7L).Get<int?>());
    }
}
