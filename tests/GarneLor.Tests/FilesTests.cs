using System.Net;
using System.Net.Http.Json;
using WellaNo.Models;

namespace GarneLor.Tests;

/// <summary>
/// One doctor's dictations in a year of their own: alpha (5 March, transcribed 6 March),
/// beta (20 March, not transcribed) and alpha2 (2 April, transcribed 3 April).
/// </summary>
public class FilesTests
{
    /// <summary>
    /// Not readonly: Scene may replace the year.
    /// </summary>
    private int Y = Random.Shared.Next(2100, 9000);
    private int Doctor, Sam, Olga, Alpha, Beta, Alpha2;

    private async Task<HttpClient> Scene(int? year = null)
    {
        // Only the admin dashboard passes a year; every other test keeps its random one.
        Y = year ?? Y;
        Doctor = (await Api.Person(1, first: "Doc")).Id;
        Sam = (await Api.Person(2, first: "Sam")).Id;
        Olga = (await Api.Person(2, first: "Olga")).Id;
        // March holds 10:00 + 5:30 = 15:30 of audio; April's alpha2 adds 2:00.
        Alpha = await Api.Audio(Doctor, "alpha.wav", $"{Y}-03-05 08:00", "00:10:00");
        Beta = await Api.Audio(Doctor, "beta.wav", $"{Y}-03-20 08:00", "00:05:30");
        Alpha2 = await Api.Audio(Doctor, "alpha2.wav", $"{Y}-04-02 08:00", "00:02:00");
        await Api.Text(Alpha, "alpha.txt", $"{Y}-03-06 12:00", 40);
        await Api.Text(Alpha2, "alpha2.txt", $"{Y}-04-03 12:00", 10);
        return await Api.Client();
    }

