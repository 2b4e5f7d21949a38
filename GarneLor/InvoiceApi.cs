/*
 * Maps three authenticated GET routes onto the invoice service. Each takes the same three query
 * strings, a month value and a from/to dctrID pair, and forwards them unchanged. The service's
 * output goes back as 200. Any exception is appended to the shared log file under the handler's
 * name and answered with a problem response carrying the message.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class InvoiceApi
{
    public static void ConfigureInvoiceApi(this WebApplication app)
    {
        app.MapGet("/Invoices", GetInvoices);

        // /Invoices and /GetInvoices are separate routes bound to different handlers, GetInvoices
        // and GetCurrentMnthInvoice respectively.
        app.MapGet("/GenerateInvoices", GenerateInvoice);
        
        app.MapGet("/GetInvoices", GetCurrentMnthInvoice);
    }
    [Authorize]
    private static async Task<IResult> GetInvoices(IInvoice data, string monthInvoice, string dctrIDFrom, string dctrIDTo)
    {
        try
        {
            var output = await data.GetInvoices(monthInvoice, dctrIDFrom, dctrIDTo);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetInvoices ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
    
    [Authorize]
    private static async Task<IResult> GenerateInvoice(IInvoice data, string monthInvoice, string dctrIDFrom, string dctrIDTo)
    {
        try
        {
            var output = await data.GenerateInvoice(monthInvoice, dctrIDFrom, dctrIDTo);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GenerateInvoice ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
    
    [Authorize]
    private static async Task<IResult> GetCurrentMnthInvoice(IInvoice data, string monthInvoice, string dctrIDFrom, string dctrIDTo)
    {
        try
        {
            var output = await data.GetCurrentMnthInvoice(monthInvoice,dctrIDFrom,dctrIDTo);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetCurrentMnthInvoice ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
  

}
