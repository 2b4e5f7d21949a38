using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using netDumbster.smtp;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor.Tests;

public class MailTests
{
    private static int FreePort()
    {
        // Port 0 lets the system pick a free port. Stopping the listener frees it for the SMTP
        // server, or leaves it closed for the failure test.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// A separate host with only the mail port overridden; the other mail settings keep their
    /// configured values.
    /// </summary>
    private static IMailService MailServiceOnPort(int port) =>
        Api.Factory.WithWebHostBuilder(b => b.ConfigureAppConfiguration((_, c) =>
                c.AddInMemoryCollection(new Dictionary<string, string?> { ["MailSettings:Port"] = port.ToString() })))
            .Services.GetRequiredService<IMailService>();

    private static readonly MailData Mail = new()
    {
        EmailToId = "doctor@mail.test", EmailToName = "Dr Who", EmailSubject = "Your transcript", EmailBody = "It is ready."
    };

    [Fact]
    public void SendMailDeliversTheMessage()
    {
        var port = FreePort();
        using var server = SimpleSmtpServer.Start(port);

        Assert.True(MailServiceOnPort(port).SendMail(Mail));

        var received = Assert.Single(server.ReceivedEmail);
        // The sender comes from configuration, since MailData gives none.
        Assert.Equal("office@localhost", received.FromAddress.ToString());
        Assert.Equal("doctor@mail.test", Assert.Single(received.ToAddresses).ToString());
        Assert.Equal("Your transcript", received.Subject);
        Assert.Contains("It is ready.", received.MessageParts[0].BodyData);
    }

    [Fact]
    public void SendMailWithNoServerListeningReturnsFalse()
    {
        // Nothing listens on the port, and SendMail reports false instead of throwing.
        Assert.False(MailServiceOnPort(FreePort()).SendMail(Mail));
    }
}
