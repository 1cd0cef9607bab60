/*
 * Window that adopts the given view model as its data context after clearing the model's ViewTitle
 * to empty.
 */
namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using MahApps.Metro.Controls;
    using Main.ViewModel;

    public partial class ManageAmznAccountsDlg : MetroWindow
    {
        #region Constructor
        public ManageAmznAccountsDlg(ManageAmznAccountsViewModel maavm)
        {
            InitializeComponent();
            maavm.ViewTitle = string.Empty;
            this.DataContext = maavm;
        } 
        #endregion
    }
}
