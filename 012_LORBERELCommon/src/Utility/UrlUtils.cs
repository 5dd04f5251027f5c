/*
 * Checks that a URL answers an HTTP GET with a status from 100 to 400, returning true or throwing;
 * it never returns false.
 */
using System;
using System.Net;

namespace LORBEREL.Common.Utility
{
    public static class UrlUtils
    {

        public static bool IsLicenseServerUrlAccessible(this string url)
        {
            if (WebRequest.Create(url) is HttpWebRequest req)
            {
                req.Method = "GET";
                // GetResponse itself throws WebException for error statuses, so the range check
                // below sees only the responses it returns.
                if (req.GetResponse() is HttpWebResponse res)
                {
                    res.Close();
                    var statusValue = (int) res.StatusCode;
                    if (statusValue >= 100 && statusValue <= 400)
                    {
                        return true;
                    }
                }
            }
            throw new InvalidOperationException($"Cannot check for this url ({url}) availability");
        }
    }
}
