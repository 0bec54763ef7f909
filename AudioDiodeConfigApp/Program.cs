using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AudioDiodeConfigApp.Views;
using Views.Presenters.AudioDiodeConfig;

[assembly: InternalsVisibleTo("Tests")]

namespace AudioDiodeConfigApp
{
    static class Program
    {
        /// <summary>
        /// Start argument for working without a device: the port list then offers DummyCOM.
        /// </summary>
        private const string NoDeviceArgument = "-nodevice";

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateView(args));
        }

        /// <summary>
        /// The main window joined with its presenter, which lives as long as the window's events
        /// hold it.
        /// </summary>
        internal static FormAudioDiode CreateView(string[] args)
        {
            var view = new FormAudioDiode { NoDevice = args.Contains(NoDeviceArgument) };
            new AudioDiodeConfigPresenter(view);
            return view;
        }
    }
}
