/*
 * Gets webinar settings as a DTO and sets them by key; the reader and writer exchange the raw
 * settings as string-to-object dictionaries.
 */
using System.Collections.Generic;

namespace Foundation.Contracts.Webinars;
public interface IWebinarsUserSettings
{
    public WebinarsUserSettingsDto Get();
    public void Set(string key, object value);
}

public interface IWebinarsUserSettingsReader
{
    public Dictionary<string, object> Read();
}

public interface IWebinarsUserSettingsWriter
{
    public void Write(Dictionary<string, object> data);
}
