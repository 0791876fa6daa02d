using System;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using Microsoft.VisualBasic.ApplicationServices;


namespace FileCoder
{
    /// <summary>
    /// This class takes care of ensuring that there is only a single instance of our program.
    /// This class inherits from WindowsFormsApplicationBase from Microsoft.VisualBasic which takes care of
    /// single instance test. Also, this can pass command line arguments of the duplicate instance to the one
    /// that is already running.
    /// </summary>
    public sealed class SingleInstanceManager : WindowsFormsApplicationBase
    {
        /// <summary>
        /// Main entry point.
        /// </summary>
        /// <param name="args">Arguments to main.</param>
        [STAThread]
        public static void Main(string[] args)
        {
            // WindowsFormsApplicationBase performs the single-instance check; Run returns when the
            // application ends.
            SingleInstanceManager manager = new SingleInstanceManager();
            manager.Run(args);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SingleInstanceManager()
        {
            // A second launch hands its command line to OnStartupNextInstance in this process
            // instead of starting a new app.
            this.IsSingleInstance = true;
        }

        /// <summary>
        /// OnStartup is called when the first instance of our program is created.
        /// If we return false from this function, it will
        /// stop the instance being created.
        /// </summary>
        /// <param name="e">Provides data for the event.</param>
        /// <returns>False if we want to stop the instance being created.</returns>
        [STAThread]
        protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs e)
        {
            // Create our custom instance of our Window class.
            this.App = new FCApplication();
            lock (App)
            {
                // Run the application.
                this.App.Run();
                // return false if we do not allow to continue creating instance.
            }
            return false;
        }

        /// <summary>
        /// Уже существует другой экземпляр приложения и были вызваны аргументы командной строки
        /// Здесь нам нужно показать существующей программе новые аргументы командной строки и отобразить ее 
        /// на переднем плане
        /// </summary>
        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            try
            {
                // Передать в класс аргументы команой строки нового экземпляра программы
                App.ProcessArgs(eventArgs.CommandLine, false);
                base.OnStartupNextInstance(eventArgs);

                // отобразить и активировать окно
                App.MyWindow.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(() =>
                {

                    App.MyWindow.Show();
                    App.MyWindow.Activate();
                    App.MyWindow.WindowState = WindowState.Normal;
                    
                })
                );

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// ЭТо наша реализация класса
        /// </summary>
        public FCApplication App { get; private set; }
    }
}
