/*
 * Registers one authenticated GET that forwards dctrID, month, year and zeroInvoices from the
 * query string to the invoice-list service. It returns the output as 200, or logs the error and
 * returns a problem response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class InvoiceListApi
{
    public static void ConfigureInvoiceListApi(this WebApplication app)
    {
        app.MapGet("/InvoiceList", GetInvoiceList);
       
    }
    [Authorize]
    private static async Task<IResult> GetInvoiceList(IInvoiceList data, int dctrID, int month, int year, int zeroInvoices)
    {
        try
        {
            var output = await data.GetInvoiceList(dctrID,month,year, zeroInvoices);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetInvoiceList ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }

}
