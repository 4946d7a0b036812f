// Replaces the SMTP server that the game mails through, on this machine, with the SmtpServer
// package. It offers STARTTLS with a certificate for 127.0.0.1 that it makes once and has this
// user trust, and keeps each mail it takes with whether it came over TLS.
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using SmtpServer;
using SmtpServer.Protocol;
using SmtpServer.Storage;

public class Smtp : MessageStore
{
    public readonly ConcurrentQueue<(MimeMessage mail, bool secure)> received = new ConcurrentQueue<(MimeMessage, bool)>();
    readonly SmtpServer.SmtpServer server;

    public Smtp(int port)
    {
        ISmtpServerOptions options = new SmtpServerOptionsBuilder().ServerName("127.0.0.1")
            .Endpoint(endpoint => endpoint.Endpoint(new IPEndPoint(IPAddress.Loopback, port)).Certificate(Certificate())).Build();
        SmtpServer.ComponentModel.ServiceProvider services = new SmtpServer.ComponentModel.ServiceProvider();
        services.Add(this);
        server = new SmtpServer.SmtpServer(options, services);
        server.StartAsync(CancellationToken.None);
    }

    public void Stop()
    {
        server.Shutdown();
    }

    public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
    {
        MimeMessage mail = MimeMessage.Load(new MemoryStream(buffer.ToArray()));
        received.Enqueue((mail, context.Pipe.IsSecure));
        Console.WriteLine("Mail " + (context.Pipe.IsSecure ? "over TLS" : "in plain text") + " from " + mail.From + " to " + mail.To + ": " + mail.Subject + ": "
            + mail.HtmlBody + " attachments: " + string.Join(", ", mail.Attachments.Select(attachment => attachment.ContentType.Name)));
        // Every mail is answered OK and kept here; none is delivered on to its recipients, as a
        // real mail server would.
        return Task.FromResult(SmtpResponse.Ok);
    }

    static X509Certificate2 Certificate()
    {
        using X509Store mine = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        mine.Open(OpenFlags.ReadWrite);
        X509Certificate2 made = mine.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=MailServices", false).FirstOrDefault();
        if (made == null)
        {
            CertificateRequest request = new CertificateRequest("CN=MailServices", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
            names.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(names.Build());
            made = X509CertificateLoader.LoadPkcs12(request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(10)).Export(X509ContentType.Pfx), null, X509KeyStorageFlags.PersistKeySet);
            mine.Add(made);
            using X509Store trusted = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            trusted.Open(OpenFlags.ReadWrite);
            trusted.Add(X509CertificateLoader.LoadCertificate(made.RawData));
        }
        return made;
    }
}
