/*
 * Provides one authenticated GET that takes an invoiceNo query value and asks the detailed-invoice
 * service for that invoice, returning the result as 200. Exceptions are logged to the shared file
 * and returned as a problem response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class InvoiceDetailedApi
{
    public static void ConfigureInvoiceDetailedApi(this WebApplication app)
    {
        app.MapGet("/InvoiceDetailed", GetInvoiceDetailed);
       
    }
    [Authorize]
    private static async Task<IResult> GetInvoiceDetailed(IInvoiceDetailed data, string invoiceNo)
    {
        try
        {
            // There is no null check, so whatever GetInvoiceDetailed returns, including null, goes
            // back as 200.
            var output = await data.GetInvoiceDetailed(invoiceNo);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetInvoiceDetailed ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }

}
