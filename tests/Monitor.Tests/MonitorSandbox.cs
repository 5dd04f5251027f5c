using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CampaignServiceStandIn;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TestSupport;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// A temp HOME holding the settings files the add-in would write (services urls pointing at the campaign
    /// service stand-in started here, licence info, installation id, startup info), and a way to run a job in it.
    /// </summary>
    internal sealed class MonitorSandbox : IDisposable
    {
        public static readonly Guid InstallationId = Guid.Parse("0c9a7b7e-3f5d-4d8b-9c1e-2a6f4e8d1b23");

        public string Home { get; } = ProgramRunner.NewHome();
        public string Settings => Path.Combine(Home, "Torsavan Timeline", "Settings");
        public CampaignService Service { get; } = new CampaignService().Start();
        public string NotificationLog => Path.Combine(Home, "notificationui.txt");
        public string PostedMessages => Path.Combine(Home, "posted-messages.txt");
        public string Screen { get; set; } = "1920x1080";

        public MonitorSandbox()
        {
            Directory.CreateDirectory(Settings);
            Write("ServicesUrls.json", new JObject
            {
                ["ClientBaseUrl"] = Service.BaseUrl,
                ["MonitoringBaseUrl"] = Service.BaseUrl,
                ["ClientApiAuthorizationKey"] = Service.ClientKey,
                ["MonitoringApiUploadEndpointAuthorizationKey"] = Service.UploadKey,
                ["MonitoringApiUploadManyEndpointAuthorizationKey"] = Service.UploadManyKey,
            });
            Write("LicenseInfo.json", new JObject
            {
                ["AnonymizedId"] = "hashed-licence-7",
                ["LicenseType"] = "Free",
                ["ExpirationDateUtc"] = new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc),
            });
            File.WriteAllText(SettingsFile("InstallationId.txt"), InstallationId.ToString());
            Write("AddinStartupInfo.json", new JObject { ["LoadedTimestamp"] = DateTime.Now, ["IsFirstRun"] = false });
            Service.AddImage("banner.png", Png());
        }

        public string SettingsFile(string name) => Path.Combine(Settings, "Zenmerio." + name);

        public void Write(string name, JToken json) => File.WriteAllText(SettingsFile(name), json.ToString());

        public JToken Read(string name) => File.Exists(SettingsFile(name)) ? JToken.Parse(File.ReadAllText(SettingsFile(name))) : null;

        public string[] ReadLines(string path) => File.Exists(path) ? File.ReadAllLines(path) : new string[0];

        /// <summary>A campaign as the service sends it; its image is the stand-in's banner unless given.</summary>
        public JObject Campaign(Guid id, int priority, string trigger, int endsInDays = 30, string image = null) => new JObject
        {
            ["Id"] = id,
            ["EndDateUtc"] = DateTime.UtcNow.Date.AddDays(endsInDays),
            ["Priority"] = priority,
            ["Trigger"] = trigger,
            ["NotificationMethod"] = "Popup",
            ["MessageWindowSizePercentage"] = 80,
            ["UIDefinition"] = new JObject
            {
                ["H1Text"] = "Plan \"big\" things " + priority,
                ["H2Text"] = "Offer " + id,
                ["ImageUri"] = image ?? Service.BaseUrl + "images/banner.png",
                ["ActionUri"] = "https://www.example.com/offer?id=" + id,
            },
        };

        public static byte[] Png()
        {
            using (var bitmap = new Bitmap(4, 4))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Runs a job in the JobHost with HOME set here; after it ran, waits for doneWhen (or a short while),
        /// then lets the host end.
        /// </summary>
        public void Run(string job, Func<bool> doneWhen = null)
        {
            var info = new ProcessStartInfo("mono", $"\"{ProgramRunner.OutputPath("Monitor.Tests.exe")}\" {job}")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Home,
            };
            info.EnvironmentVariables["HOME"] = Home;
            info.EnvironmentVariables["TMPDIR"] = Home;
            info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            info.EnvironmentVariables.Remove("XDG_DATA_HOME");
            info.EnvironmentVariables["NOTIFICATIONUI_STANDIN_LOG"] = NotificationLog;
            info.EnvironmentVariables["USER32_STANDIN_MESSAGES"] = PostedMessages;
            info.EnvironmentVariables["MONITOR_TESTS_SCREEN"] = Screen;
            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                var ran = Task.Run(() =>
                {
                    string line;
                    do line = process.StandardOutput.ReadLine();
                    while (line != null && !line.StartsWith("ran "));
                    return line;
                });
                try
                {
                    if (!ran.Wait(30000) || ran.Result != "ran " + job.Split(' ')[0])
                        Assert.Fail($"{job}: {(ran.IsCompleted ? ran.Result : "no answer")}\n{(process.WaitForExit(5000) ? error.Result : "")}");
                    var until = DateTime.UtcNow.AddSeconds(doneWhen == null ? 0.3 : 30);
                    while (DateTime.UtcNow < until && !Done(doneWhen))
                        Thread.Sleep(50);
                }
                finally
                {
                    process.StandardInput.Close();
                    if (!process.WaitForExit(30000))
                    {
                        process.Kill();
                        process.WaitForExit();
                    }
                }
                Assert.Equal(0, process.ExitCode);
            }
        }

        /// <summary>A settings file caught while the job rewrites it does not parse yet: not done.</summary>
        private static bool Done(Func<bool> doneWhen)
        {
            try { return doneWhen?.Invoke() ?? false; }
            catch (JsonReaderException) { return false; }
        }

        public void Dispose()
        {
            Service.Dispose();
            try { Directory.Delete(Home, true); } catch (IOException) { }
        }
    }
}
