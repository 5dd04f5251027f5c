namespace GalleNex.Diagnostics
{
    /// <summary>
    /// The sign-in tenant the window's picker selects; B2CProdSettings derives every value from it.
    /// </summary>
    public enum TenantMode
    {
        AzureAdB2C,
        Entra
    }
}
