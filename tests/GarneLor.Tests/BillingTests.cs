using System.Net;
using System.Net.Http.Json;
using WellaNo.Models;

namespace GarneLor.Tests;

/// <summary>
/// A doctor billed 0.10 a line, 2 a stat file, 1 a faxed file, 0.50 a file and 0.25 a dictation,
/// with 10 % on a late balance. In March of a year of its own: two dictations, one of them stat and
/// transcribed into 40 lines, so March's charges are 4 + 2 + 1 + 0.50 + 0.50 = 8.00.
/// </summary>
public class BillingTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test bills in its own year from 2100 to 8999
    /// and never meets another test's invoices.
    /// </summary>
    private readonly int Y = Random.Shared.Next(2100, 9000);
    /// <summary>
    /// Blocking on the sign-in here gives each test one signed-in client before it runs.
    /// </summary>
    private readonly HttpClient Client = Api.Client().Result;

    private static async Task<int> Doctor()
    {
        var (doctor, _) = await Api.Person(1, first: "Dana");
        // These rates give March's 8.00: 40 lines × 0.10 = 4, one stat file 2, one faxed file 1,
        // one file 0.50, and two dictations × 0.25 = 0.50. GrpID is read back as GroupAccountNo.
        await Api.Exec(@"UPDATE persons SET FaxAc = 1, LineRate = 0.10, StatFileRate = 2, FaxFileRate = 1, PerFileRate = 0.50,
            PerDictationRate = 0.25, LateFeePct = 10, GrpID = 'G7' WHERE PrsnID = @doctor", new { doctor });
        return doctor;
    }

    private async Task Dictations(int doctor)
    {
        // Only "a" is stat and only "a" gets a transcript, so there are two dictations but one
        // file; "b" stays pending.
        var stat = await Api.Audio(doctor, "a.wav", $"{Y}-03-05 08:00", stat: 1);
        await Api.Audio(doctor, "b.wav", $"{Y}-03-20 08:00");
        await Api.Text(stat, "a.txt", $"{Y}-03-06 08:00", 40);
    }

    private Task<List<GenerateInvoiceModel>> Generate(string month, int from, int to) =>
        Client.Get<GenerateInvoiceModel>($"/GenerateInvoices?monthInvoice={month}&dctrIDFrom={from}&dctrIDTo={to}");

    private async Task Pay(string invoiceNo, double amount) =>
        Assert.Equal(HttpStatusCode.OK, (await Client.PostAsJsonAsync("/UpdateChecks",
            new UpdateCheckDepositModel { InvoiceNo = invoiceNo, AmountPaid = amount, PaymentMethod = "Check", CheckNumber = "0042" })).StatusCode);

    [Fact]
    public async Task GeneratedInvoiceIsPrintedDetailedListedAndReportedAlike()
    {
        var doctor = await Doctor();
        await Dictations(doctor);

        // Five routes read the same invoice, and all of them must agree on it.
        var generated = Assert.Single(await Generate($"{Y}-03", doctor, doctor));
        var printed = Assert.Single(await Client.Get<InvoiceModel>($"/Invoices?monthInvoice={Y}-03&dctrIDFrom={doctor}&dctrIDTo={doctor}"));
        var detailed = Assert.Single(await Client.Get<InvoiceDetailedModel>($"/InvoiceDetailed?invoiceNo={printed.InvoiceNo}"));
        var listed = Assert.Single(await Client.Get<InvoiceListModel>($"/InvoiceList?dctrID={doctor}&month=3&year={Y}&zeroInvoices=0"));
        var report = Assert.Single(await Client.Get<GenerateInvoiceModel>($"/GetInvoices?monthInvoice={Y}-03&dctrIDFrom={doctor}&dctrIDTo={doctor}"));

        Assert.Equal((1, "8.00", "0.00", "8.00", "Yes"),
            (generated.TotalInvoices, generated.CurrentMonthCharges, generated.AmountPaid, generated.BalanceAmount, generated.IsInvoiceGenerated));
        Assert.Equal((1, 40, 4.0, 2.0, 1.0, 0.5, 0.5, 8.0),
            (printed.TextFiles, printed.TotalLines, printed.LinesCost, printed.StatFIleCost, printed.FaxFileCost, printed.PerFileCost, printed.PerDictationCost, printed.CurrentMonthCharges));
        // The invoice is dated the last day of the billed month.
        Assert.Equal(("G7", $"March {Y}", $"{Y}-03-31"), (printed.GroupAccountNo, printed.InvoicePeriod, printed.InvoiceDate));
        // The detailed and list routes return amounts as strings with two decimals. The printed
        // invoice returns doubles.
        Assert.Equal(("8.00", "8.00", "4.00"), (detailed.CurrentMonthCharges, detailed.CurrentMnthCharges, detailed.LinesCost));
        Assert.Equal((printed.InvoiceNo, "8.00", "0.00"), (listed.InvoiceNo, listed.CurrentMnthTotalCharges, listed.AmountPaid));
        Assert.Equal((generated.TotalInvoices, generated.CurrentMonthCharges, generated.BalanceAmount),
            (report.TotalInvoices, report.CurrentMonthCharges, report.BalanceAmount));
    }

    [Fact]
    public async Task DepositIsShownPaidInTheListAndReport()
    {
        var doctor = await Doctor();
        await Dictations(doctor);
        await Generate($"{Y}-03", doctor, doctor);
        var invoice = Assert.Single(await Client.Get<InvoiceListModel>($"/InvoiceList?dctrID={doctor}&month=3&year={Y}&zeroInvoices=0"));

        await Pay(invoice.InvoiceNo, 5);

        Assert.Equal("5.00", Assert.Single(await Client.Get<InvoiceListModel>($"/InvoiceList?dctrID={doctor}&month=3&year={Y}&zeroInvoices=0")).AmountPaid);
        var report = Assert.Single(await Client.Get<GenerateInvoiceModel>($"/GetInvoices?monthInvoice={Y}-03&dctrIDFrom={doctor}&dctrIDTo={doctor}"));
        // 8.00 charged − 5.00 paid = 3.00 left.
        Assert.Equal(("5.00", "3.00"), (report.AmountPaid, report.BalanceAmount));
    }

    [Fact]
    public async Task NextMonthCarriesTheUnpaidBalanceWithItsLateCharge()
    {
        var doctor = await Doctor();
        await Dictations(doctor);
        await Generate($"{Y}-03", doctor, doctor);
        // Invoice numbers are year, month, a dash and the doctor id; doctor 17 in March 2100 gets
        // "210003-17".
        await Pay($"{Y}03-{doctor}", 3);

        await Generate($"{Y}-04", doctor, doctor);

        var april = Assert.Single(await Client.Get<InvoiceModel>($"/Invoices?monthInvoice={Y}-04&dctrIDFrom={doctor}&dctrIDTo={doctor}"));
        // April has no work of its own: 8 − 3 paid = 5 pending, 10 % late fee 0.5, total 5.5.
        Assert.Equal((8.0, 3.0, 5.0, 0.5, 0.0, 5.5),
            (april.PreviousInvcAmount, april.PreviousPayments, april.PendingBalance, april.LatePaymentCharges, april.CurrentMonthCharges, april.CurrentMnthCharges));
    }

    [Fact]
    public async Task DoctorDashboardShowsTheMonthsWorkAndInvoice()
    {
        var doctor = await Doctor();
        await Dictations(doctor);
        await Generate($"{Y}-03", doctor, doctor);
        await Pay($"{Y}03-{doctor}", 2);

        var row = Assert.Single(await Client.Get<DoctorDashboardModel>($"/DoctorDashboard?dctrID={doctor}&month=3&year={Y}"));

        Assert.Equal((2, 1, 1, 1, 40), (row.Dictations, row.Transcribed, row.Pending, row.FileCount, row.LineCount));
        // 8.00 − 2.00 paid = 6.00 still owed.
        Assert.Equal((8.0, 6.0), (row.CurrentmonthCharges, row.TotalPendingBalance));
    }

    [Fact]
    public async Task GeneratingAgainWritesNoSecondInvoiceAndSkipsDoctorsOutsideTheRange()
    {
        var first = await Doctor();
        var outside = await Doctor();
        await Dictations(first);
        await Dictations(outside);

        await Generate($"{Y}-03", first, first);
        // The second run returns the invoice already written, still one invoice at 8.00.
        var again = Assert.Single(await Generate($"{Y}-03", first, first));

        Assert.Equal((1, "8.00"), (again.TotalInvoices, again.CurrentMonthCharges));
        // The range reaches up to the outside doctor's id, so that doctor is absent only because
        // generation skipped them.
        var printed = await Client.Get<InvoiceModel>($"/Invoices?monthInvoice={Y}-03&dctrIDFrom={first}&dctrIDTo={outside}");
        Assert.Equal($"{Y}03-{first}", Assert.Single(printed).InvoiceNo);
    }

    [Fact]
    public async Task ZeroInvoicesAreListedOnlyWhenAskedFor()
    {
        var doctor = await Doctor();
        // With no dictations the generated invoice is 0.00, which the list hides unless
        // zeroInvoices=1.
        await Generate($"{Y}-03", doctor, doctor);

        Assert.Empty(await Client.Get<InvoiceListModel>($"/InvoiceList?dctrID={doctor}&month=3&year={Y}&zeroInvoices=0"));
        Assert.Equal("0.00", Assert.Single(await Client.Get<InvoiceListModel>($"/InvoiceList?dctrID={doctor}&month=3&year={Y}&zeroInvoices=1")).CurrentMnthTotalCharges);
    }

    [Fact]
    public async Task RaisedTicketsAreNumberedAndListedByDayAndUser()
    {
        var user = Api.Unique("t");
        foreach (var subject in new[] { "Cannot upload", "Wrong invoice" })
        {
            var ticket = new TicketModel { UserID = user, UserName = "Dana", Subject = subject, Description = "help", DateOfReg = $"{Y}-05-01 10:00" };
            Assert.Equal(HttpStatusCode.OK, (await Client.PostAsJsonAsync("/InsrtTickets", ticket)).StatusCode);
        }

        var tickets = await Client.Get<TicketModel>($"/Tickets?ticketDate={Y}-05-01&userID={user}");

        Assert.Equal(new[] { "Cannot upload", "Wrong invoice" }, tickets.Select(t => t.Subject));
        // Numbers are positive and rise in the order the tickets were raised.
        Assert.True(tickets[0].TicketNo > 0 && tickets[1].TicketNo > tickets[0].TicketNo);
        Assert.Empty(await Client.Get<TicketModel>($"/Tickets?ticketDate={Y}-05-02&userID={user}"));
    }
}
