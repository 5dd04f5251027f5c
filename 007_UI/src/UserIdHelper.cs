using System;
using System.IO;
using UI.Telemetry.Amplitude;
using WixToolset.BootstrapperApplicationApi;
using Telemetry = UI.Telemetry;

/// <summary>
/// Helper class for extracting the Partner Link Tracking ID GUID from bootstrapper filenames.
/// The pattern ID is embedded in the bootstrapper EXE filename as a URL-safe encoded GUID.
/// 
/// Pattern ID is used as userId in telemetry for setup analytics.
/// If it is not found in the filename, the tracking ID service is asked, and
/// as a last resort the ID saved by an earlier run is read from disk.
/// </summary>
public static class UserIdHelper
{
    /// <summary>
    /// Current userId/trackingId for this session
    /// </summary>
    public static string UserId { get; private set; } 

    /// <summary>
    /// Resolves to the roaming AppData folder of the current user.
    /// </summary>
    private static readonly string AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
    private static readonly string TorsavanTimelineSettingsPath = Path.Combine(AppDataPath, "Torsavan Timeline");
    private static readonly string UserIdFilePath = Path.Combine(TorsavanTimelineSettingsPath, "user.id");
    private static IEngine BootstrapperApplicationEngine { get; set; } 

    /// <summary>
    /// Helper method to safely log messages; does nothing if Engine is null
    /// </summary>
    private static void LogMessage(LogLevel logLevel, string message)
    {
        // The null-conditional makes logging a no-op until Init has stored the engine.
        BootstrapperApplicationEngine?.Log(logLevel, message);
    }

    /// <summary>
    /// Extracts the Partner Link Tracking ID from the bootstrapper filename
    /// Returns null if not available
    /// </summary>
    private static string ExtractUserIdFromBootStrapper()
{
    try
    {
        LogMessage(LogLevel.Verbose, "ExtractUserIdFromBootStrapper called");

        // WixBundleOriginalSource holds the path the bundle was launched from, so the downloaded
        // file name survives even when the engine runs from a cached copy.
        string bootStrapperAppFilePath = BootstrapperApplicationEngine.GetVariableString("WixBundleOriginalSource");

        LogMessage(LogLevel.Verbose, "File Name = " + bootStrapperAppFilePath);

// Extract patternid from filename URL-safe encoded GUID
        return GuidUrlSafeEncoder.ExtractUrlSafeGuidFromFilename(bootStrapperAppFilePath);
    }
    catch (Exception ex)
    {
        // Any failure, including an engine that is still null, falls back to null so Init can try
        // other sources.
        LogMessage(LogLevel.Error, ex.ToString());
        Telemetry.SetupTelemetry.ReportSetupHandledException(ex, "Unknown", "ExtractUserIdFromBootStrapper");
        SetupAmplitude.ReportSetupHandledException(ex, "ExtractUserIdFromBootStrapper");
        return null;
    }
}

    public static void Init(IEngine bootstrapperApplicationEngine)
    {
        // The engine is not stored yet, so this message is never logged.
        LogMessage(LogLevel.Verbose, "Init called");
        
        BootstrapperApplicationEngine = bootstrapperApplicationEngine;

        try
        {
            // Order of sources: file name first, then the tracking ID service, then the saved
            // file.
            UserId = ExtractUserIdFromBootStrapper();

            LogMessage(LogLevel.Verbose, "Retrieved from ExtractUserIdFromBootStrapper: " + UserId + " ");

            //if pattern is not found then get tracking id from PES
            if (string.IsNullOrWhiteSpace(UserId))
            {
                // Runs only when the file name gave no usable ID; its result may still be empty.
                UserId = UI.Telemetry.EmailExplorer.GetTrackingIdFromPes(BootstrapperApplicationEngine.GetVariableString("TrackingIdGeneratorService"));
                LogMessage(LogLevel.Verbose, "Retrieved from GetTrackingIdFromPes: " + UserId + "  for " + Telemetry.EmailExplorer.emailAddress);
            }
            
            // A non-empty ID from either live source overwrites the saved file, so the latest run
            // wins.
            if (!string.IsNullOrWhiteSpace(UserId))
            {
                // Verify directory exists
                if (!Directory.Exists(TorsavanTimelineSettingsPath))
                {
                    Directory.CreateDirectory(TorsavanTimelineSettingsPath);
                }


                // WriteAllText replaces any earlier contents rather than appending.
                File.WriteAllText(UserIdFilePath, UserId);

                LogMessage(LogLevel.Verbose, $"Extracted pattern ID: {UserId} and saved to: {UserIdFilePath}");
            }
            else
            {
                // Read the ID saved by an earlier run, else null
                UserId = ReadTrackingIdFromFile();
            }
        }
        catch (Exception ex)
        {
            // Any failure here, including a failed write after an ID was found, discards that ID
            // and falls back to the saved file.
            LogMessage(LogLevel.Error, "Error extracting pattern ID from process name: " + ex.Message);
            Telemetry.SetupTelemetry.ReportSetupHandledException(ex, "Unknown", "Init");
            SetupAmplitude.ReportSetupHandledException(ex, "Init");


			// Read the ID saved by an earlier run, else null
			UserId = ReadTrackingIdFromFile();
        }
    }

    /// <summary>
    /// Reads the tracking ID saved by an earlier run
    /// Returns null if the file is missing or unreadable
    /// </summary>
    private static string ReadTrackingIdFromFile()
    {
        try
        {
            LogMessage(LogLevel.Verbose, "ReadTrackingIdFromFile init");

            // A missing file gives null, logged as an error.
            if (File.Exists(UserIdFilePath))
            {
                // At most 32 chars are read, enough for a 22-char encoded ID or a 32-char hex ID;
                // anything longer is truncated.
                char[] charArray = new char[32];
                int chars;

                using (StreamReader reader = new StreamReader(UserIdFilePath))
                {
                    chars = reader.Read(charArray, 0, 32);
                }

                // Only the chars actually read are used, then trimmed, so trailing newlines or
                // spaces in the file are dropped.
                string extractedUserId = new string(charArray, 0, chars).Trim();

                LogMessage(LogLevel.Verbose, $"Extracted pattern ID: {extractedUserId} from {UserIdFilePath}");

                return extractedUserId;
            }
            else
            {
                LogMessage(LogLevel.Error, $"User ID file not found: {UserIdFilePath}");
                return null;
            }
        }
        catch (Exception ex)
        {
            LogMessage(LogLevel.Error, "Error reading user ID from file: " + ex.Message);
            Telemetry.SetupTelemetry.ReportSetupHandledException(ex, "Unknown", "ReadTrackingIdFromFile");
            SetupAmplitude.ReportSetupHandledException(ex, "ReadTrackingIdFromFile");
            return null;
        }
    }
}
