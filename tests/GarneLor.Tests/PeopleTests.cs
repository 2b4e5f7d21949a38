/*
 * Integration tests for the employee, profile and password endpoints, plus a few direct calls into
 * the data services. Each test seeds its own people through the Api helper, or with raw SQL, and
 * uses unique user IDs. Assertions pick out the seeded rows with Contains or Single-with-predicate
 * rather than exact counts, so rows left by other tests do not break them.
 */
using System.Net;
using System.Net.Http.Json;
using WellaNo.Data;
using WellaNo.DataAccess;
using WellaNo.Models;

namespace GarneLor.Tests;

public class PeopleTests
{
    [Fact]
    public async Task EmployeesListsTheActiveAndAllEmployeesAlsoTheInactive()
    {
        var client = await Api.Client();
        // Seeding one active and one inactive person (active set to 0) lets a single run check
        // both lists against the same pair.
        var (active, _) = await Api.Person(2);
        var (inactive, _) = await Api.Person(2, active: 0);

        var current = await client.Get<EmployeeModel>("/Employees");
        var all = await client.Get<EmployeeModel>("/AllEmployees");

        // /Employees must return the active person and leave out the inactive one, while
        // /AllEmployees must return the inactive one too.
        Assert.Contains(current, e => e.PrsnID == active);
        Assert.DoesNotContain(current, e => e.PrsnID == inactive);
        Assert.Contains(all, e => e.PrsnID == inactive);
    }

    [Fact]
    public async Task DropDownListsTheEmployeesOfOneRole()
    {
        var client = await Api.Client();
        var role = await Api.Exec("INSERT INTO roles (RoleName) VALUES ('Editor')");
        var (editor, _) = await Api.Person(2, role: role, first: "Eve");
        // A second person with a role ID 1000 above the inserted role gives the roleID filter
        // someone it must exclude.
        await Api.Person(2, role: role + 1000);

        var rows = await client.Get<DropdownEmployees>($"/AllDropEmployees?roleID={role}");

        // Exactly one row is expected, and its name is the first name joined to the last name, as
        // in "Eve Smith".
        var row = Assert.Single(rows);
        Assert.Equal((editor, "Eve Smith", "Typist", "Editor"), (row.EmpID, row.EmpName, row.Designation, row.EmpRole));
    }

    [Fact]
    public async Task MarketingStaffComeFromTheMarketingConnection()
    {
        var client = await Api.Client(3);
        var uid = Api.Unique("m");
        // The row goes straight into mkt_employees, so /GetMEmployees can only return it by
        // reading that table.
        await Api.Exec("INSERT INTO mkt_employees (EmployeeName, Employee_UID, Email_ID) VALUES ('Mark Eting', @uid, 'm@mail.test')", new { uid });

        var rows = await client.Get<DoctorUserModel>("/GetMEmployees");

        // The predicate on the unique uid singles out the inserted row among whatever else the
        // table already holds.
        Assert.Equal("Mark Eting", Assert.Single(rows, r => r.Employee_UID == uid).EmployeeName);
    }

    [Fact]
    public async Task SalesEmployeesAreFilteredByEmployeeAndAllWithZero()
    {
        var (id, user) = await Api.Person(2);
        var client = await Api.Client();

        var one = await client.Get<EmployeeModel>($"/GetSalesEmployees?empID={id}");
        // Without empID the whole list comes back, and it must contain the seeded person.
        var all = await client.Get<EmployeeModel>("/GetSalesEmployees");

        Assert.Equal(user, Assert.Single(one).UserID);
        Assert.Contains(all, e => e.PrsnID == id);
    }

