/*
 * Sends an HTML email over SMTP as a Unity coroutine. SendMailRoutine builds the message, starts
 * an asynchronous send, then polls a shared flag each second until the Complete callback sets it
 * and records any error, which the routine checks after disposing the client and message.
 */
using System.Collections;
using UnityEngine;
using System.Net.Mail;
using System.Net;
using System.ComponentModel;

public class SendGridController : MonoBehaviour
{
    private bool sendCompleted;
    private System.Exception sendError;
    private readonly string apiKey = "YOUR_SENDGRID_API_KEY";
    public string smtpHost = "smtp.sendgrid.net";
    public int smtpPort = 587;

    /// <summary>
    /// Returning the Coroutine lets a caller yield on it until the send finishes.
    /// </summary>
    public Coroutine SendMail(string from, string displayName, string[] to, string subject, string body, Attachment[] attachments = null)
    {

        return StartCoroutine(SendMailRoutine(from, displayName, to, subject, body, attachments));
    }

    IEnumerator SendMailRoutine(string from, string displayName, string[] to, string subject, string body, Attachment[] attachments = null)
    {
        // Cleared so the wait loop does not exit on a flag left set by an earlier send.
        sendCompleted = false;

        MailMessage mail = new MailMessage
        {
            From = new MailAddress(from, displayName),
            Subject = subject,
            Body = body,
            IsBodyHtml = true
        };

        foreach (string address in to)
        {
            mail.To.Add(address);
        }

        //If there are any attachments we add them to the email
        if (attachments != null && attachments.Length > 0)
        {
            foreach (Attachment attachment in attachments)
            {
                mail.Attachments.Add(attachment);
            }
        }
        // Authenticates with the fixed user name "apikey" and the key as password, with SSL
        // enabled.
        SmtpClient client = new SmtpClient(smtpHost, smtpPort)
        {
            Credentials = new NetworkCredential("apikey", apiKey),
            EnableSsl = true
        };


        client.SendCompleted += new SendCompletedEventHandler(Complete);

        client.SendAsync(mail, "sampleToken");
        // Checked once per second, so completion can be noticed up to a second late.
        while (!sendCompleted)
        {
            yield return new WaitForSeconds(1);
        }
        client.Dispose();
        mail.Dispose();
        if (sendError == null)
        {
            print("Email sent!");
        }
    }

    private void Complete(object sender, AsyncCompletedEventArgs e)
    {
        // Check if there were any errors.
        if (e.Error != null)
        {
            print("Mail error: " + e.Error);
        }
        // The routine prints success only when this is null.
        sendError = e.Error;
        print("EventArgs userState: " + e.UserState);
        sendCompleted = true;
    }
}
