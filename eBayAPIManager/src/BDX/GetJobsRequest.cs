using System;
using System.Xml.Serialization;

namespace eBayAPIManager.BDX
{
  [SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetJobsRequest : BaseServiceRequest
  {
    private System.DateTime creationTimeFromField;

    private bool creationTimeFromFieldSpecified;

    private System.DateTime creationTimeToField;

    private bool creationTimeToFieldSpecified;

    private string[] jobTypeField;

    private JobStatus[] jobStatusField;

    [XmlElementAttribute(Order = 0)]
    public System.DateTime creationTimeFrom
    {
      get { return creationTimeFromField; }
      set
      {
        creationTimeFromField = value;
        RaisePropertyChanged("creationTimeFrom");
      }
    }

    [XmlIgnoreAttribute()]
    public bool creationTimeFromSpecified
    {
      get { return creationTimeFromFieldSpecified; }
      set
      {
        creationTimeFromFieldSpecified = value;
        RaisePropertyChanged("creationTimeFromSpecified");
      }
    }

    [XmlElementAttribute(Order = 1)]
    public System.DateTime creationTimeTo
    {
      get { return creationTimeToField; }
      set
      {
        creationTimeToField = value;
        RaisePropertyChanged("creationTimeTo");
      }
    }
        
    [XmlIgnoreAttribute()]
    public bool creationTimeToSpecified
    {
      get { return creationTimeToFieldSpecified; }
      set
      {
        creationTimeToFieldSpecified = value;
        RaisePropertyChanged("creationTimeToSpecified");
      }
    }

    [XmlElementAttribute("jobType", DataType = "token", Order = 2)]
    public string[] jobType
    {
      get { return jobTypeField; }
      set
      {
        jobTypeField = value;
        RaisePropertyChanged("jobType");
      }
    }

    [XmlElementAttribute("jobStatus", Order = 3)]
    public JobStatus[] jobStatus
    {
      get { return jobStatusField; }
      set
      {
        jobStatusField = value;
        RaisePropertyChanged("jobStatus");
      }
    }
  }
}
