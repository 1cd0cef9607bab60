/*
 * Hosts the custom field groups editor. The constructor binds the supplied view model as the
 * DataContext, and the window closes itself when a DataContext change finds that view model's
 * CloseDialog flag set.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;
using Main.DataObject;
using Autofac;
using Common;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for CustomFieldGroupsEditorDlg.xaml
	/// </summary>
	public partial class CustomFieldGroupsEditorDlg : Window
	{

		#region Constructors

		public CustomFieldGroupsEditorDlg(CustomFieldGroupsEditorViewModel cfgevm)
		{
			this.InitializeComponent();
			this.DataContext = cfgevm;
			// The tooltip setting is read from the shared BaseViewModel.ShowToolTips only once,
			// while the window is being built.
			ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
		}
		#endregion
		#region Methods



		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.DataContext == null)
				return;

			// A null DataContext has already returned above. Otherwise the context is read as the
			// editor view model, and its CloseDialog flag decides whether to close.
			if ((this.DataContext as CustomFieldGroupsEditorViewModel).CloseDialog)
				this.Close();
		}


		#endregion
	}
}
