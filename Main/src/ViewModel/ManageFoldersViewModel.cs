/*
 * Adds nothing to BaseViewModel beyond a constructor that passes the owner on.
 */
using System.Data.Common;
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    public class ManageFoldersViewModel : BaseViewModel
    {
        public ManageFoldersViewModel(BaseViewModel owner) : base(owner) { }
    }
}
