namespace eBayAPIManager.FT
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

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public enum AckValue
  {
    /// <remarks/>
    Success,

    /// <remarks/>
    Failure,

    /// <remarks/>
    Warning,

    /// <remarks/>
    PartialFailure,
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class UploadFileRequest : BaseServiceRequest
  {
    private string taskReferenceIdField;

    private string fileReferenceIdField;

    private string fileFormatField;

    private FileAttachment fileAttachmentField;

    public string taskReferenceId
    {
      get { return taskReferenceIdField; }
      set
      {
        taskReferenceIdField = value;
        RaisePropertyChanged("taskReferenceId");
      }
    }

    public string fileReferenceId
    {
      get { return fileReferenceIdField; }
      set
      {
        fileReferenceIdField = value;
        RaisePropertyChanged("fileReferenceId");
      }
    }

    public string fileFormat
    {
      get { return fileFormatField; }
      set
      {
        fileFormatField = value;
        RaisePropertyChanged("fileFormat");
      }
    }

    public FileAttachment fileAttachment
    {
      get { return fileAttachmentField; }
      set
      {
        fileAttachmentField = value;
        RaisePropertyChanged("fileAttachment");
      }
    }
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class UploadFileResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class DownloadFileRequest : BaseServiceRequest
  {
    private string taskReferenceIdField;

    private string fileReferenceIdField;

    public string taskReferenceId
    {
      get { return taskReferenceIdField; }
      set
      {
        taskReferenceIdField = value;
        RaisePropertyChanged("taskReferenceId");
      }
    }

    public string fileReferenceId
    {
      get { return fileReferenceIdField; }
      set
      {
        fileReferenceIdField = value;
        RaisePropertyChanged("fileReferenceId");
      }
    }
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class DownloadFileResponse : BaseServiceResponse
  {
    private FileAttachment fileAttachmentField;

    public FileAttachment fileAttachment
    {
      get { return fileAttachmentField; }
      set
      {
        fileAttachmentField = value;
        RaisePropertyChanged("fileAttachment");
      }
    }
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class FileAttachment : object, System.ComponentModel.INotifyPropertyChanged
  {
    private long sizeField;

    private bool sizeFieldSpecified;

    private byte[] dataField;

    public long Size
    {
      get { return sizeField; }
      set
      {
        sizeField = value;
        RaisePropertyChanged("Size");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SizeSpecified
    {
      get { return sizeFieldSpecified; }
      set
      {
        sizeFieldSpecified = value;
        RaisePropertyChanged("SizeSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
    public byte[] Data
    {
      get { return dataField; }
      set
      {
        dataField = value;
        RaisePropertyChanged("Data");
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
}
