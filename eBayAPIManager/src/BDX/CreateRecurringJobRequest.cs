namespace eBayAPIManager.BDX
{
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ebay.com/marketplace/services")]
  public class CreateRecurringJobRequest : BaseServiceRequest
  {
    private string uUIDField;

    private DownloadJobRecurringFilter downloadJobRecurringFilterField;

    private int frequencyInMinutesField;

    private bool frequencyInMinutesFieldSpecified;

    private string downloadJobTypeField;

    private MonthlyRecurrence monthlyRecurrenceField;

    private WeeklyRecurrence weeklyRecurrenceField;

    private DailyRecurrence dailyRecurrenceField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public string UUID
    {
      get { return uUIDField; }
      set
      {
        uUIDField = value;
        RaisePropertyChanged("UUID");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
    public DownloadJobRecurringFilter downloadJobRecurringFilter
    {
      get { return downloadJobRecurringFilterField; }
      set
      {
        downloadJobRecurringFilterField = value;
        RaisePropertyChanged("downloadJobRecurringFilter");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
    public int frequencyInMinutes
    {
      get { return frequencyInMinutesField; }
      set
      {
        frequencyInMinutesField = value;
        RaisePropertyChanged("frequencyInMinutes");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool frequencyInMinutesSpecified
    {
      get { return frequencyInMinutesFieldSpecified; }
      set
      {
        frequencyInMinutesFieldSpecified = value;
        RaisePropertyChanged("frequencyInMinutesSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType = "token", Order = 3)]
    public string downloadJobType
    {
      get { return downloadJobTypeField; }
      set
      {
        downloadJobTypeField = value;
        RaisePropertyChanged("downloadJobType");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
    public MonthlyRecurrence monthlyRecurrence
    {
      get { return monthlyRecurrenceField; }
      set
      {
        monthlyRecurrenceField = value;
        RaisePropertyChanged("monthlyRecurrence");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
    public WeeklyRecurrence weeklyRecurrence
    {
      get { return weeklyRecurrenceField; }
      set
      {
        weeklyRecurrenceField = value;
        RaisePropertyChanged("weeklyRecurrence");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
    public DailyRecurrence dailyRecurrence
    {
      get { return dailyRecurrenceField; }
      set
      {
        dailyRecurrenceField = value;
        RaisePropertyChanged("dailyRecurrence");
      }
    }
  }
}
