using System.Net;
using WellaNo.Models;

namespace GarneLor.Tests;

public class AuthTests
{
    [Fact]
    public async Task SignedInUserReachesAnAuthorizedRoute()
    {
        var client = await Api.Client(2);

        var response = await client.GetAsync("/Employees");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    [Fact]
    public async Task WrongPasswordAndMissingTokenAreRefused()
    {
        var (_, user) = await Api.Person(2);

        Assert.Equal(HttpStatusCode.Unauthorized, (await Api.Login(user, "wrong")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await Api.Factory.CreateClient().GetAsync("/Employees")).StatusCode);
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

        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/DoctorDashboard?dctrID=1&month=1")).StatusCode);
    }
}
