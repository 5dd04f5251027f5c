/*
 * Lists activation outcomes as ints, from Succeeded at 0 to ActivationsExceeded at 7.
 */
namespace Foundation.LicenseSystem.Legacy;

public enum ActivationStatus : int
{
    Succeeded,
    Failed,
    Expired,
    Disabled,
    InvalidProductKeyString,
    Old2012ProductKey,
    Old2013ProductKey,
    ActivationsExceeded
}
