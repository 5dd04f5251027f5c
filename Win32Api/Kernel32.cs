namespace Win32Api
{
    public static partial class Kernel32
    {
    }
}
