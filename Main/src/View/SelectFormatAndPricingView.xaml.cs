/*
 * Switches the pricing layout between the fixed-price and auction groups as the listing format
 * radio buttons are checked. It also opens an eBay help page on request and releases named
 * elements when the view is unloaded.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class SelectFormatAndPricingView : UserControl
    {
        public SelectFormatAndPricingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixed price shows its price group and the quantity field. Auction does the reverse and
        /// hides quantity, so both handlers must set all four elements.
        /// </summary>
        private void FixedPrice_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            grpFixedPrice.Visibility = Visibility.Visible;
            grpAuctionPrices.Visibility = Visibility.Collapsed;

            lblQuantity.Visibility = Visibility.Visible;
            txtQuantity.Visibility = Visibility.Visible;
        }

        private void Auction_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            grpFixedPrice.Visibility = Visibility.Collapsed;
            grpAuctionPrices.Visibility = Visibility.Visible;

            lblQuantity.Visibility = Visibility.Collapsed;
            txtQuantity.Visibility = Visibility.Collapsed;
        }

        private void InternationalSiteVisibility_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start hands the address to the system's default handler, normally the
            // browser.
            Process.Start("http://pages.ebay.com/help/sell/globalexposure.html");
        }

        /// <summary>
        /// Names are unregistered only when the helper says the view is really unloading. Unlike
        /// the sibling views, this handler does not mark the event handled.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this))
                return;
            this.UnregisterName("grpFixedPrice");
            this.UnregisterName("grpAuctionPrices");
            this.UnregisterName("lblQuantity");
            this.UnregisterName("txtQuantity");
        }
    }
}
