using System.Security.Claims;
using System.Text;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

/// <summary>
/// Signs a user in: a matching App_Login row yields a bearer token whose role is the user's
/// UserLvl and whose name is the UserID.
/// </summary>
public static class LoginApi
{
    public static void ConfigureLoginApi(this WebApplication app)
    {
        app.MapPost("/Login", Login);
    }

    public static SymmetricSecurityKey SigningKey(IConfiguration config) =>
        new SymmetricSecurityKey(Encoding.UTF8.GetBytes(config["Jwt:Key"]!));

    private static async Task<IResult> Login(UserLoginModel login, IEmployeeData data, IConfiguration config)
    {
        try
        {
            var user = await data.GetUserLogin(login);
            if (user == null)
            {
                return Results.Unauthorized();
            }

            var token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new[]
                {
                    new Claim(ClaimTypes.Name, user.UserID),
                    new Claim(ClaimTypes.Role, user.UserLvl.ToString())
                }),
                Issuer = config["Jwt:Issuer"],
                Audience = config["Jwt:Audience"],
                Expires = DateTime.UtcNow.AddHours(8),
                SigningCredentials = new SigningCredentials(SigningKey(config), SecurityAlgorithms.HmacSha256)
            });
            return Results.Ok(new { token });
        }
        catch (Exception ex)
        {
            return Results.Problem(ex.Message);
        }
    }
}
