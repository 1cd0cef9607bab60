/*
 * Adds an attached BindableSource string property that pushes its value into a WebBrowser whenever
 * it changes, so the location can come from a binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Common
{
    public static class WebBrowserUtility
    {
        public static readonly DependencyProperty BindableSourceProperty =
            DependencyProperty.RegisterAttached("BindableSource", typeof(string), 
            typeof(WebBrowserUtility), 
            new UIPropertyMetadata(null, BindableSourcePropertyChanged));

        public static string GetBindableSource(DependencyObject obj)
        {
            return (string)obj.GetValue(BindableSourceProperty);
        }

        public static void SetBindableSource(DependencyObject obj, string value)
        {
            obj.SetValue(BindableSourceProperty, value);
        }

        public static void BindableSourcePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var browser = o as WebBrowser;
            if (browser != null)
            {
                string url = e.NewValue as string;
                // Non-WebBrowser targets and blank values are ignored, leaving the browser on its
                // current content.
                if (string.IsNullOrWhiteSpace(url))
                {
                    return;
                }

                // A value that the Uri constructor or the Source setter rejects, such as a
                // relative path or plain text, is shown as HTML through NavigateToString instead.
                try
                {
                    browser.Source = new Uri(url);
                }
                catch (Exception)
                {
                    browser.NavigateToString(url);
                }
            }
        }
    }
}
