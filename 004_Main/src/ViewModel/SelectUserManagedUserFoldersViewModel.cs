using Main.Helper;
using Microsoft.Win32;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace Main.ViewModel
{
    /// <summary>
    /// Only sets the header; this class holds no folder selection state.
    /// </summary>
    public class SelectUserManagedUserFoldersViewModel : BaseViewModel
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="owner"></param>
        public SelectUserManagedUserFoldersViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Select folders";
        }
    }
}
