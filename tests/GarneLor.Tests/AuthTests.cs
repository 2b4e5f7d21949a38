using System.Net;
using System.Net.Http.Json;
using WellaNo.Models;

namespace GarneLor.Tests;

public class AuthTests
{
    [Fact]
    public async Task SignedInUserReachesAnAuthorizedRoute()
    {
        // Level 2 is a valid sign-in, so this route needs no more than an authenticated user.
        var client = await Api.Client(2);

        var response = await client.GetAsync("/Employees");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    [Fact]
    public async Task WrongPasswordAndMissingTokenAreRefused()
    {
        var (_, user) = await Api.Person(2);

        Assert.Equal(HttpStatusCode.Unauthorized, (await Api.Login(user, "wrong")).StatusCode);
        // A fresh factory client carries no token, so this 401 comes from the missing token, not
        // from the wrong password above.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Api.Factory.CreateClient().GetAsync("/Employees")).StatusCode);
    }

    [Theory]
    [InlineData("GET", "/GetSalesEmployees")]
    [InlineData("POST", "/UpdateProfile")]
    [InlineData("POST", "/UpdateChecks")]
    public async Task RoutesThatReadOrWriteStoredDataRefuseAMissingToken(string method, string route)
    {
        // Every row sends the same empty JSON body, even the GET, so the 401 can't come from a
        // missing body.
        var request = new HttpRequestMessage(new HttpMethod(method), route) { Content = JsonContent.Create(new { }) };

        Assert.Equal(HttpStatusCode.Unauthorized, (await Api.Factory.CreateClient().SendAsync(request)).StatusCode);
    }

    [Fact]
    public async Task MarketingStaffNeedLevelThreeOrFour()
    {
        var client = await Api.Client(2);

        Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync("/GetMEmployees")).StatusCode);
    }

    [Fact]
    public async Task MissingRequiredQueryValueIsBadRequest()
    {
        var client = await Api.Client();

        // Year is left out; the same route with year given answers normally in the billing tests.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/DoctorDashboard?dctrID=1&month=1")).StatusCode);
    }
}
