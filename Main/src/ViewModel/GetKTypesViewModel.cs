/*
 * Holds KTypes text typed by the user and splits it into separate entries at spaces, tabs, line
 * breaks and commas.
 */
using Main.Helper;
using System;
using System.Linq.Expressions;

namespace Main.ViewModel
{
    public class GetKTypesViewModel:BaseViewModel
    {
        #region Declarations

        private string _kTypes;
        #endregion

        #region Constructors

        public GetKTypesViewModel(BaseViewModel owner = null)
            : base(owner)
        {
        }
        #endregion

        #region Properties

        public string KTypes
        {
            get
            {
                return _kTypes;
            }
            set
            {
                SetNotifyingProperty(() => this.KTypes, ref _kTypes, value);
            }
        }
        #endregion

        /// <summary>
        /// Overwrites KTypes itself with commas, which raises its change notice. "1 2\t3" gives
        /// "1", "2" and "3", and blank input gives null.
        /// </summary>
        internal string[] GetKTypesAsCSV()
        {
            if (string.IsNullOrWhiteSpace(KTypes))
            {
                return null;
            }
            KTypes = KTypes.Replace(' ', ',');
            KTypes = KTypes.Replace('\t', ',');
            KTypes = KTypes.Replace(Environment.NewLine, ",");

            var result = KTypes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return result;
        }
    }
}
