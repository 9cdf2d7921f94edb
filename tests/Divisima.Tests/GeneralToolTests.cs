/*
 * Tests GeneralTool without the site: mail delivery to a local netDumbster SMTP server, slug
 * building, and MD5 hex output.
 */
using Divisima.WebUI.Tools;
using netDumbster.smtp;

namespace Divisima.Tests;

public class GeneralToolTests
{
    [Fact]
    public void MailGonderDeliversThroughTheConfiguredServer()
    {
        using var server = SimpleSmtpServer.Start();
        // The mailer takes its host and port from these variables, so they point it at the port
        // the test server reports.
        Environment.SetEnvironmentVariable("SMTP_HOST", "127.0.0.1");
        Environment.SetEnvironmentVariable("SMTP_PORT", server.Configuration.Port.ToString());

        GeneralTool.MailGonder("musteri@mail.example", "Siparişiniz", "<p>Teşekkürler</p>");

        var mail = Assert.Single(server.ReceivedEmail);
        Assert.Equal("musteri@mail.example", Assert.Single(mail.ToAddresses).Address);
        Assert.Equal("Siparişiniz", mail.Subject);
        Assert.Equal("<p>Teşekkürler</p>", mail.MessageParts[0].BodyData.Trim());
    }

    [Fact]
    public void URLConvertMakesTheDetailSlug()
    {
        // Example: Turkish letters fold to ASCII, spaces and punctuation drop, and letters go
        // lower case, so Çiçekli Kazak (Yeni!) becomes ciceklikazakyeni.
        Assert.Equal("ciceklikazakyeni", GeneralTool.URLConvert("Çiçekli Kazak (Yeni!)"));
    }

    [Fact]
    public void GetMD5GivesTheHexDigest()
    {
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", GeneralTool.getMD5("abc"));
    }
}
