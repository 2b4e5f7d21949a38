using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Dapper;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;
using WellaNo.Models;

namespace GarneLor.Tests;

/// <summary>
/// The program as it runs, on the database db/setup.sh loads; every test writes rows of its own.
/// </summary>
public static class Api
{
    public static readonly WebApplicationFactory<Program> Factory = new();

    /// <summary>
    /// Creating one client makes the host start when the class is first used.
    /// </summary>
    static Api() => Factory.CreateClient();

    public static T Service<T>() where T : notnull => Factory.Services.GetRequiredService<T>();

    /// <summary>
    /// Unique("u") gives 11 characters: "u" and then the first 10 hex digits of a new GUID.
    /// </summary>
    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..10];

    public static async Task<int> Exec(string sql, object? args = null)
    {
        var config = Service<IConfiguration>();
        await using var conn = new MySqlConnection(config.GetConnectionString("ixmeTroConnectionString"));
        // Each call opens its own connection, so LAST_INSERT_ID() gives this statement's new id,
        // or 0 if it inserted nothing.
        return await conn.ExecuteScalarAsync<int>(sql + "; SELECT LAST_INSERT_ID();", args);
    }

    /// <summary>A person with a unique UserID and the password "pw".</summary>
    public static async Task<(int Id, string UserID)> Person(int level, int active = 1, int? role = null, string? first = null)
    {
        var user = Unique("u");
        // The email and clinic are built from the unique user, so they are unique too.
        var id = await Exec(@"INSERT INTO persons (FstName, LstName, UserID, Pwd, Email, UserLvl, IsActive, RoleID, Designation,
            ClinicName, WrkAdrs1, WrkCity, WrkPh) VALUES (@first, 'Smith', @user, 'pw', @email, @level, @active, @role, 'Typist',
            @clinic, '1 Main St', 'Springfield', '555-0100')",
            new { first = first ?? user, user, email = user + "@mail.test", level, active, role, clinic = "Clinic " + user });
        return (id, user);
    }

    /// <summary>
    /// duration is text in hh:mm:ss form, so the default 00:10:00 is ten minutes.
    /// </summary>
    public static Task<int> Audio(int doctor, string name, string date, string duration = "00:10:00", int stat = 0) =>
        Exec(@"INSERT INTO audio_files (DctrID, AudioFileName, AudioFilePath, AudioFileDate, AudioDuration, AudioRcvdFrom, IsStat)
            VALUES (@doctor, @name, CONCAT('/audio/', @name), @date, @duration, 'phone', @stat)", new { doctor, name, date, duration, stat });

    public static Task<int> Text(int audio, string name, string date, int lines = 0) =>
        Exec(@"INSERT INTO text_files (AudioID, TextFileName, TextFilePath, TextRcvdDate, LineCount)
            VALUES (@audio, @name, CONCAT('/text/', @name), @date, @lines)", new { audio, name, date, lines });

    public static async Task<HttpResponseMessage> Login(string user, string pwd) =>
        await Factory.CreateClient().PostAsJsonAsync("/Login", new UserLoginModel { UserID = user, Pwd = pwd });

    /// <summary>A client signed in as a new person of the given level.</summary>
    public static async Task<HttpClient> Client(int level = 4)
    {
        var (_, user) = await Person(level);
        // Expects a JSON login response with a token property; a failed login throws here.
        var token = (await (await Login(user, "pw")).Content.ReadFromJsonAsync<JsonElement>()).GetProperty("token").GetString();
        var client = Factory.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client;
    }

    public static async Task<List<T>> Get<T>(this HttpClient client, string url) =>
        (await client.GetFromJsonAsync<List<T>>(url))!;
}
