/*
 * Exposes a GET that passes the dctrID and email query values to the forgot-password service. It
 * returns the output as 200, or logs the error and returns a problem response.
 */
using System.Text;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class ForgotPasswordApi
{
    public static void ConfigureForgotPasswordApi(this WebApplication app)
    {
        app.MapGet("/ForgotPassword", GetForgotPassword);
    }

    /// <summary>
    /// No authorization attribute is attached here, unlike every other handler in the document.
    /// </summary>
    private static async Task<IResult> GetForgotPassword(IForgotPassword data, string dctrID, string email)
    {
        try
        {
            var output = await data.GetForgotPassword(dctrID, email);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {

            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            // The log tag is "ForgotPassword", not the method name, so search the log for that
            // text.
            Strb.Append("Func: ForgotPassword ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
}
