/*
 * Stand-in for NotificationUI.exe, the pop-up that shows a campaign (the monitor, 011, starts it beside
 * itself with --CampaignId --ClientId --H1Text --H2Text --ImageUrl --ImageLocalPath --ActionUrl). It shows
 * nothing: it prints the arguments it got, one a line, and appends the same lines to the file that the
 * environment variable NOTIFICATIONUI_STANDIN_LOG names, when it is set.
 */
using System;
using System.IO;
using System.Linq;

namespace NotificationUI
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var lines = new[] { $"NotificationUI.exe started with {args.Length} arguments:" }.Concat(args).ToArray();
            foreach (var line in lines)
                Console.WriteLine(line);
            var log = Environment.GetEnvironmentVariable("NOTIFICATIONUI_STANDIN_LOG");
            if (!string.IsNullOrEmpty(log))
                File.AppendAllLines(log, lines);
            return 0;
        }
    }
}
