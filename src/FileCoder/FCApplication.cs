/*
 * Runs the WPF side of the program: it reads the command line, shows the main window and batches
 * files for encryption or decryption. On startup, a lone "-autorun" argument sets
 * GlobalValiables.mIsOS; other arguments go to ProcessArgs, as do arguments from later launches
 * through the ReadOnlyCollection overload. ProcessArgs adds each request to the shared mFileNames
 * dictionary and calls CreateThread. CreateThread starts one background worker at a time, guarded
 * by mIsThreading. The worker disables the buttons, waits, splits the queued names into "EN" and
 * "DE" groups and hands them to FCMain on the UI thread. It then clears the queue and frees the
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using EasyCrypter.Properties;


namespace FileCoder
{
    /// <summary>
    /// Тут создается окно и обрабатывается команданя строка
    /// </summary>
    public class FCApplication : Application
    {
        /// <summary>
        /// Само окно приложения
        /// </summary>
        public FCMain MyWindow { get; private set; }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public FCApplication()
        {
       
        }

        /// <summary>
        /// Sets mIsOS before FCMain is constructed.
        /// </summary>
        [STAThread]
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            IsOs(e.Args);

            MyWindow = new FCMain();
            lock (MyWindow)
            {
                MyWindow.Show();
                // Runs after MyWindow is assigned, because CreateThread locks on MyWindow and the
                // worker updates its controls; a null window would make the lock throw.
                ProcessArgs(e.Args, true);
                GlobalValiables.mFlag = true;
            }
        }

        /// <summary>
        /// Only a single argument equal to "-autorun" sets the flag; "-autorun" given with other
        /// arguments is treated as part of a file request.
        /// </summary>
        private void IsOs(String[] args)
        {
            if (args.Length == 1)
            {
                if (args[0] == "-autorun")
                {
                    GlobalValiables.mIsOS = true;
                }
            }

        }

        /// <summary>
        /// Обрабатывает агрументы командной строки и начинает операцию шифрования/дешифрования
        /// фаилов
        /// </summary>
        /// <param name="args">Аргументы коммандной строки</param>
        /// <param name="firstInstance">True - приложение запущено первый раз</param>
        public void ProcessArgs(string[] args, bool firstInstance)
        {
            // Fewer than two arguments queue nothing: at least one name plus a trailing mode are
            // required.
            if (args.Length >= 2)
            {
                lock (GlobalValiables.mFileNames)
                {
                    if (args.Length == 2)
                        GlobalValiables.mFileNames.Add(args[0], args[1]);
                    else
                    {
                        // Every argument but the last is joined with a space after each, so {"a",
                        // "b", "EN"} becomes the key "a b " with value "EN".
                        String names = "";
                        for (int i = 0; i < args.Length - 1; i++)
                        {
                            names += args[i] + " ";
                        }
                        // Dictionary.Add throws if the same key is already queued; in this
                        // overload the exception reaches the caller.
                        GlobalValiables.mFileNames.Add(names, args[args.Length - 1]);
                    }
                }
                CreateThread();
            }
        }


        /// <summary>
        /// Handles arguments forwarded from a later launch; it also checks "-autorun" itself, and
        /// its catch swallows every failure, including a duplicate key.
        /// </summary>
        internal void ProcessArgs(ReadOnlyCollection<String> args, bool firstInstance)
        {
            try
            {
                if (args.Count >= 2)
                {
                    lock (GlobalValiables.mFileNames)
                    {
                        if (args.Count == 2)
                            GlobalValiables.mFileNames.Add(args[0], args[1]);
                        else
                        {
                            String names = "";
                            for (int i = 0; i < args.Count - 1; i++)
                            {
                                names += args[i] + " ";
                            }
                            GlobalValiables.mFileNames.Add(names, args[args.Count - 1]);
                        }
                    }
                    CreateThread();
                }
                else if (args.Count == 1)
                {
                    if (args[0] == "-autorun")
                    {
                        GlobalValiables.mIsOS = true;
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        


        private void CreateThread()
        {
            lock (MyWindow)
            {
                if (!GlobalValiables.mIsThreading && GlobalValiables.mFileNames != null)
                {
                    // set flag for creating first thread
                    // then forbidden creating additional threads
                    GlobalValiables.mIsThreading = true;
                    ThreadStart ts = new ThreadStart(() =>
                    {
                        // Worker threads may not touch WPF controls, so the control changes are
                        // marshalled to the UI dispatcher.
                        Application.Current.Dispatcher.BeginInvoke(
                            DispatcherPriority.Normal, new ThreadStart(()=> 
                            { 
                                MyWindow.lblInfo.Content = EasyCrypter.Properties.Resources.Preparing; 
                                MyWindow.btnDecrypt.IsEnabled = false; 
                                MyWindow.btnEncrypt.IsEnabled = false;
                                MyWindow.mnDecrypt.IsEnabled = false;
                                MyWindow.mnEncrypt.IsEnabled = false;
                            }
                        ));

                        // While this worker sleeps, mIsThreading blocks new workers, so arguments
                        // from launches in the next ten seconds join the same batch.
                        Thread.Sleep(10000);


                        lock (GlobalValiables.mFileNames)
                        {
                            if (GlobalValiables.mFileNames.Count > 0)
                            {
                                // Keys are copied to an array so the filters below can run over a
                                // snapshot.
                                String[] keys = new String[GlobalValiables.mFileNames.Keys.Count];
                                GlobalValiables.mFileNames.Keys.CopyTo(keys, 0);
                                // Only the values "EN" and "DE" are acted on; entries with any
                                // other mode are dropped by the Clear below.
                                String[] enKeys = Array.FindAll(keys, k => GlobalValiables.mFileNames[k] == "EN");
                                String[] deKeys = Array.FindAll(keys, k => GlobalValiables.mFileNames[k] == "DE");

                                if (enKeys.Length > 0)
                                {
                                    Application.Current.Dispatcher.BeginInvoke(
                                        DispatcherPriority.Background, new ThreadStart(() => MyWindow.Encryption(enKeys)));
                                }
                                if (deKeys.Length > 0)
                                    Application.Current.Dispatcher.BeginInvoke(
                                        DispatcherPriority.Background, new ThreadStart(() => MyWindow.Decryption(deKeys))); 
                            }

                            // The flag reset and Clear happen under the same lock as the snapshot,
                            // so a request added afterwards starts a fresh worker and is not lost.
                            GlobalValiables.mIsThreading = false;
                            GlobalValiables.mFileNames.Clear();
                        }

                    });
                    Thread thread = new Thread(ts);
                    thread.Start();
                }
            }

        }

        
        static object locker = new object();

    }
}
