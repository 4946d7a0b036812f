// Replaces the mailing-list service on this machine, for the one call that the game makes:
// POST /3.0/lists/{list}/members with an "apikey" Authorization header and a JSON body. Each list's
// members are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class MailingList
{
    public readonly Dictionary<string, HashSet<string>> members = new Dictionary<string, HashSet<string>>();
    readonly HttpListener listener = new HttpListener();

    public MailingList(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context = await listener.GetContextAsync();
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            (int status, string answer) = path.Length == 4 && path[0] == "3.0" && path[1] == "lists" && path[3] == "members" && context.Request.HttpMethod == "POST"
                ? Subscribe(path[2], context.Request.Headers["Authorization"], body)
                : (404, "{\"title\":\"Resource Not Found\"}");
            Console.WriteLine("List " + string.Join("/", path) + " took " + body + " and answered " + status + " " + answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
        }
    }

    (int, string) Subscribe(string list, string authorization, string body)
    {
        // Any text after "apikey " passes in this stub, while the real service refuses a key that
        // is not valid.
        if (authorization == null || !authorization.StartsWith("apikey "))
        {
            return (401, "{\"title\":\"API Key Missing\"}");
        }
        string email = null;
        try
        {
            email = JsonDocument.Parse(body).RootElement.GetProperty("email_address").GetString();
        }
        catch (Exception)
        {
        }
        if (email == null || !MailAddress.TryCreate(email, out _))
        {
            return (400, "{\"title\":\"Invalid Resource\"}");
        }
        lock (members)
        {
            // Any list id is made on first use here, while the real service rejects a list it does
            // not know.
            if (!members.TryAdd(list, new HashSet<string> { email }) && !members[list].Add(email))
            {
                return (400, "{\"title\":\"Member Exists\"}");
            }
        }
        return (200, JsonSerializer.Serialize(new { email_address = email, status = "subscribed", list_id = list }));
    }
}
