// Runs the replacements of the game's two mail servers on this machine and prints what each takes:
// SMTP (netDumbster) on 127.0.0.1:2525 and the mailing list on http://127.0.0.1:8089/.
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading;
using netDumbster.smtp;

public static class Program
{
    public static void Main()
    {
        SimpleSmtpServer smtp = Configuration.Configure().WithAddress(IPAddress.Loopback).WithPort(2525).Build();
        smtp.MessageReceived += (sender, received) =>
        {
            MailMessage mail = MailMessageMimeParser.ParseMessage(received.Message.Data);
            Console.WriteLine("Mail from " + received.Message.FromAddress + " to " + string.Join(", ", received.Message.ToAddresses.Select(address => address.Address))
                + ": " + received.Message.Subject + ": " + mail.Body + " attachments: " + string.Join(", ", mail.Attachments.Select(attachment => attachment.Name)));
        };
        new MailingList(8089);
        Console.WriteLine("SMTP on 127.0.0.1:2525, mailing list on http://127.0.0.1:8089/");
        Thread.Sleep(Timeout.Infinite);
    }
}
