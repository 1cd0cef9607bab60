namespace eBayAPIManager.BDX
{
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class GetJobStatusRequest : BaseServiceRequest
  {
    private string jobIdField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public string jobId
    {
      get { return jobIdField; }
      set
      {
        jobIdField = value;
        RaisePropertyChanged("jobId");
      }
    }
  }
}
