using System.Runtime.InteropServices;
using System.Text;

namespace Win32Api
{
    public static class Msi
    {
        /// <summary>Returns the INSTALLSTATE of a Windows Installer component and writes the path of its key
        /// file into lpPathBuf (INSTALLSTATE_UNKNOWN -1 and INSTALLSTATE_ABSENT 2: not installed).</summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiLocateComponentW")]
        public static extern int MsiLocateComponent(string szComponent, StringBuilder lpPathBuf, ref uint pcchBuf);
    }
}
