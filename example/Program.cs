/*
 * Runs a small WPF demo that sets the UI language, asks a confirmation question and then shows the
 * chosen result in a notice box.
 */
using System;
using System.Windows;
using SolveTra;

namespace Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var app = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            CUI.SetUILanguage("en-US");
            CUIMessageBoxResult result = CUI.ShowConfirmationMessageBox("Do you like SolveTra?");
            CUI.ShowNoticeMessageBox($"You answered: {result}");
        }
    }
}
