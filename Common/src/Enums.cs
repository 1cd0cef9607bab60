/*
 * Declares shared enumerations for log categories, measurement systems, error-report sending,
 * message kinds, edit operations and application event names, plus an interface for reporting
 * progress messages. None of the enums sets explicit values, so each member's number follows its
 * position, starting at zero.
 */
using System;

namespace Common
{
    #region Logging
    /// <summary>
    /// Reordering or inserting members shifts the numbers of the members after them, which changes
    /// any value kept as an integer.
    /// </summary>
    public enum LogCategory
    {
        Debug,
        Info,
        Warning,
        Error,
        Exception,
        Performance,
        SqlCall,
        ApiCall,
    }
    #endregion

    #region Debugging
    public enum MeasurementSystemCodeType
    {
        English,
        Metric,
    }
    /// <summary>
    /// An uninitialized variable of this type defaults to Automatic, the zero member.
    /// </summary>
    public enum SendErrorReportsToCSEnum
    {
        Automatic,
        Prompt,
        Never,
    }
    #endregion

    #region Messanging
    public enum MessageTypeEnum
    {
        Information,
        Warning,
        Error,
        Exception,
        Success,
        ProgrammaticError,
    }
    #endregion

    public enum OperationTypeEnum
    {
        Add,
        Edit,
        Delete,
    }

    /// <summary>
    /// With implicit numbering, StartPriceChanged is 0 and eBayProductSelected, the thirty-third
    /// member, is 32.
    /// </summary>
    public enum EventTypeEnum
    {
        StartPriceChanged,
        PaymentProfilesChanged,
        ReturnPolicyProfilesChanged,
        ShippingProfilesChanged,
        ProductSaved,
        RefreshVariationsView,
        RefreshItemSpecificsView,
        CategoryChanged,
        ShippingDestinationChanged,
        eBayCatalogProductSelected,
        UserProductSelected,
        SiteChanged,
        OrderPaymentStatusChanged,
        OrderShipmentStatusChanged,
        FeedbackLeft,
        ListingAutomationRuleSelected,
        SecondaryCategoryChanged,
        ShipmentTrackingInfoChanged,
        ViewSaved,
        ListingAutomationRuleSaved,
        SetReasonForEnding,
        SupplierChanged,
        PurchaseChanged,
        IntlShippingViewInitializationCompleted,
        SystemConfiguredSuccessfully,
        ListOfSitesChanged,
        ListOfSellerAccountsChanged,
        UsersListChanged,
        StorageLocationsListChanged,
        ConsignorChanged,
        ConsignorPolicyChanged,
        VariationPicturesChanged,
        eBayProductSelected,
    }

    /// <summary>
    /// Implementers must supply both methods; they take the same message type.
    /// </summary>
    public interface IProgressMessageHandler
    {
        void ShowProgressMessage(AbstractMessageType message);
        void ShowProgressMessage2(AbstractMessageType message);
    }
}
