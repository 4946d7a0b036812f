// Runs the replacements of the game's two mail servers on this machine and prints what each takes:
// SMTP on 127.0.0.1:2525 and the mailing list on http://127.0.0.1:8089/.
using System;
using System.Threading;

public static class Program
{
    public static void Main()
    {
        new Smtp(2525);
        new MailingList(8089);
        Console.WriteLine("SMTP on 127.0.0.1:2525, mailing list on http://127.0.0.1:8089/");
        Thread.Sleep(Timeout.Infinite);
    }
}
