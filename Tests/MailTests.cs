/*
 * Checks the end-game mail form and SendMail against a local SMTP server and a local mailing-list
 * server. Each test gets both servers on ports that were free when the test started. SendForm
 * builds the end-game controller pointed at those ports, types an address and runs until the
 * engine is idle. The tests then read what the servers received.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MailTests : SceneTest, IDisposable
{
    /// <summary>
    /// The fields are set up for each test instance, so every test gets its own ports.
    /// </summary>
    readonly int smtpPort = FreePort();
    readonly int listPort = FreePort();
    readonly Smtp smtp;
    readonly MailingList mailingList;

    public MailTests()
    {
        smtp = new Smtp(smtpPort);
        mailingList = new MailingList(listPort);
    }

    /// <summary>
    /// Stops the SMTP server after each test.
    /// </summary>
    public void Dispose()
    {
        smtp.Stop();
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free port. The listener is stopped at once so the server
        // can bind to that port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    EndGameVideoController SendForm(string typed)
    {
        EndGameVideoController endGame = Scenes.EndGame(0, smtpPort, listPort);
        InputField input = Scenes.Add<InputField>();
        input.text = typed;
        endGame.SendEndGameMail(input);
        // The run must end with the engine idle, not by running out of frames.
        Assert.True(Engine.Run(() => Engine.idle));
        return endGame;
    }

    [Fact]
    public void EndGameFormMailsTheStudioAndSubscribesTheAddress()
    {
        EndGameVideoController endGame = SendForm("player@example.com");

        (MimeKit.MimeMessage mail, bool secure) = Assert.Single(smtp.received);
        Assert.True(secure);
        Assert.Equal("gamelab@studio.example", Assert.Single(mail.To.Mailboxes).Address);
        Assert.Contains("player@example.com", mail.HtmlBody);
        Assert.True(endGame.confirmationPopup.activeSelf);
        Assert.Contains("player@example.com", Assert.Single(mailingList.members).Value);
    }

    [Fact]
    public void InvalidOrRepeatedAddressesAreNotSubscribed()
    {
        // An address without '@' still sends the mail but is not added to the list.
        EndGameVideoController endGame = SendForm("player.example.com");
        Assert.Single(smtp.received);
        Assert.Empty(mailingList.members);

        // Subscribes the same valid address twice. The second request gets a 400.
        endGame.StartCoroutine(endGame.SubscribeRoutine("player@example.com"));
        Engine.Run(() => Engine.idle);
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        // Console output is captured only around the second request, and then restored.
        Console.SetOut(printed);
        endGame.StartCoroutine(endGame.SubscribeRoutine("player@example.com"));
        Engine.Run(() => Engine.idle);
        Console.SetOut(console);
        // Only one member stays on the list after both requests.
        Assert.Single(mailingList.members["YOUR_MAILCHIMP_LIST_ID"]);
        Assert.Contains("Subscribe error: 400", printed.ToString());
    }

    [Fact]
    public void SendMailDeliversTheAttachmentToEveryRecipient()
    {
        // The attachment comes from a two-byte in-memory stream.
        Attachment notes = new Attachment(new MemoryStream(new byte[] { 1, 2 }), "notes.txt");
        Scenes.SendGrid(smtpPort).SendMail("me@example.com", "Me", new[] { "a@example.com", "b@example.com" }, "Notes", "Body", new[] { notes });
        Assert.True(Engine.Run(() => Engine.idle));

        MimeKit.MimeMessage mail = Assert.Single(smtp.received).mail;
        Assert.Equal(new[] { "a@example.com", "b@example.com" }, mail.To.Mailboxes.Select(address => address.Address));
        Assert.Equal("notes.txt", Assert.Single(mail.Attachments).ContentType.Name);
    }
}
