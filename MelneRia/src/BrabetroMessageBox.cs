using System.Windows.Forms;

namespace MelneRia
{
    /// <summary>The product's message boxes.</summary>
    public static class BrabetroMessageBox
    {
        private const string Caption = "Torsavan Timeline";

        /// <summary>Shows an information message with an OK button and waits until the user closes it.</summary>
        public static void InfoMsg(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
