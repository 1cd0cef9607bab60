namespace eBayAPIManager.BDX
{
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class StartDownloadJobRequest : BaseServiceRequest
  {
    private string downloadJobTypeField;

    private string uUIDField;

    private DownloadRequestFilter downloadRequestFilterField;

    private long sgfAppRecurringGUIDField;

    private bool sgfAppRecurringGUIDFieldSpecified;

    private bool recurringJobField;

    private bool recurringJobFieldSpecified;

    [System.Xml.Serialization.XmlElementAttribute(DataType = "token", Order = 0)]
    public string downloadJobType
    {
      get { return downloadJobTypeField; }
      set
      {
        downloadJobTypeField = value;
        RaisePropertyChanged("downloadJobType");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
    public string UUID
    {
      get { return uUIDField; }
      set
      {
        uUIDField = value;
        RaisePropertyChanged("UUID");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
    public DownloadRequestFilter downloadRequestFilter
    {
      get { return downloadRequestFilterField; }
      set
      {
        downloadRequestFilterField = value;
        RaisePropertyChanged("downloadRequestFilter");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
    public long sgfAppRecurringGUID
    {
      get { return sgfAppRecurringGUIDField; }
      set
      {
        sgfAppRecurringGUIDField = value;
        RaisePropertyChanged("sgfAppRecurringGUID");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool sgfAppRecurringGUIDSpecified
    {
      get { return sgfAppRecurringGUIDFieldSpecified; }
      set
      {
        sgfAppRecurringGUIDFieldSpecified = value;
        RaisePropertyChanged("sgfAppRecurringGUIDSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
    public bool recurringJob
    {
      get { return recurringJobField; }
      set
      {
        recurringJobField = value;
        RaisePropertyChanged("recurringJob");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool recurringJobSpecified
    {
      get { return recurringJobFieldSpecified; }
      set
      {
        recurringJobFieldSpecified = value;
        RaisePropertyChanged("recurringJobSpecified");
      }
    }
  }
}
