/*
 * Modal dialog that collects a purchase date, quantity and unit cost for a named product. It binds
 * to its own properties and closes with a true result only when all three values pass validation.
 */
namespace Main.View
{
    using System;
    using System.Windows;
    using MahApps.Metro.Controls;

    public partial class AddQuantityToProductDlg : MetroWindow
    {
        /// <summary>
        /// Message is a dependency property so a bound label updates when validation sets it; the
        /// other properties are plain and raise no change notifications.
        /// </summary>
        private static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(AddQuantityToProductDlg));
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }
        public string ProductTitle { get; set; }
        public DateTime DateOfPurchase { get; set; }
        public int Quantity { get; set; }
        public double? CostPerUnit { get; set; }
        #region Constructor
        public AddQuantityToProductDlg(string productTitle)
        {
            InitializeComponent();
            ProductTitle = productTitle;
            // Defaults are now in UTC, one unit and zero cost, which together pass validation
            // unchanged.
            DateOfPurchase = DateTime.UtcNow;
            Quantity = 1;
            CostPerUnit = 0d;
            this.DataContext = this;
        }
        #endregion

        void btnOKClicked(object sender, RoutedEventArgs e)
        {
            // Checks run in order and only the first failure is shown, so Quantity 0 with
            // CostPerUnit -1 reports only the quantity message; a null CostPerUnit compares false
            // with 0 and passes.
            if (DateOfPurchase > DateTime.UtcNow)
                Message = "Date of purchase can't be in future";
            else if (Quantity <= 0)
                Message = "Quantity must be positive";
            else if (CostPerUnit < 0)
                Message = "Cost per unit must be positive or zero";
            else
                this.DialogResult = true;
        }

        private void btnCancelClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window and returns false to the caller.
            this.DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            fldDateOfPurchase.Focus();
        }
    }
}
