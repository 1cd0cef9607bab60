namespace eBayAPIManager.BDX
{
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class CreateUploadJobRequest : BaseServiceRequest
  {
    private string uploadJobTypeField;

    private string uUIDField;

    private FileType fileTypeField;

    private bool fileTypeFieldSpecified;

    [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
    public string uploadJobType
    {
      get { return uploadJobTypeField; }
      set
      {
        uploadJobTypeField = value;
        RaisePropertyChanged("uploadJobType");
      }
    }

    public string UUID
    {
      get { return uUIDField; }
      set
      {
        uUIDField = value;
        RaisePropertyChanged("UUID");
      }
    }

    public FileType fileType
    {
      get { return fileTypeField; }
      set
      {
        fileTypeField = value;
        RaisePropertyChanged("fileType");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool fileTypeSpecified
    {
      get { return fileTypeFieldSpecified; }
      set
      {
        fileTypeFieldSpecified = value;
        RaisePropertyChanged("fileTypeSpecified");
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public enum FileType
  {
    /// <remarks/>
    XML,
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class CreateUploadJobResponse : BaseServiceResponse
  {
    private string jobIdField;

    private string fileReferenceIdField;

    private string maxFileSizeField;

    public string jobId
    {
      get { return jobIdField; }
      set
      {
        jobIdField = value;
        RaisePropertyChanged("jobId");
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

    public string maxFileSize
    {
      get { return maxFileSizeField; }
      set
      {
        maxFileSizeField = value;
        RaisePropertyChanged("maxFileSize");
      }
    }
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class StartUploadJobResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class AbortJobResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class StartDownloadJobResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetJobsResponse : BaseServiceResponse
  {
    private JobProfile[] jobProfileField;

    [System.Xml.Serialization.XmlElementAttribute("jobProfile")]
    public JobProfile[] jobProfile
    {
      get { return jobProfileField; }
      set
      {
        jobProfileField = value;
        RaisePropertyChanged("jobProfile");
      }
    }
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetJobStatusResponse : BaseServiceResponse
  {
    private JobProfile[] jobProfileField;

    [System.Xml.Serialization.XmlElementAttribute("jobProfile")]
    public JobProfile[] jobProfile
    {
      get { return jobProfileField; }
      set
      {
        jobProfileField = value;
        RaisePropertyChanged("jobProfile");
      }
    }
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class JobProfile : object, System.ComponentModel.INotifyPropertyChanged
  {
    private string jobIdField;

    private string jobTypeField;

    private JobStatus jobStatusField;

    private System.DateTime creationTimeField;

    private System.DateTime completionTimeField;

    private bool completionTimeFieldSpecified;

    private int errorCountField;

    private bool errorCountFieldSpecified;

    private double percentCompleteField;

    private bool percentCompleteFieldSpecified;

    private string fileReferenceIdField;

    private string inputFileReferenceIdField;

    private System.DateTime startTimeField;

    private bool startTimeFieldSpecified;

    public string jobId
    {
      get { return jobIdField; }
      set
      {
        jobIdField = value;
        RaisePropertyChanged("jobId");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
    public string jobType
    {
      get { return jobTypeField; }
      set
      {
        jobTypeField = value;
        RaisePropertyChanged("jobType");
      }
    }

    public JobStatus jobStatus
    {
      get { return jobStatusField; }
      set
      {
        jobStatusField = value;
        RaisePropertyChanged("jobStatus");
      }
    }

    public System.DateTime creationTime
    {
      get { return creationTimeField; }
      set
      {
        creationTimeField = value;
        RaisePropertyChanged("creationTime");
      }
    }

    public System.DateTime completionTime
    {
      get { return completionTimeField; }
      set
      {
        completionTimeField = value;
        RaisePropertyChanged("completionTime");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool completionTimeSpecified
    {
      get { return completionTimeFieldSpecified; }
      set
      {
        completionTimeFieldSpecified = value;
        RaisePropertyChanged("completionTimeSpecified");
      }
    }

    public int errorCount
    {
      get { return errorCountField; }
      set
      {
        errorCountField = value;
        RaisePropertyChanged("errorCount");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool errorCountSpecified
    {
      get { return errorCountFieldSpecified; }
      set
      {
        errorCountFieldSpecified = value;
        RaisePropertyChanged("errorCountSpecified");
      }
    }

    public double percentComplete
    {
      get { return percentCompleteField; }
      set
      {
        percentCompleteField = value;
        RaisePropertyChanged("percentComplete");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool percentCompleteSpecified
    {
      get { return percentCompleteFieldSpecified; }
      set
      {
        percentCompleteFieldSpecified = value;
        RaisePropertyChanged("percentCompleteSpecified");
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

    public string inputFileReferenceId
    {
      get { return inputFileReferenceIdField; }
      set
      {
        inputFileReferenceIdField = value;
        RaisePropertyChanged("inputFileReferenceId");
      }
    }

    public System.DateTime startTime
    {
      get { return startTimeField; }
      set
      {
        startTimeField = value;
        RaisePropertyChanged("startTime");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool startTimeSpecified
    {
      get { return startTimeFieldSpecified; }
      set
      {
        startTimeFieldSpecified = value;
        RaisePropertyChanged("startTimeSpecified");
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
  public enum JobStatus
  {
    /// <remarks/>
    Created,

    /// <remarks/>
    Scheduled,

    /// <remarks/>
    InProcess,

    /// <remarks/>
    Completed,

    /// <remarks/>
    Aborted,

    /// <remarks/>
    Failed,

    /// <remarks/>
    Invalid,

    /// <remarks/>
    WaitToStart,

    /// <remarks/>
    WaitToFinish,
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class DownloadRequestFilter : object, System.ComponentModel.INotifyPropertyChanged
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
  public class DownloadJobRecurringFilter : object, System.ComponentModel.INotifyPropertyChanged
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
  public class MonthlyRecurrence : object, System.ComponentModel.INotifyPropertyChanged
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
  public class WeeklyRecurrence : object, System.ComponentModel.INotifyPropertyChanged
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
  public class DailyRecurrence : object, System.ComponentModel.INotifyPropertyChanged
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
  public class CreateRecurringJobResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class DeleteRecurringJobRequest : BaseServiceRequest
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class DeleteRecurringJobResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetRecurringJobsRequest : BaseServiceRequest
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetRecurringJobsResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetRecurringJobExecutionStatusRequest : BaseServiceRequest
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetRecurringJobExecutionStatusResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetRecurringJobExecutionHistoryRequest : BaseServiceRequest
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetRecurringJobExecutionHistoryResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class ActivateRecurringJobRequest : BaseServiceRequest
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class ActivateRecurringJobResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class SuspendRecurringJobRequest : BaseServiceRequest
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class SuspendRecurringJobResponse : BaseServiceResponse
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class AbortRecurringJobExecutionRequest : BaseServiceRequest
  {
  }

  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class AbortRecurringJobExecutionResponse : BaseServiceResponse
  {
  }
}