    private static async Task Allocate(HttpClient client, int audio, string on, int t1 = 0, int editing = 0)
    {
        var allocation = new InsertAppAllocationModel
        {
            PrsnID = 1, AudioID = audio.ToString(), Transcription1 = t1, Editing = editing, Instructions = "urgent", AllocatedOn = on
        };
        Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync("/AppAllocation", allocation)).StatusCode);
    }

    [Fact]
    public async Task AdminDashboardCountsTheMonthsDictations()
    {
        // the office's whole month: a year no other test writes in
        var client = await Scene(Random.Shared.Next(9001, 10000));

        // Counts March only: alpha and beta are two dictations, one transcribed and one pending,
        // one file, 15:30 of audio.
        var row = Assert.Single(await client.Get<AdminDashboardModel>($"/AdminDashboard?currentDate={Y}-03-20&month=3&year={Y}"));

        Assert.Equal(("2", "1", "1", "1", "00:15:30"),
            (row.Dictations, row.TranscriptionDone, row.TranscriptionPending, row.FileCount, row.TotalDuration));
    }

    [Fact]
    public async Task EmployeeDashboardSumsTheStagesOfTheDayAndMonth()
    {
        var client = await Scene();
        await Allocate(client, Alpha, $"{Y}-03-20 09:00", t1: Sam);
        await Allocate(client, Beta, $"{Y}-03-20 10:00", editing: Sam);
        // Alpha2 is allocated on 2 March, though dictated in April, so it counts toward March by
        // allocation date.
        await Allocate(client, Alpha2, $"{Y}-03-02 09:00", t1: Sam);

        var row = Assert.Single(await client.Get<EmployeeDashboardModel>($"/EmployeeDashboard?prsnID={Sam}&month=3&year={Y}&currentDate={Y}-03-20"));

        // On 20 March Sam has alpha's transcription (10:00) and beta's editing (5:30). Alpha2's
        // 2:00 lifts the month's transcription to 12:00 and the total to 17:30.
        Assert.Equal(("00:15:30", "00:10:00", "00:05:30", "00:00:00"),
            (row.TodaysTotalDuration, row.TodaysTranscriptionDuration, row.TodaysEditingDuration, row.TodaysFormattingDuration));
        Assert.Equal(("00:17:30", "00:12:00", "00:05:30"),
            (row.ThisMonthTotalDuration, row.ThisMonthTranscriptionDuration, row.ThisMonthEditingDuration));
        // Alpha and alpha2 both have transcripts and both went to Sam for transcription, so none
        // is pending.
        Assert.Equal((2, 0, 2), (row.TextFiles, row.PendingTranscriptions, row.TranscriptionDone));
    }

    [Fact]
    public async Task VoiceFilesAreNarrowedByDateRangeAndName()
    {
        var client = await Scene();

        // "alpha" also matches alpha2, and the March range is what drops it. The name drops beta.
        var rows = await client.Get<VoiceFilesModel>($"/VoiceFIles?dctrID={Doctor}&fromDate={Y}-03-01&toDate={Y}-03-31&searchFile=alpha");

        var row = Assert.Single(rows);
        Assert.Equal(("alpha.wav", "00:10:00", "Transcribed"), (row.AudioFileName, row.AudioDuration, row.TransStatus));
    }

    [Fact]
    public async Task TextFilesAreNarrowedByDateRangeAndName()
    {
        var client = await Scene();

        // The range holds both transcripts, so here the longer name "alpha2" is what leaves one
        // row.
        var rows = await client.Get<TextFilesModel>($"/TextFIles?dctrID={Doctor}&fromDate={Y}-03-01&toDate={Y}-04-30&searchFile=alpha2");

        var row = Assert.Single(rows);
        Assert.Equal((Alpha2, "alpha2.txt", "alpha2.wav"), (row.AudID, row.TextFileName, row.AudioFileName));
    }

    [Fact]
    public async Task DownloadVoiceFilesAreThoseAllocatedToThePerson()
    {
        var client = await Scene();
        await Allocate(client, Alpha, $"{Y}-03-07 09:00", t1: Sam, editing: Olga);
        // Beta goes to Olga, so Sam's only file is alpha. Its row names both alpha's transcriber
        // and editor.
        await Allocate(client, Beta, $"{Y}-03-21 09:00", t1: Olga);

        var rows = await client.Get<DownloadVoiceFilesModel>($"/DownloadVoiceFiles?prsnID={Sam}&dctrID={Doctor}&fromDate={Y}-03-01&toDate={Y}-03-31&searchFile=");

        var row = Assert.Single(rows);
        Assert.Equal((Alpha, "Sam Smith", "Olga Smith", "/audio/alpha.wav", "urgent"),
            (row.AudioID, row.Transcription, row.Editing, row.AUdioFilePath, row.Instructions));
    }

    [Fact]
    public async Task DownloadTextFilesAreTheTranscriptsOfThePersonsFiles()
    {
        var client = await Scene();
        await Allocate(client, Alpha, $"{Y}-03-07 09:00", editing: Sam);
        // Alpha2's transcript is dated April, outside the March range.
        await Allocate(client, Alpha2, $"{Y}-04-02 09:00", editing: Sam);

        var rows = await client.Get<DownloadTextFilesModel>($"/DownloadTextFiles?prsnID={Sam}&dctrID={Doctor}&fromDate={Y}-03-01&toDate={Y}-03-31&searchFile=alpha");

        var row = Assert.Single(rows);
        Assert.Equal(("alpha.txt", "/text/alpha.txt", "Sam Smith"), (row.TextFileName, row.TextFilePath, row.Editing));
    }

    [Fact]
    public async Task AllocationIsSeenInThePersonsVoiceDownloads()
    {
        var client = await Scene();
        await Allocate(client, Beta, $"{Y}-03-21 09:30", t1: Sam);

        var rows = await client.Get<VoiceEmpDownloadModel>($"/VoiceEmpDownload?prsnID={Sam}&allocatedDate={Y}-03-21&searchFile=beta");
        // The date matches the day alone; the 09:30 time comes back in TAllocatedOn. No editing
        // allocation leaves EAllocatedOn null, and no transcript leaves the status Pending.
        var otherDay = await client.Get<VoiceEmpDownloadModel>($"/VoiceEmpDownload?prsnID={Sam}&allocatedDate={Y}-03-22&searchFile=beta");

        var row = Assert.Single(rows);
        Assert.Equal((Beta, $"{Y}-03-21 09:30:00", null, "Pending"), (row.AudioID, row.TAllocatedOn, row.EAllocatedOn, row.TranscriptionStatus));
        Assert.Empty(otherDay);
    }

    [Fact]
    public async Task TextUploadsAreTheTranscribedFilesOfTheDay()
    {
        var client = await Scene();
        await Allocate(client, Alpha, $"{Y}-03-22 09:00", editing: Sam);
        // Beta is allocated to Sam that day too, but has no transcript, so only alpha is listed.
        await Allocate(client, Beta, $"{Y}-03-22 09:00", t1: Sam);

        var rows = await client.Get<TextEmpUploadModel>($"/TextEmpUpload?prsnID={Sam}&allocatedDate={Y}-03-22&searchFile=");

        var row = Assert.Single(rows);
        Assert.Equal((Alpha, "alpha.txt", $"{Y}-03-22 09:00:00"), (row.AudioID, row.TextFileName, row.EAllocatedOn));
    }

    [Fact]
    public async Task AdminVoiceStatusNamesEachStageFromTheStartDate()
    {
        var client = await Scene();
        await Allocate(client, Alpha, $"{Y}-03-07 09:00", t1: Sam, editing: Olga);
        await Allocate(client, Alpha2, $"{Y}-04-02 09:00", t1: Sam);

        var rows = await client.Get<AdminVoiceFileStatusModel>($"/GetAdminVoiceStatus?prsnID={Sam}&startDate={Y}-03-01&searchFile=alpha");
        // From 1 March both alpha files match; from 1 April only alpha2. The first row is alpha,
        // and QA is null because it was never allocated.
        var later = await client.Get<AdminVoiceFileStatusModel>($"/GetAdminVoiceStatus?prsnID={Sam}&startDate={Y}-04-01&searchFile=alpha");

        Assert.Equal(2, rows.Count);
        Assert.Equal(("Sam Smith", "Olga Smith", null), (rows[0].Transcription1, rows[0].Editing, rows[0].QA));
        Assert.Equal(Alpha2, Assert.Single(later).AudioID);
    }

    [Fact]
    public async Task AssignedFilesFlagsChooseTheStages()
    {
        var client = await Scene();
        await Allocate(client, Alpha, $"{Y}-03-07 09:00", t1: Sam);
        await Allocate(client, Alpha2, $"{Y}-04-02 09:00", t1: Sam, editing: Olga);
        async Task<int[]> Ids(string query) =>
            (await client.Get<AssignFilesModel>($"/GetAssignedFiles?prsnID={Doctor}&{query}")).Select(r => r.ID).ToArray();

        // Beta has no allocation, alpha has a transcriber but no editor, alpha2 has both. Each
        // flag picks one of these states, set together they add up, and audioDate narrows to that
        // day's dictations.
        Assert.Equal(new[] { Beta }, await Ids("transcription=true&editing=false&allocated=false"));
        Assert.Equal(new[] { Alpha }, await Ids("transcription=false&editing=true&allocated=false"));
        Assert.Equal(new[] { Alpha, Alpha2 }, await Ids("transcription=false&editing=false&allocated=true"));
        Assert.Equal(new[] { Alpha, Beta, Alpha2 }, await Ids("transcription=true&editing=true&allocated=true"));
        Assert.Equal(new[] { Beta }, await Ids($"transcription=true&editing=true&allocated=true&audioDate={Y}-03-20"));
    }

    [Fact]
    public async Task AssignedFileCarriesItsDoctorAndStaff()
    {
        var client = await Scene();
        await Allocate(client, Alpha, $"{Y}-03-07 09:00", t1: Sam);

        // prsnID 0 names no doctor, so rows from other doctors can come back; the row is picked by
        // id.
        var rows = await client.Get<AssignFilesModel>($"/GetAssignedFiles?prsnID=0&transcription=false&editing=true&allocated=false&audioDate={Y}-03-05");

        var row = Assert.Single(rows, r => r.ID == Alpha);
        Assert.Equal(("Doc Smith", Doctor, "Sam Smith", $"{Y}-03-07 09:00:00", null), (row.AudioDctr, row.PrsnID, row.Transcription1, row.TransAssign, row.EditingAssign));
    }

    [Fact]
    public async Task EmployeePickListHoldsActiveStaffOnly()
    {
        var client = await Scene();

        var rows = await client.Get<EmployeeDropdownModel>("/GetEmployeeDrop");

        Assert.Equal("Sam Smith", Assert.Single(rows, r => r.PrsnID == Sam).EmployeeName);
        // The doctor is level 1 and must not appear among staff.
        Assert.DoesNotContain(rows, r => r.PrsnID == Doctor);
    }

    [Fact]
    public async Task ClientsAreDoctorsOfTheTypeNarrowedByName()
    {
        var client = await Api.Client();
        var name = Api.Unique("Dr");
        var (doctor, _) = await Api.Person(1, first: name);
        await Api.Person(1, first: name + "x");
        // A second doctor whose name starts with the same search text, moved to type 2, must be
        // left out by type alone.
        await Api.Exec("UPDATE persons SET ClientType = 2 WHERE FstName = @other", new { other = name + "x" });

        var rows = await client.Get<ClientDataModel>($"/GetClientData?clientType=1&searchClient={name}");

        var row = Assert.Single(rows);
        Assert.Equal((doctor, name + " Smith", "1 Main St, Springfield"), (row.PrsnID, row.ClientName, row.WrkAdrs));
    }
}
