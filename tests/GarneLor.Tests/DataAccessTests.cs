using WellaNo.DataAccess;
using WellaNo.Models;

namespace GarneLor.Tests;

public class DataAccessTests
{
    private readonly ISqlDataAccess _db = Api.Service<ISqlDataAccess>();
    /// <summary>
    /// Path.Combine returns an absolute second path unchanged, so the log is read at that fixed
    /// path whatever the working directory.
    /// </summary>
    private static readonly string Log = Path.Combine(Directory.GetCurrentDirectory(), @"C:\AAAMTAPI\Log\log.txt");

    [Fact]
    public async Task LoadDataOnAFailingProcedureReturnsNullAndLogsTheFailure()
    {
        // The unique marker lets the test find its own log line among earlier runs' entries.
        var marker = Api.Unique("p");

        var rows = await _db.LoadData<EmployeeModel, dynamic>("NoSuchProcedure", new { marker });

        Assert.Null(rows);
        Assert.Contains("Func: LoadData SQLDataAccess { marker = " + marker + " }", File.ReadAllText(Log));
    }

    [Fact]
    public async Task LoadDataOnAFailingProcedureReturnsNullWhileTheLogIsHeld()
    {
        // FileShare.None locks the log so it can't be written; LoadData must still return null and
        // not throw.
        using (new FileStream(Log, FileMode.Append, FileAccess.Write, FileShare.None))
        {
            Assert.Null(await _db.LoadData<EmployeeModel, dynamic>("NoSuchProcedure", new { }));
        }
    }

    [Fact]
    public async Task SaveDataOnAFailingProcedureThrows()
    {
        // Unlike the load methods, SaveData lets the failure reach the caller.
        await Assert.ThrowsAnyAsync<Exception>(() => _db.SaveData("NoSuchProcedure", new { }));
    }

    [Fact]
    public async Task LoadDataSqlWithoutACommandReturnsTheRows()
    {
        var (id, user) = await Api.Person(2);

        var rows = await _db.LoadDataSql<EmployeeModel, dynamic>("GetEmployee", new { id });

        Assert.Equal(user, Assert.Single(rows).UserID);
    }

    [Fact]
    public async Task LoadDataSqlOnAFailingProcedureReturnsNullAndLogsTheFailure()
    {
        var marker = Api.Unique("q");

        Assert.Null(await _db.LoadDataSql<EmployeeModel, dynamic>("NoSuchProcedure", new { marker }));

        Assert.Contains("Func: LoadDataSql SQLDataAccess { marker = " + marker + " }", File.ReadAllText(Log));
    }
}
