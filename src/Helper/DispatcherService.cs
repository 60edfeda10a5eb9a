using System;
using System.Windows;
using System.Windows.Threading;

namespace EvnoFen.Helper
{
    public class DispatcherService
    {
        /// <summary>
        /// Runs the action on the UI thread: at once when already there, else through the
        /// application's dispatcher, waiting until it is done.
        /// </summary>
        public static void Invoke(Action action)
        {
            Dispatcher dispatcher = Application.Current.Dispatcher;

            if (dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(action);
        }
    }
}
