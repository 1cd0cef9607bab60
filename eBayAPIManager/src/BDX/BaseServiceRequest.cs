namespace eBayAPIManager.BDX
{
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class BaseServiceRequest : object, System.ComponentModel.INotifyPropertyChanged
  {

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
      if (propertyChanged != null)
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class BaseServiceResponse : object, System.ComponentModel.INotifyPropertyChanged
  {
    private AckValue ackField;

    private ErrorData[] errorMessageField;

    public AckValue ack
    {
      get { return ackField; }
      set
      {
        ackField = value;
        RaisePropertyChanged("ack");
      }
    }

    [System.Xml.Serialization.XmlArrayItemAttribute("error", IsNullable = false)]
    public ErrorData[] errorMessage
    {
      get { return errorMessageField; }
      set
      {
        errorMessageField = value;
        RaisePropertyChanged("errorMessage");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
      if (propertyChanged != null)
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class ErrorData : object, System.ComponentModel.INotifyPropertyChanged
  {
    private ErrorSeverity severityField;

    private string messageField;

    public ErrorSeverity severity
    {
      get { return severityField; }
      set
      {
        severityField = value;
        RaisePropertyChanged("severity");
      }
    }

    public string message
    {
      get { return messageField; }
      set
      {
        messageField = value;
        RaisePropertyChanged("message");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
      if (propertyChanged != null)
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public enum ErrorSeverity
  {
    /// <remarks/>
    Error,

    /// <remarks/>
    Warning,
  }
}
