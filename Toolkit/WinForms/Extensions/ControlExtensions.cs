using System.Windows.Forms;

namespace Toolkit.WinForms.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs code on the thread that owns the control, waiting for it to finish; on that thread
        /// itself the code runs at once.
        /// </summary>
        public static void UIThread(this Control control, MethodInvoker code)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(code);
                return;
            }
            code();
        }
    }
}
