/*
 * Builds an eBay invoice for one stored order and sends it. The constructor loads the order row
 * and creates child view models for the order details and for domestic and international shipping,
 * each initialized with the order's site. The user then picks payment methods and shipping
 * services. SendInvoice validates this input, looks up the seller's auth token, converts the
 * choices to eBay API types and sends them through the API manager, reporting progress and the
 * outcome in Message. IsDomestic decides which of the two shipping view models is shown, validated
 * and sent.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using System.Data;

using Main.Helper;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Common;
using Main.DataObject;

using System.Windows;

namespace Main.ViewModel
{
    public class SendInvoiceViewModel : BaseViewModel
    {
        private RelayCommand _sendInvoiceCommand;
        public RelayCommand SendInvoiceCommand
        {
            get
            {
                if (_sendInvoiceCommand == null)
                {
                    // Runs SendInvoice with no can-execute condition; all checks happen inside
                    // SendInvoice.
                    _sendInvoiceCommand = new RelayCommand(p => SendInvoice(), false);
                }

                return _sendInvoiceCommand;
            }
        }

        public OrderViewModel OrderViewModelObj
        {
            get;
            set;
        }

        public SelectDomesticShippingServicesViewModel SelectDomesticShippingServicesViewModelObj
        {
            get;
            set;
        }

        public SelectIntlShippingServicesViewModel SelectIntlShippingServicesViewModelObj
        {
            get;
            set;
        }

        /// <summary>
        /// Returns Visibility names as strings for binding; the value is recomputed only when the
        /// IsDomestic setter raises a notification for it.
        /// </summary>
        public String SelectDomesticShippingServicesViewModelObjVisibility
        {
            get
            {
                if (IsDomestic)
                {
                    return Visibility.Visible.ToString();
                }
                else
                {
                    return Visibility.Collapsed.ToString();
                }
            }
        }


        public String SelectIntlShippingServicesViewModelObjVisibility
        {
            get
            {
                if (!IsDomestic)
                {
                    return Visibility.Visible.ToString();
                }
                else
                {
                    return Visibility.Collapsed.ToString();
                }
            }
        }

        private List<NameValueDOType> _availablePaymentMethods;
        public List<NameValueDOType> AvailablePaymentMethods
        {
            get
            {
                return _availablePaymentMethods;
            }

            set
            {
                SetNotifyingProperty<List<NameValueDOType>>(() => this.AvailablePaymentMethods, ref _availablePaymentMethods, value);
            }
        }

        /// <summary>
        /// Each Value here must be a BuyerPaymentMethodCodeType name, because SendInvoice parses it
        /// with Enum.Parse.
        /// </summary>
        private Collection<NameValueDOType> _selectedPaymentMethods;
        public Collection<NameValueDOType> SelectedPaymentMethods
        {
            get
            {
                return _selectedPaymentMethods;
            }

            set
            {
                SetNotifyingProperty<Collection<NameValueDOType>>(() => this.SelectedPaymentMethods, ref _selectedPaymentMethods, value);
            }
        }

        /// <summary>
        /// Passed to the API call as it stands, with no check here.
        /// </summary>
        public String PaypalEmailAddress
        {
            get;
            set;
        }

        private Boolean _isDomestic;
        public Boolean IsDomestic
        {
            get
            {
                return _isDomestic;
            }

            set
            {
                if (_isDomestic != value)
                {
                    // The two visibility properties depend on this flag, so they are notified
                    // together with it.
                    _isDomestic = value;

                    OnPropertyChanged("IsDomestic");

                    OnPropertyChanged("SelectDomesticShippingServicesViewModelObjVisibility");
                    OnPropertyChanged("SelectIntlShippingServicesViewModelObjVisibility");
                }
            }
        }

        public Boolean IsInternational
        {
            get;
            set;
        }

        private String _orderID;
        private DataRow _drOrder;

        public SendInvoiceViewModel(BaseViewModel owner, String orderID) : base(owner)
        {
            this.Header = "Send Invoice";
            _orderID = orderID;
            DataTable dtOrder = BaseViewModel.DbManager.GetOrderByID(orderID, null, null);
            // An unknown order ID ends the constructor early, leaving _drOrder, OrderViewModelObj
            // and both shipping view models null.
            if (dtOrder == null || dtOrder.Rows.Count == 0)
            {
                return;
            }

            _drOrder = dtOrder.Rows[0];

            this.OrderViewModelObj = new OrderViewModel(this, _drOrder);

            // The order's SiteID column must hold a SiteCodeType name; the same site sets the
            // payment methods and both shipping views.
            SiteCodeType siteCodeType = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), _drOrder["SiteID"] as String);
            // Get available paymenthods
            this.AvailablePaymentMethods = GetAvailablePaymentMethods(siteCodeType); 

            // Domestic shipping is the default, so the domestic panel shows first.
            this.IsDomestic = true;
            this.SelectDomesticShippingServicesViewModelObj = new SelectDomesticShippingServicesViewModel(this);
            this.SelectDomesticShippingServicesViewModelObj.Initialize(siteCodeType); 

            this.SelectIntlShippingServicesViewModelObj = new SelectIntlShippingServicesViewModel(this);
            this.SelectIntlShippingServicesViewModelObj.Initialize(siteCodeType); 

        }

        private void SendInvoice()
        {
            // Clears any earlier result so an old error is not shown next to a new attempt.
            this.Message = null;

            if (this.SelectedPaymentMethods == null || this.SelectedPaymentMethods.Count == 0)
            {
                this.Message = new ErrorMessageType("At least one payment method must be selected.");
                return;
            }

            String errorMessage = null;
            // Only the shipping view that is currently shown is validated; the hidden one is
            // ignored.
            if (this.IsDomestic)
            {
                errorMessage = this.SelectDomesticShippingServicesViewModelObj.Validate();
            }
            else
            {
                errorMessage = this.SelectIntlShippingServicesViewModelObj.Validate();
            }

            if (!String.IsNullOrWhiteSpace(errorMessage))
            {
                this.Message = new ErrorMessageType(errorMessage);
                return;
            }

            // This progress message is replaced by an error or a success message before the method
            // returns.
            this.Message = new InfoMessageType("Sending Invoice data to eBay. Please stand by...");

            String sellerUserID = _drOrder["SellerUserID"] as String;
            // The seller comes from the order row, not from any choice made in this view.
            DataTable dtSellerAccount = BaseViewModel.DbManager.GetSellerAccountByUserID(sellerUserID, null, null);
            if (dtSellerAccount == null || dtSellerAccount.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("Seller account not found.");
                return;
            }
            DataRow drSellerAccount = dtSellerAccount.Rows[0];
            String sellerAuthToken = drSellerAccount["eBayAuthToken"] as String;

            eBayAPIManagerType eBayAPIManager = BaseViewModel.ApiManager.CreateInstanceWithAuthToken(sellerAuthToken, sellerUserID);

            SiteCodeType siteCodeType = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), _drOrder["SiteID"] as String);
            // The array size equals the selection count; for example, two selected methods fill
            // indexes 0 and 1 in collection order.
            BuyerPaymentMethodCodeType[] buyerPaymentMethodCodeTypeArray = new BuyerPaymentMethodCodeType[this.SelectedPaymentMethods.Count];
            Int32 i = 0;
            foreach(NameValueDOType nameValue in SelectedPaymentMethods)
            {
                buyerPaymentMethodCodeTypeArray[i++] = (BuyerPaymentMethodCodeType)Enum.Parse(typeof(BuyerPaymentMethodCodeType), nameValue.Value);
            }

            // Exactly one of the two arrays is built below; the other is sent as null.
            ShippingServiceOptionsType[] domesticShippingServiceOptions = null;
            InternationalShippingServiceOptionsType[] intlShippingServiceOptions = null;

            // The order's Currency column must be a CurrencyCodeType name; the shipping costs are
            // built in that currency.
            CurrencyCodeType currencyCodeType = (CurrencyCodeType)Enum.Parse(typeof(CurrencyCodeType), _drOrder["Currency"] as String);
            if (this.IsDomestic)
            {
                domesticShippingServiceOptions = this.SelectDomesticShippingServicesViewModelObj.BuildDomesticShippingServiceOptions(currencyCodeType);
            }
            else
            {
                intlShippingServiceOptions = this.SelectIntlShippingServicesViewModelObj.BuildIntlShippingServiceOptions(currencyCodeType);
            }

            MyApiResponseType myApiResponse = eBayAPIManager.SendInvoice(siteCodeType,
                            _orderID,
                            buyerPaymentMethodCodeTypeArray,
                            PaypalEmailAddress,
                            domesticShippingServiceOptions,
                            intlShippingServiceOptions);

            // Only the first API error is shown.
            if (myApiResponse.HasErrors())
            {
                this.Message = new ErrorMessageType(myApiResponse.GetFirstErrorMessage);
                return;
            }

            this.Message = new InfoMessageType("Invoice data successfully sent to eBay.");
        }

    }


}
