/*
 * Provides one publish/subscribe channel per message type, plus a set of message objects to send
 * over it. Code gets EventBus<T>.Instance and subscribes to MessageHandler. Any later SendMessage
 * call on the same T wraps its message in an EventBusEventArgs<T> and delivers it to every
 * subscriber. The singleton lives in a static field of a generic class, so buses for different
 * type arguments are separate objects with separate subscriber lists. Each EventObj subclass fixes
 * its EventTypeEnum value through the base constructor and exposes its payload through read-only
 * properties, so a receiver holding an EventObj can read EventType before looking at the concrete
 * type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.DataObject;

namespace Common
{
  public class EventBus<T>
  {
    // event handler delegate
    public event EventHandler<EventBusEventArgs<T>> MessageHandler;

    // singleton instance
    private static EventBus<T> _instance = null;
    /// <summary>
    /// Guards lazy creation in Instance. Static fields are per closed generic type, so there is one
    /// lock per T, and first access to buses of different T never contends.
    /// </summary>
    private static readonly object _lock = new object();

    // protected constructor
    protected EventBus()
    {}

    /// <summary>
    /// The lock is taken on every read, not only the first one, so threads racing on first access
    /// all get the same object.
    /// </summary>
    public static EventBus<T> Instance
    {
      get
      {
        // multithreading safe lock pattern
        lock (_lock)
        {
          if (_instance == null)
          {
            // This is always created as the base type. An object built by a subclass through the
            // protected constructor is a different instance and is never the one Instance returns.
            _instance = new EventBus<T>();
          }
          return _instance;
        }
      }
    }

    /// <summary>
    /// Handlers run on the caller's thread, in subscription order, before this method returns. If
    /// one handler throws, the exception reaches the caller and later handlers are not run. With no
    /// subscribers, the message is dropped without any signal.
    /// </summary>
    public void SendMessage(object sender, T Message)
    {
      // raise the event passing the message in the event argument
      if (MessageHandler != null)
      {
        // A single args object is passed to every handler for this message, so a Handled value set
        // by an earlier handler is what later handlers see.
        MessageHandler(sender, new EventBusEventArgs<T>(Message));
      }
    }
  }

  /// <summary>
  /// The message is fixed at construction and has no setter; Handled is the only member that can
  /// change afterwards.
  /// </summary>
  public class EventBusEventArgs<T> : EventArgs
  {
    #region fields
    private T _message;
    #endregion

    #region properties
    public bool Handled
    {
      get;
      set;
    }
    #endregion

    public EventBusEventArgs(T Message)
      : base()
    {
      // Each message starts unhandled; a bool auto property would also default to false without
      // this line.
      Handled = false;
      _message = Message;
    }

    public T Message
    {
      get { return _message; }
    }
  }

  /// <summary>
  /// Base class for the payloads below. The event type is set only through this constructor and has
  /// no setter, so it stays as the subclass chose it.
  /// </summary>
  public class EventObj
  {
    private EventTypeEnum _eventType;

    public EventObj(EventTypeEnum eventType)
    {
      _eventType = eventType;
    }

    public EventTypeEnum EventType
    {
      get { return _eventType; }
    }
  }

  public class SellerChangedEventObj : EventObj
  {
    private string _eBayUserID;

    public SellerChangedEventObj(string eBayUserID)
      : base(EventTypeEnum.SiteChanged)
    {
      _eBayUserID = eBayUserID;
    }

    public string eBayUserID
    {
      get { return _eBayUserID; }
    }
  }

  public class SiteChangedEventObj : EventObj
  {
    private string _selectedSite;

    public SiteChangedEventObj(string selectedSite)
      : base(EventTypeEnum.SiteChanged)
    {
      _selectedSite = selectedSite;
    }

    public string SelectedSite
    {
      get { return _selectedSite; }
    }
  }

  /// <summary>
  /// Carries no data; receiving the object with its event type is the whole message. The other
  /// payload-free classes below work the same way.
  /// </summary>
  public class ListOfSitesChangedEventObj : EventObj
  {
    public ListOfSitesChangedEventObj()
      : base(EventTypeEnum.ListOfSitesChanged)
    {
    }
  }

  public class ListOfSellerAccountsChangedEventObj : EventObj
  {
    public ListOfSellerAccountsChangedEventObj()
      : base(EventTypeEnum.ListOfSellerAccountsChanged)
    {
    }
  }

  public class CategoryChangedEventObj : EventObj
  {
    private string _selectedSite;
    /// <summary>
    /// Holds the DataRow reference as passed rather than a snapshot, so receivers see the live row,
    /// including edits made after the event was sent.
    /// </summary>
    private DataRow _selectedCategory;

    public CategoryChangedEventObj(string selectedSite, DataRow selectedCategory)
      : base(EventTypeEnum.CategoryChanged)
    {
      _selectedSite = selectedSite;
      _selectedCategory = selectedCategory;
    }

    public string SelectedSite
    {
      get { return _selectedSite; }
    }

    public DataRow SelectedCategory
    {
      get { return _selectedCategory; }
    }
  }

  public class SecondaryCategoryChangedEventObj : EventObj
  {
    private string _selectedSite;
    /// <summary>
    /// Same reference semantics as the primary category event: the row is shared, not copied.
    /// </summary>
    private DataRow _selectedCategory;

    public SecondaryCategoryChangedEventObj(string selectedSite, DataRow selectedCategory)
      : base(EventTypeEnum.SecondaryCategoryChanged)
    {
      _selectedSite = selectedSite;
      _selectedCategory = selectedCategory;
    }

    public string SelectedSite
    {
      get { return _selectedSite; }
    }

    public DataRow SelectedCategory
    {
      get { return _selectedCategory; }
    }
  }

  public class StartPriceChangedEventObj : EventObj
  {
    /// <summary>
    /// Nullable, so a null start price can be sent and kept distinct from an explicit 0.
    /// </summary>
    private double? _startPrice;

    public StartPriceChangedEventObj(double? startPrice)
      : base(EventTypeEnum.StartPriceChanged)
    {
      _startPrice = startPrice;
    }

    public double? StartPrice
    {
      get { return _startPrice; }
    }
  }

  public class CurrencyChangedEventObj : EventObj
  {
    private string _currency;

    public CurrencyChangedEventObj(string currency)
      : base(EventTypeEnum.StartPriceChanged)
    {
      _currency = currency;
    }

    public string Currency
    {
      get { return _currency; }
    }
  }

  public class UserProductSelectedEventObj : EventObj
  {
    /// <summary>
    /// Holds the view reference as given, so it reflects the current state of its underlying row
    /// when a receiver reads it.
    /// </summary>
    private DataRowView _selectedProduct;

    public UserProductSelectedEventObj(DataRowView selectedProduct)
      : base(EventTypeEnum.UserProductSelected)
    {
      _selectedProduct = selectedProduct;
    }

    public DataRowView SelectedProduct
    {
      get { return _selectedProduct; }
    }
  }

  public class ProductSavedEventObj : EventObj
  {
    private long _productID;
    /// <summary>
    /// Sent together with the saved product ID, so one event type can describe different kinds of
    /// save.
    /// </summary>
    private OperationTypeEnum _operationType;

    public ProductSavedEventObj(long productID, OperationTypeEnum operationType)
      : base(EventTypeEnum.ProductSaved)
    {
      _productID = productID;
      _operationType = operationType;
    }

    public long ProductID
    {
      get { return _productID; }
    }

    public OperationTypeEnum OperationType
    {
      get { return _operationType; }
    }
  }

  public class ShippingDestinationChangedEventObj : EventObj
  {
    private bool _willNotShip;

    public ShippingDestinationChangedEventObj(bool willNotShip)
      : base(EventTypeEnum.ShippingDestinationChanged)
    {
      _willNotShip = willNotShip;
    }

    public bool WillNotShip
    {
      get { return _willNotShip; }
    }
  }

  /// <summary>
  /// This type parameter is independent of the bus's T; it only fixes the element type of the
  /// carried list.
  /// </summary>
  public class RefreshItemSpecificsViewEventObj<T> : EventObj
  {
    private List<T> _availableItemSpecifics;

    public RefreshItemSpecificsViewEventObj(List<T> availableItemSpecifics)
      : base(EventTypeEnum.RefreshItemSpecificsView)
    {
      // The list reference is stored as given, so changes the sender makes to the list later are
      // visible to receivers.
      _availableItemSpecifics = availableItemSpecifics;
    }

    public List<T> AvailableItemSpecifics
    {
      get { return _availableItemSpecifics; }
    }
  }

  public class RefreshVariationsViewEventObj<T> : EventObj
  {
    private List<T> _availableItemSpecifics;

    public RefreshVariationsViewEventObj(List<T> availableItemSpecifics)
      : base(EventTypeEnum.RefreshVariationsView)
    {
      _availableItemSpecifics = availableItemSpecifics;
    }

    public List<T> AvailableItemSpecifics
    {
      get { return _availableItemSpecifics; }
    }
  }

  public class PaymentProfilesChangedEventObj : EventObj 
  {
    /// <summary>
    /// The three arrays are stored as passed, not copied. A null argument stays null, so receivers
    /// must check each array before iterating it.
    /// </summary>
    private long[] _profileIDsAdded;
    private long[] _profileIDsUpdated;
    private long[] _profileIDsDeleted;

    public PaymentProfilesChangedEventObj(long[] profileIDsAdded, long[] profileIDsUpdated, long[] profileIDsDeleted)
      : base(EventTypeEnum.PaymentProfilesChanged)
    {
      _profileIDsAdded = profileIDsAdded;
      _profileIDsUpdated = profileIDsUpdated;
      _profileIDsDeleted = profileIDsDeleted;
    }

    public long[] ProfileIDsAdded
    {
      get { return _profileIDsAdded; }
    }

    public long[] ProfileIDsUpdated
    {
      get { return _profileIDsUpdated; }
    }

    public long[] ProfileIDsDeleted
    {
      get { return _profileIDsDeleted; }
    }
  }

  public class ReturnPolicyProfilesChangedEventObj : EventObj
  {
    /// <summary>
    /// Same storage as the payment profile event: the arrays are shared with the sender and may be
    /// null.
    /// </summary>
    private long[] _profileIDsAdded;
    private long[] _profileIDsUpdated;
    private long[] _profileIDsDeleted;

    public ReturnPolicyProfilesChangedEventObj(long[] profileIDsAdded, long[] profileIDsUpdated, long[] profileIDsDeleted)
      : base(EventTypeEnum.ReturnPolicyProfilesChanged)
    {
      _profileIDsAdded = profileIDsAdded;
      _profileIDsUpdated = profileIDsUpdated;
      _profileIDsDeleted = profileIDsDeleted;
    }

    public long[] ProfileIDsAdded
    {
      get { return _profileIDsAdded; }
    }

    public long[] ProfileIDsUpdated
    {
      get { return _profileIDsUpdated; }
    }

    public long[] ProfileIDsDeleted
    {
      get { return _profileIDsDeleted; }
    }
  }

  public class ShippingProfilesChangedEventObj : EventObj
  {
    /// <summary>
    /// Same storage as the payment profile event: the arrays are shared with the sender and may be
    /// null.
    /// </summary>
    private long[] _profileIDsAdded;
    private long[] _profileIDsUpdated;
    private long[] _profileIDsDeleted;

    public ShippingProfilesChangedEventObj(long[] profileIDsAdded, long[] profileIDsUpdated, long[] profileIDsDeleted)
      : base(EventTypeEnum.ShippingProfilesChanged)
    {
      _profileIDsAdded = profileIDsAdded;
      _profileIDsUpdated = profileIDsUpdated;
      _profileIDsDeleted = profileIDsDeleted;
    }

    public long[] ProfileIDsAdded
    {
      get { return _profileIDsAdded; }
    }

    public long[] ProfileIDsUpdated
    {
      get { return _profileIDsUpdated; }
    }

    public long[] ProfileIDsDeleted
    {
      get { return _profileIDsDeleted; }
    }
  }

  public class OrderPaymentStatusChangedEventObj : EventObj
  {
    private string _orderID;

    public OrderPaymentStatusChangedEventObj(string orderID)
      : base(EventTypeEnum.OrderPaymentStatusChanged)
    {
      _orderID = orderID;
    }

    public string OrderID
    {
      get { return _orderID; }
    }
  }

  public class ShipmentTrackingInfoChangedEventObj : EventObj
  {
    private string _orderID;
    /// <summary>
    /// The collection reference is shared with the sender, so additions or removals made after
    /// sending are visible to receivers.
    /// </summary>
    private MyObservableCollection<ShipmentTrackingDO> _shipmentTrackingDOs;

    public ShipmentTrackingInfoChangedEventObj(string orderID, MyObservableCollection<ShipmentTrackingDO> shipmentTrackingDOs)
      : base(EventTypeEnum.ShipmentTrackingInfoChanged)
    {
      _orderID = orderID;
      _shipmentTrackingDOs = shipmentTrackingDOs;
    }

    public string OrderID
    {
      get { return _orderID; }
    }

    public MyObservableCollection<ShipmentTrackingDO> ShipmentTrackingDOs
    {
      get { return _shipmentTrackingDOs; }
    }
  }

  public class OrderShipmentStatusChangedEventObj : EventObj
  {
    private string _orderID;

    public OrderShipmentStatusChangedEventObj(string orderID)
      : base(EventTypeEnum.OrderShipmentStatusChanged)
    {
      _orderID = orderID;
    }

    public string OrderID
    {
      get { return _orderID; }
    }
  }

  public class FeedbackLeftEventObj : EventObj
  {
    private string _orderID;

    public FeedbackLeftEventObj(string orderID)
      : base(EventTypeEnum.FeedbackLeft)
    {
      _orderID = orderID;
    }

    public string OrderID
    {
      get { return _orderID; }
    }
  }

  public class ViewSavedEventObj : EventObj
  {
    private string _viewType;
    private string _viewName;
    
    /// <summary>
    /// Both strings are stored as given; null or empty values are not rejected here.
    /// </summary>
    public ViewSavedEventObj(string viewType, string viewName)
      : base(EventTypeEnum.ViewSaved)
    {
      _viewType = viewType;
      _viewName = viewName;
    }

    public string ViewType
    {
      get { return _viewType; }
    }

    public string ViewName
    {
      get { return _viewName; }
    }

  }

  public class ListingAutomationRuleSavedEventObj : EventObj
  {
    private DataRow _drListingAutomationRule;

    /// <summary>
    /// The rule row is held by reference, so receivers read its current column values rather than
    /// values captured when the event was sent.
    /// </summary>
    public ListingAutomationRuleSavedEventObj(DataRow drListingAutomationRule)
      : base(EventTypeEnum.ListingAutomationRuleSaved)
    {
      _drListingAutomationRule = drListingAutomationRule;
    }

    public DataRow ListingAutomationRule
    {
      get { return _drListingAutomationRule; }
    }
  }

  public class ListingAutomationRuleSelectedEventObj : EventObj
  {
      private DataRow _drListingAutomationRule;

      public ListingAutomationRuleSelectedEventObj(DataRow drListingAutomationRule)
          : base(EventTypeEnum.ListingAutomationRuleSelected)
    {
      _drListingAutomationRule = drListingAutomationRule;
    }

    public DataRow ListingAutomationRule
    {
      get { return _drListingAutomationRule; }
    }
  }

  public class SupplierChangedEventObj : EventObj
  {
      private DataRow _drSupplier;

      /// <summary>
      /// The supplier row is held by reference, with the same live-row semantics as the other
      /// DataRow payloads.
      /// </summary>
      public SupplierChangedEventObj(DataRow drSupplier)
          : base(EventTypeEnum.SupplierChanged)
      {
          _drSupplier = drSupplier;
      }

      public DataRow Supplier
    {
      get { return _drSupplier; }
    }
  }

  public class ConsignorChangedEventObj : EventObj
  {
      private DataRow _drConsignor;

      public ConsignorChangedEventObj(DataRow drConsignor)
          : base(EventTypeEnum.ConsignorChanged)
      {
          _drConsignor = drConsignor;
      }

      public DataRow Consignor
      {
          get { return _drConsignor; }
      }
  }

  public class ConsignorPolicyChangedEventObj : EventObj
  {
      public ConsignorPolicyChangedEventObj()
          : base(EventTypeEnum.ConsignorPolicyChanged)
      {
      }
  }

  public class PurchaseChangedEventObj : EventObj
  {
    private long _purchaseID;
    private OperationTypeEnum _operationType;

    /// <summary>
    /// Like the product save event, this pairs an ID with an operation type, so receivers can tell
    /// the kind of change from a single event type.
    /// </summary>
    public PurchaseChangedEventObj(long purchaseID, OperationTypeEnum operationType)
      : base(EventTypeEnum.PurchaseChanged)
    {
      _purchaseID = purchaseID;
      _operationType = operationType;
    }

    public long PurchaseID
    {
      get { return _purchaseID; }
    }

    public OperationTypeEnum OperationType
    {
      get { return _operationType; }
    }
  }

  public class SystemConfiguredSuccessfullyEventObj : EventObj
  {
      public SystemConfiguredSuccessfullyEventObj()
          : base(EventTypeEnum.SystemConfiguredSuccessfully)
      {
      }
  }

  public class UsersListChangedEventObj : EventObj
  {
      public UsersListChangedEventObj()
          : base(EventTypeEnum.UsersListChanged)
      {
      }
  }

  public class StorageLocationsListChangedEventObj : EventObj
  {
      public StorageLocationsListChangedEventObj()
          : base(EventTypeEnum.StorageLocationsListChanged)
      {
      }
  }

  public class VariationPicturesChangedEventObj : EventObj
  {
      public VariationPicturesChangedEventObj()
          : base(EventTypeEnum.VariationPicturesChanged)
      {
      }
  }
}