    [Fact]
    public async Task AddedEmployeeIsReadBackUpdatedAndDeleted()
    {
        var client = await Api.Client();
        var user = Api.Unique("n");
        var added = new EmployeeModel { FstName = "Nina", LstName = "New", UserID = user, Pwd = "pw", UserLvl = 2, IsActive = 1 };

        Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync("/AddEmployee", added)).StatusCode);
        // The POST response carries no ID, so the new row is found in /AllEmployees by its unique
        // UserID.
        var id = (await client.Get<EmployeeModel>("/AllEmployees")).Single(e => e.UserID == user).PrsnID;
        var stored = await client.GetFromJsonAsync<EmployeeModel>($"/Users/{id}");
        Assert.Equal(("Nina", "New"), (stored!.FstName, stored.LstName));

        stored.WrkCity = "Shelbyville";
        Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync("/Users", stored)).StatusCode);
        Assert.Equal("Shelbyville", (await client.GetFromJsonAsync<EmployeeModel>($"/Users/{id}"))!.WrkCity);

        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"/Users?id={id}")).StatusCode);
        // After the delete, a GET by the same ID is expected to answer 404 rather than an empty
        // body.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/Users/{id}")).StatusCode);
    }

    [Fact]
    public async Task UpdatedProfileSignsInWithItsNewPassword()
    {
        var (id, user) = await Api.Person(2);
        var profile = new ProfileModel { EmpID = id, PersonalMobile = "555-0111", OfficeMobile = "555-0122", PasswordHash = "newpw" };

        Assert.Equal(HttpStatusCode.OK, (await (await Api.Client()).PostAsJsonAsync("/UpdateProfile", profile)).StatusCode);

        // A successful login with "newpw" shows that PasswordHash was stored as the new password.
        Assert.Equal(HttpStatusCode.OK, (await Api.Login(user, "newpw")).StatusCode);
        // The PersonalMobile value sent in the profile is read back through the data service as
        // CellPh.
        Assert.Equal("555-0111", (await Api.Service<IEmployeeData>().GetEmployee(id)).CellPh);
    }

    [Theory]
    [InlineData("/DoctorProfile")]
    [InlineData("/EmployeeProfile")]
    public async Task ProfileIsThePersonWithTheseCredentials(string route)
    {
        var client = await Api.Client();
        var (id, user) = await Api.Person(1);

        // The password travels in a "pwd" request header, while the user ID goes in the query
        // string.
        client.DefaultRequestHeaders.Add("pwd", "pw");
        var rows = await client.Get<DoctorProfileModel>($"{route}?userID={user}");

        var row = Assert.Single(rows);
        Assert.Equal((id, "Smith"), (row.PrsnID, row.LastName));
    }

    [Fact]
    public async Task ChangePasswordNeedsTheOldOne()
    {
        var client = await Api.Client();
        var (id, user) = await Api.Person(1);
        var change = new ChangePwdModel { PrsnID = id, OldPwd = "wrong", Pwd = "first", ActiveInactive = 1 };

        // This first change carries the wrong old password and its status is not checked; only the
        // next line's login with the original "pw" shows nothing changed.
        await client.PutAsJsonAsync("/ChangePwd", change);
        Assert.Equal(HttpStatusCode.OK, (await Api.Login(user, "pw")).StatusCode);

        change.OldPwd = "pw";
        Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync("/ChangePwd", change)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await Api.Login(user, "first")).StatusCode);
        // Once the change succeeds, the original password must be refused with 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Api.Login(user, "pw")).StatusCode);
    }

    [Fact]
    public async Task ForgotPasswordAnswersOnlyTheMatchingEmail()
    {
        var (_, user) = await Api.Person(1);
        var client = Api.Factory.CreateClient();

        // The email is built as the user ID at mail.test to match the seeded person, and the
        // matching row returns the stored password itself.
        var found = await client.Get<ForgotPasswordModel>($"/ForgotPassword?dctrID={user}&email={user}@mail.test");
        var wrong = await client.Get<ForgotPasswordModel>($"/ForgotPassword?dctrID={user}&email=other@mail.test");

        Assert.Equal("pw", Assert.Single(found).Pwd);
        Assert.Empty(wrong);
    }

    [Fact]
    public async Task MarketingLoginDetailsAreTheStaffWithTheseCredentials()
    {
        var (id, user) = await Api.Person(3);
        var (_, doctor) = await Api.Person(1);
        var data = Api.Service<IEmployeeData>();

        var staff = await data.GetMarkettingEmployeeDetails(new UserLoginModel { UserID = user, Pwd = "pw" });
        var notStaff = await data.GetMarkettingEmployeeDetails(new UserLoginModel { UserID = doctor, Pwd = "pw" });

        Assert.Equal(id, Assert.Single(staff).PrsnID);
        // The second person has the same password but was seeded with the other number, so the
        // empty result shows the lookup filters on more than the credentials.
        Assert.Empty(notStaff);
    }

    [Fact]
    public async Task PdfDataCarriesEachClinic()
    {
        var (_, user) = await Api.Person(1);

        var rows = await Api.Service<IPdfData>().GetPDFData();

        // The clinic name "Clinic " plus the user ID identifies the seeded person's clinic among
        // all PDF rows.
        var clinic = Assert.Single(rows, r => r.ClinicName == "Clinic " + user);
        Assert.Equal(("1 Main St, Springfield", "555-0100"), (clinic.ClinicAddress, clinic.ClinicPhone));
    }

    [Fact]
    public async Task LoadDataiGuruLocalRunsAProcedureOnTheMarketingConnection()
    {
        var (id, _) = await Api.Person(2);

        // The procedure "deleteEmployee" is run by name with an anonymous id parameter, and the
        // null from GetEmployee afterwards shows it removed the person the employee service reads.
        await Api.Service<ISqlDataAccess>().LoadDataiGuruLocal("deleteEmployee", new { id });

        Assert.Null(await Api.Service<IEmployeeData>().GetEmployee(id));
    }
}
