/*
 * Reads the installation GUID from the file at the InstallationIdFileLocation config key. A
 * missing file, a read error or content that isn't a GUID all give None rather than an exception.
 */
using Optional;
using System;
using System.IO;
using Zenmerio.Framework.Contracts;

namespace Monitor.InstallationId
{
    internal class InstallationIdReader : Framework.Contracts.IInstallationIdReader
    {
        private readonly IAppConfig _appConfig;

        public InstallationIdReader(IAppConfig appConfig) 
        {
            _appConfig = appConfig;
        }

        public Option<Guid> Read()
        {
            string fullPath = _appConfig.Files["InstallationIdFileLocation"];
            // The existence check handles the common missing-file case. TryRead still catches
            // errors such as the file vanishing or being locked after the check.
            return File.Exists(fullPath) ?
                      TryRead(fullPath) : 
                      Option.None<Guid>();                                   
        }

        private Option<Guid> TryRead(string fileFullPath) 
        {
            try 
            {
                var content = File.ReadAllText(fileFullPath);
                var result = Guid.Empty;
                return Guid.TryParse(content, out result) ?
                    Option.Some(result) :
                    Option.None<Guid>();
            }
            catch(Exception)
            {
                return Option.None<Guid>();
            }
        }
    }
}
