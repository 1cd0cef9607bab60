using System;
using System.Windows;
using System.Windows.Threading;
using Common;
using Main.DatabaseManager;
using Main.ViewModel;

namespace Main.Helper
{
    /// <summary>
    /// Handles exceptions that the program catches, and, once GetInstance has been called, those
    /// that nothing catches: each is logged, shown on the view model given (or on the screen in
    /// front) and reported to customer support as the SendErrorReportsToCSOption preference says.
    /// The start-up sets the statics.
    /// </summary>
    public class WLExceptionHandler
    {
        public static BaseSQLServerDatabaseManagerType DbManager;
        public static LogManagerType LogManager;
        public static long CustomerId;
        public static SendErrorReportsToCSEnum SendErrorReportsOption = SendErrorReportsToCSEnum.Prompt;

        private static WLExceptionHandler _instance;

        private WLExceptionHandler()
        {
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            if (Application.Current != null)
            {
                Application.Current.DispatcherUnhandledException += OnDispatcherUnhandledException;
            }
        }

        public static WLExceptionHandler GetInstance()
        {
            if (_instance == null)
            {
                _instance = new WLExceptionHandler();
            }
            return _instance;
        }

        public static void HandleException(Exception ex, BaseViewModel viewModel = null, string userData = null)
        {
            LogManagerType.LogException(LogManager, ex);

            BaseViewModel target = viewModel ?? BaseViewModel.SelectedViewModel;
            if (target != null)
            {
                target.Message = new ErrorMessageType(ex.Message);
            }

            CustomerSupportManager.SendExceptionReport(CustomerId.ToString(), ex, SendErrorReportsOption, userData);
        }

        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            HandleException(e.Exception);
            e.Handled = true;
        }

        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                HandleException(ex);
            }
        }
    }
}
