using System;
using System.Windows.Forms;

namespace MinLMExplorer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var form = new MainForm();
            // The presenter is not stored; it stays alive through the handlers it attaches to the
            // form's events.
            new Presenter(form);

            Application.Run(form);
        }
    }
}
