/*
 * Stand-in for the campaign and monitoring service (see CampaignService.cs), as a program:
 *   CampaignServiceStandIn.exe [--port N] [--data FOLDER]
 * loads FOLDER/campaigns.json (an array of campaigns) and every FOLDER/*.png as an image (default: the
 * data folder beside the program), prints the services urls file the monitor needs to reach it, logs each
 * request, and serves until Enter is pressed or standard input ends.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CampaignServiceStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var port = 0;
            var data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
            }
            using (var service = new CampaignService { Log = Console.WriteLine })
            {
                var campaigns = Path.Combine(data, "campaigns.json");
                if (File.Exists(campaigns))
                    foreach (var campaign in JArray.Parse(File.ReadAllText(campaigns)))
                        service.AddCampaign((JObject)campaign);
                if (Directory.Exists(data))
                    foreach (var image in Directory.GetFiles(data, "*.png"))
                        service.AddImage(Path.GetFileName(image), File.ReadAllBytes(image));
                service.Start(port);
                Console.WriteLine($"Campaign service stand-in on {service.BaseUrl}");
                Console.WriteLine("Zenmerio.ServicesUrls.json:");
                Console.WriteLine(JsonConvert.SerializeObject(new
                {
                    ClientBaseUrl = service.BaseUrl,
                    MonitoringBaseUrl = service.BaseUrl,
                    ClientApiAuthorizationKey = service.ClientKey,
                    MonitoringApiUploadEndpointAuthorizationKey = service.UploadKey,
                    MonitoringApiUploadManyEndpointAuthorizationKey = service.UploadManyKey,
                }, Formatting.Indented));
                Console.ReadLine();
            }
            return 0;
        }
    }
}
