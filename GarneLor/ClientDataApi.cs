/*
 * Maps one authorized GET endpoint that passes a client type and search text to the injected
 * client data service and returns its result as 200 OK. On failure it appends the error to a local
 * log file and returns a problem response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;

namespace GarneLor;
public static class ClientDataApi
{
    public static void ConfigureClientDataApi(this WebApplication app)
    {
        app.MapGet("/GetClientData", GetClientData);
    }

    [Authorize]
    private static async Task<IResult> GetClientData(IClientData data, int clientType, string searchClient)
    {
        try
        {
            var res = await data.GetClientData(clientType, searchClient);
            return Results.Ok(res);            
        }
        catch (Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString() + ":- ");
            sb.Append("Func: GetClientData ");
            sb.AppendLine(ex.Message);
            File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", sb.ToString());
            sb.Clear();
            // Results.Problem defaults to status 500, with ex.Message as the detail text.
            return Results.Problem(ex.Message);
        }
    }
}
