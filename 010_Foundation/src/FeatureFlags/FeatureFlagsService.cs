/*
 * Decides whether named feature flags are on by combining two sources kept in one per-application
 * folder under local application data. The first source is the names of local *.json entries, each
 * of which forces its flag on; the second is a cached remote snapshot of flag values.
 * Builder.Build finds and creates the folder, collects the local names and loads the cache. After
 * that, ApplyRemoteFlags swaps in a new remote map and rewrites the cache, while IsFlagEnabled
 * reads both sources with local names taking precedence.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Foundation.FeatureFlags
{
	/// <summary>
	/// Local feature flags: merge of optional per-flag JSON under LocalApplicationData\{app}\Settings\FeatureFlags
	/// and the cached remote flag snapshot file in that same directory.
	/// </summary>
	public class FeatureFlagsService
	{
		/// <summary>
		/// Skipped during the local scan by a case-insensitive name match, so the cache itself
		/// never counts as a local override.
		/// </summary>
		public const string RemoteFlagsCacheFileName = "amplitude-flags-cache.json";

		private static readonly ILog Log = LogManager.GetLogger(typeof(FeatureFlagsService));

		/// <summary>
		/// Shape of the cache file: TryWriteCache writes it with camelCase names and the loader
		/// reads it back case-insensitively; Version is written as 1 and ignored on load.
		/// </summary>
		private sealed class CacheDto
		{
			public int Version { get; set; }

			/// <summary>Flag keys with their boolean values from the remote snapshot.</summary>
			public Dictionary<string, bool> Flags { get; set; }
		}

		public class Builder
		{
			private string _applicationName;

			public Builder WithApplicationName(string applicationName)
			{
				this._applicationName = applicationName;
				return this;
			}

			/// <summary>
			/// Throws when the name is null or empty; otherwise the service it returns has already
			/// created the folder and read the local names and cache, so Build touches the file
			/// system.
			/// </summary>
			public FeatureFlagsService Build()
			{
				if (string.IsNullOrEmpty(this._applicationName))
				{
					throw new InvalidOperationException("Application name must be provided via WithApplicationName()");
				}

				var service = new FeatureFlagsService();
				service.LoadFromApplicationSettings(this._applicationName);
				return service;
			}
		}

		private string _featureFlagsDirectory;
		/// <summary>
		/// Keys come from file names and match ordinally, so dark-mode.json turns on dark-mode but
		/// not Dark-Mode.
		/// </summary>
		private HashSet<string> _localOnKeys = new HashSet<string>(StringComparer.Ordinal);
		/// <summary>
		/// Only ever replaced as a whole and never changed after it is published, so a reader
		/// holding the old reference still sees a complete map.
		/// </summary>
		private volatile Dictionary<string, bool> _remoteFlags = new Dictionary<string, bool>(StringComparer.Ordinal);
		/// <summary>
		/// Lets only one caller at a time write the shared .tmp file and swap it into place.
		/// </summary>
		private readonly object _cacheWriteLock = new object();

		public FeatureFlagsService()
		{
		}

		/// <summary>
		/// Process-wide instance slot; nothing in this class assigns it, so it stays null until a
		/// caller sets it.
		/// </summary>
		public static FeatureFlagsService Current { get; set; }

		/// <summary>
		/// Returns true only if the flag value is explicitly <c>true</c> from either local *.json or the remote snapshot (local wins).
		/// </summary>
		public bool IsFlagEnabled(string flagName)
		{
			if (string.IsNullOrEmpty(flagName))
			{
				return false;
			}

			string source;
			bool value;
			// Reads the volatile field once so the null check and the lookup use the same map,
			// even if ApplyRemoteFlags swaps it in between.
			var remoteFlags = _remoteFlags;
			// A local file can only force a flag on: with dark-mode.json present and remote
			// dark-mode=false, the result is true.
			if (_localOnKeys.Contains(flagName))
			{
				source = "local-override";
				value = true;
			}
			else if (remoteFlags != null && remoteFlags.TryGetValue(flagName, out var remoteVal))
			{
				source = "remote";
				value = remoteVal;
			}
			else
			{
				source = "default-off";
				value = false;
			}

			Log.Debug(
				$"[FeatureFlags] flags-eval-v2: flag={flagName} value={value} source={source}");
			return value;
		}

		/// <summary>
		/// Replaces the remote snapshot and writes it to the cache file.
		/// </summary>
		public void ApplyRemoteFlags(IReadOnlyDictionary<string, bool> values)
		{
			// Copying means later changes by the caller cannot alter the published map; null input
			// yields an empty map that clears all remote flags, and empty keys are dropped.
			var copy = new Dictionary<string, bool>(StringComparer.Ordinal);
			if (values != null)
			{
				foreach (var kvp in values)
				{
					if (!string.IsNullOrEmpty(kvp.Key))
					{
						copy[kvp.Key] = kvp.Value;
					}
				}
			}

			// The map is published before the write, so a failed write still leaves the new values
			// in effect for this process.
			this._remoteFlags = copy;
			this.TryWriteCache(copy);
			this.LogSnapshot("apply-remote");
		}

		private void LoadFromApplicationSettings(string applicationName)
		{
			var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			this._featureFlagsDirectory = Path.Combine(localAppData, applicationName, "Settings", "FeatureFlags");
			// Creates the folder if it is absent, so the existence check below normally passes
			// even on first run.
			Directory.CreateDirectory(this._featureFlagsDirectory);

			this._localOnKeys = new HashSet<string>(StringComparer.Ordinal);
			Log.Info("[FeatureFlags] directory: " + this._featureFlagsDirectory);

			if (Directory.Exists(this._featureFlagsDirectory))
			{
				// Only entry names are used and file contents are never read, so an empty
				// beta.json turns on beta; directories whose names end in .json are picked up as
				// well.
				foreach (var fileName in Directory.EnumerateFileSystemEntries(this._featureFlagsDirectory, "*.json"))
				{
					if (string.Equals(Path.GetFileName(fileName), RemoteFlagsCacheFileName, StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}

					var key = Path.GetFileNameWithoutExtension(fileName);
					this._localOnKeys.Add(key);
				}

				var cachePath = Path.Combine(this._featureFlagsDirectory, RemoteFlagsCacheFileName);
				if (File.Exists(cachePath))
				{
					try
					{
						var json = File.ReadAllText(cachePath);
						// Case-insensitive matching lets the camelCase version and flags names
						// written by TryWriteCache bind to Version and Flags.
						var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
						var dto = JsonSerializer.Deserialize<CacheDto>(json, options);
						// A missing, null or empty flags object leaves the initial empty remote
						// map in place.
						if (dto?.Flags != null && dto.Flags.Count > 0)
						{
							var map = new Dictionary<string, bool>(StringComparer.Ordinal);
							foreach (var kvp in dto.Flags)
							{
								if (!string.IsNullOrEmpty(kvp.Key))
								{
									map[kvp.Key] = kvp.Value;
								}
							}

							this._remoteFlags = map;
						}
					}
					catch (Exception ex)
					{
						// Any read or parse failure leaves the remote flags empty, so every flag
						// not forced on locally evaluates false.
						Log.Warn($"[FeatureFlags] Could not read cache (keeping defaults off): {ex.Message}");
					}
				}

				this.LogSnapshot("startup");
			}
		}

		/// <summary>Called after log4net is configured so this line is not dropped before initialization.</summary>
		public void LogStartupSnapshot()
		{
			this.LogSnapshot("post-logger-init");
		}

		private void LogSnapshot(string source)
		{
			// Keys are sorted so that snapshot lines stay comparable; remote flags b=true and
			// a=false print as a=off, b=on.
			var localPart = _localOnKeys.Count == 0
				? "(none)"
				: string.Join(", ", _localOnKeys.OrderBy(static k => k));

			var remote = _remoteFlags;
			var remotePart = remote == null || remote.Count == 0
				? "(none)"
				: string.Join(", ", remote.OrderBy(static p => p.Key)
					.Select(static p => p.Key + "=" + (p.Value ? "on" : "off")));

		Log.Info($"[FeatureFlags] source={source} local-overrides=[{localPart}] remote=[{remotePart}]");
	}

		private void TryWriteCache(Dictionary<string, bool> map)
		{
			lock (this._cacheWriteLock)
			{
				try
				{
					var path = Path.Combine(this._featureFlagsDirectory, RemoteFlagsCacheFileName);
					// Writing to a side file and then replacing or moving it means the cache path
					// holds either the old or the new complete content, never a half-written one.
					var tmp = path + ".tmp";
					var dto = new CacheDto { Version = 1, Flags = map };
					var opts = new JsonSerializerOptions
					{
						WriteIndented = true,
						PropertyNamingPolicy = JsonNamingPolicy.CamelCase
					};
					var json = JsonSerializer.Serialize(dto, opts);
					File.WriteAllText(tmp, json);
					if (File.Exists(path))
					{
						// File.Replace needs the destination to exist, so the first write takes
						// the Move branch instead.
						File.Replace(tmp, path, null, ignoreMetadataErrors: true);
					}
					else
					{
						File.Move(tmp, path);
					}
				}
				catch
				{
					// best-effort: in-memory map still applies
				}
			}
		}
	}
}
