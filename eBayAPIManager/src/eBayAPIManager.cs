/*
 * Moves bulk request files to and from eBay's file transfer service and runs a bulk upload job.
 * SubmitJob creates a job, turns the request objects into XML strings, sends each one through
 * UploadFile, then starts the job, and aborts it if any step fails. UploadFile and DownloadFile
 * follow one pattern: record inputs and timing on a FileTransferServiceResponseType, attach HTTP
 * headers to a new service proxy inside an OperationContextScope, retry the call with a one-second
 * pause, and log the request and response XML. The HTTP header object returned by CreateUploadJob
 * is reused by every upload and by the start call of the same job. The file also defines abstract
 * result types that each hold one service's request and response, and a product metadata SOAP
 * client that copies a stored set of headers onto every outgoing request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using System.Net;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Transactions;
using System.Web.Services.Protocols;
using System.Threading;
using Microsoft.Win32;
using Common;
using Common.DataObject;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.ProductService;
using eBayAPIManager.ProductMetadataService;
using eBayAPIManager.FT;
using eBayAPIManager.BDX;
using eBayAPIManager.SellerProfilesManagementService;
using eBayAPIManager.ShoppingService;
using System.IO.Compression;

namespace eBayAPIManager
{
  public partial class eBayAPIManagerType
  {
    // ******************************************************************
    // ****************************** Enums *****************************
    // ******************************************************************

    enum eBayAPIProductMetadataCallName
    {
      /// <summary>
      /// Call names for the product metadata service, kept apart from the general call names below.
      /// </summary>
      getCompatibilitySearchDataVersion,
      getCompatibilitySearchNames,
      getCompatibilitySearchValuesBulk
    }

    /// <summary>
    /// Values are passed to modifyHTTPHeaders along with a service name to mark which operation a
    /// request performs. UploadFile passes uploadFile and DownloadFile passes downloadFile.
    /// </summary>
    enum eBayAPICallName
    {
      GetCharities,
      GeteBayOfficialTime,
      GeteBayDetails,
      GetCategories,
      GetCategoryFeatures,
      GetCategorySpecifics,
      GetSellerList,
      GetItem,
      GetBestOffers,
      GetDescriptionTemplates,
      GetOrders,
      GetSessionID,
      FetchToken,
      GetSellerTransactions,
      GetUserPreferences,
      GetUser,
      GetCategoryMappings,
      findProducts,
      getProductSearchNames,
      VerifyAddItem,
      AddItem,
      VerifyRelistItem,
      ReviseItem,
      RelistItem,
      GetAccount,
      RespondToBestOffer,
      GetOrderTransactions,
      GetStore,
      GetMyeBaySelling,
      getSellerProfiles,
      ReviseFixedPriceItem,
      removeProfile,
      addSellerProfile,
      setSellerProfile,
      getProductDetails,
      GetCategory2CS,
      GetSuggestedCategories,
      ReviseCheckoutStatus,
      CompleteSale,
      LeaveFeedback,
      GetFeedback,
      AddOrder,
      GetSellerEvents,
      EndItem,
      GetItemTransactions,
      SendInvoice,
      GetAllBidders,
      GetMyMessages,
      AddDispute,
      GetDispute,
      GetUserDisputes,
      GetApiAccessRules,
      GetShippingDiscountProfiles,
      AddToItemDescription,
      AddFixedPriceItem,
      RelistFixedPriceItem,
      createUploadJob,
      startUploadJob,
      startDownloadJob,
      getJobStatus,
      uploadFile,
      abortJob,
      getJobs,
      downloadFile,
      GetPromotionalSaleDetails,
      SetPromotionalSale,
      SetPromotionalSaleListings
    }

    enum ItemListType
    {
      ActiveList,
      DeletedFromSoldList,
      DeletedFromUnsoldList,
      ScheduledList,
      SoldList,
      UnsoldList
    }

    // ******************************************************************

    internal static Dictionary<ebaySvc.SiteCodeType, long> mapOfSiteCodeTypeToNumericSiteId = new Dictionary<ebaySvc.SiteCodeType, long>();
    /// <summary>
    /// Reverse lookup from numeric site id to site code. It is static, so every instance and thread
    /// shares it, and it starts empty here.
    /// </summary>
    internal static Dictionary<long, ebaySvc.SiteCodeType> mapOfNumericSiteIdToSiteCodeType = new Dictionary<long, ebaySvc.SiteCodeType>();

    /// <summary>
    /// Sends one XML string to an existing job as a file. httpRequest comes from the caller, and
    /// SubmitJob passes the same object for every file of a job, so modifyHTTPHeaders below changes
    /// that shared object. fileNumber is the 1-based position that SubmitJob assigns.
    /// </summary>
    private FileTransferServiceResponseType UploadFile(ebaySvc.SiteCodeType eBaySiteId, string jobID, string fileReferenceID, string xmlRequests, HttpRequestMessageProperty httpRequest, int fileNumber)
    {
      FileTransferServiceResponseType rt = new FileTransferServiceResponseType();
      rt.PerformanceDataObject.EntityName = EntityNameEnum.Upload;

      rt.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
      rt.PerformanceDataObject.AddInput("JobID", jobID);
      rt.PerformanceDataObject.AddInput("fileReferenceID", fileReferenceID);
      rt.PerformanceDataObject.AddInput("fileNumber", fileNumber.ToString());
      // Length counts UTF-16 characters of the string before it becomes an attachment.
      rt.PerformanceDataObject.AddInput("xmlRequests Size in bytes", xmlRequests.Length.ToString());

      string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
      // The handle from Start is given to Stop in the finally block, so the duration is recorded
      // even when the method throws.
      int methodStart = StopWatchType.Start();
      LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
      // This runs before the try, so an exception here skips the request logging in the catch
      // block.
      modifyHTTPHeaders(httpRequest, ServiceNamesEnum.FileTransferService, eBayAPICallName.uploadFile);
      // define eBay API Call constructs
      UploadFileRequest apiReq = null;
      UploadFileResponse apiRespUploadFile = null;

      try
      {
        // A new proxy is built for each call from the FTconfigName endpoint configuration.
        FileTransferServicePortClient FTServiceProxy = new FileTransferServicePortClient(FTconfigName);
        // assiging http header properties to eBayRequest
        using (OperationContextScope opCtxScope = new OperationContextScope(FTServiceProxy.InnerChannel))
        {
          // Inside the scope the proxy's channel is the current operation context, so this
          // property adds the headers to calls made within the using block. A call made outside
          // the block would be sent without them.
          OperationContext.Current.OutgoingMessageProperties.Add(HttpRequestMessageProperty.Name, httpRequest);

          apiReq = new UploadFileRequest();
          // The job id and file reference id from CreateUploadJob identify where the attachment
          // belongs. The fileFormat value tells the service the attachment is gzip.
          apiReq.fileAttachment = GetFileAttachmentFromString(eBaySiteId, jobID, fileReferenceID, xmlRequests, fileNumber);
          apiReq.fileReferenceId = fileReferenceID;
          apiReq.taskReferenceId = jobID;
          apiReq.fileFormat = "gzip";
          rt.ApiRequest = apiReq;

          // make API call (execute eBay API call)
          int maxTries = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
          int retryCount = 0;
          string lastException = null;
          // Makes up to MAX_API_FAILURE_COUNT attempts and pauses one second after each failure,
          // including the last one. With a count of 3 and three failures, that is three calls and
          // about three seconds of sleep. A message equal, ignoring case, to
          // API_CALL_USAGE_LIMIT_REACHED ends the loop at once. Only the last failure message is
          // kept. A count of zero or less makes no call, which leaves the response and
          // lastException null.
          while (retryCount < maxTries)
          {
            retryCount++;
            try
            {
              apiRespUploadFile = FTServiceProxy.uploadFile(apiReq);
              break;
            }
            catch (Exception ex)
            {
              lastException = ex.Message;
              if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                break;
              Thread.Sleep(1000);
            }
          } //while (retryCount < maxTries) 

          // rt.IsSuccessful() is read only after ProcessFileTransferServiceResponse has handled
          // the response, so the log file name shows that outcome. The request and the response go
          // to the same file name so they stay together.
          if (apiRespUploadFile != null)
          {
            rt.ApiResponse = apiRespUploadFile;
            ProcessFileTransferServiceResponse(rt);

            string apiCallLogFileName1b = GetXMLLogFileName(eBaySiteId, apiRespUploadFile.GetType().Name, rt.IsSuccessful(), null);
            LogManagerType.LogAPICalls(LogManager, string.Format("Ended eBay API Call..."));
            LogManagerType.LogApiCallAsXML(LogManager, apiReq, apiCallLogFileName1b);
            LogManagerType.LogApiCallAsXML(LogManager, apiRespUploadFile, apiCallLogFileName1b);
          }
          else
          {
            // When every attempt fails, the failure is stored as an error message and the method
            // still returns rt normally instead of throwing.
            rt.AddErrorMessage(lastException);

            LogManagerType.LogAPICalls(LogManager, string.Format("Started eBay API Call..."));
            LogManagerType.LogApiCallAsXML(LogManager, apiReq, GetXMLLogFileName(eBaySiteId, apiReq.GetType().Name, false), lastException);
          }
        }
      }
      catch (Exception ex)
      {
        // Reached by exceptions outside the retry loop, such as building the proxy or the
        // attachment. The code logs whichever of the response or request exists, stores the
        // exception on rt, then throws a new exception with the same message and the original as
        // inner exception. The caller gets the exception, not rt.
        if (apiRespUploadFile != null)
        {
          LogManagerType.LogAPICalls(LogManager, string.Format("Ended eBay API Call..."));
          LogManagerType.LogApiCallAsXML(LogManager, apiRespUploadFile, GetXMLLogFileName(eBaySiteId, apiRespUploadFile.GetType().Name, rt.IsSuccessful()), ex.Message);
        }
        else if (apiReq != null)
        {
          LogManagerType.LogAPICalls(LogManager, string.Format("Started eBay API Call..."));
          LogManagerType.LogApiCallAsXML(LogManager, apiReq, GetXMLLogFileName(eBaySiteId, apiReq.GetType().Name, false), ex.Message);
        }

        rt.AddExceptionMessage(ex);
        ex.Source = Common.DataObject.MessageSource.eBayAPIManager.ToString();
        throw new Exception(ex.Message, ex);
      }
      finally
      {
        TimeSpan methodDuration = StopWatchType.Stop(methodStart);

        // Set even on the throwing path, but rt is only visible to callers when the method
        // returns.
        rt.PerformanceDataObject.TotalExecutionTimeInMS = methodDuration.TotalMilliseconds;
        LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, methodDuration.TotalSeconds.ToString() + " secs"));
        LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
      }

      return rt;
    }

    /// <summary>
    /// Fetches a job's file by its file reference id. It follows UploadFile's retry, logging and
    /// rethrow rules. It builds its own headers with setHTTPHeaders instead of taking them from a
    /// caller.
    /// </summary>
    public FileTransferServiceResponseType DownloadFile(ebaySvc.SiteCodeType eBaySiteId, string jobID, string fileReferenceID, string fileName)
    {
      FileTransferServiceResponseType rt = new FileTransferServiceResponseType();
      rt.PerformanceDataObject.EntityName = EntityNameEnum.Download;

      rt.PerformanceDataObject.AddInput("jobID", jobID);
      rt.PerformanceDataObject.AddInput("fileReferenceID", fileReferenceID);
      rt.PerformanceDataObject.AddInput("fileName", fileName);

      string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
      int methodStart = StopWatchType.Start();
      LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));

      HttpRequestMessageProperty httpRequest = setHTTPHeaders();
      modifyHTTPHeaders(httpRequest, ServiceNamesEnum.FileTransferService, eBayAPICallName.downloadFile);
      // define eBay API Call constructs
      DownloadFileRequest apiReq = null;
      DownloadFileResponse apiRespDownloadFile = null;

      try
      {
        FileTransferServicePortClient FTServiceProxy = new FileTransferServicePortClient(FTconfigName);
        // assiging http header properties to eBayRequest
        using (OperationContextScope opCtxScope = new OperationContextScope(FTServiceProxy.InnerChannel))
        {
          // Same scope rule as in UploadFile: the headers only go with calls made inside this
          // using block.
          OperationContext.Current.OutgoingMessageProperties.Add(HttpRequestMessageProperty.Name, httpRequest);

          apiReq = new DownloadFileRequest();
          // No attachment is sent. The file reference id and the job id as task reference id
          // identify the file to return.
          apiReq.fileReferenceId = fileReferenceID;
          apiReq.taskReferenceId = jobID;
          rt.ApiRequest = apiReq;

          // make API call (execute eBay API call)
          int maxTries = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
          int retryCount = 0;
          string lastException = null;
          // Same loop as UploadFile: up to MAX_API_FAILURE_COUNT tries, one-second pauses, and an
          // early stop on the usage-limit message.
          while (retryCount < maxTries)
          {
            retryCount++;
            try
            {
              apiRespDownloadFile = FTServiceProxy.downloadFile(apiReq);
              break;
            }
            catch (Exception ex)
            {
              lastException = ex.Message;
              if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                break;
              Thread.Sleep(1000);
            }
          } //while (retryCount < maxTries) 

          if (apiRespDownloadFile != null)
          {
            rt.ApiResponse = apiRespDownloadFile;
            ProcessFileTransferServiceResponse(rt);

            string apiCallLogFileName1b = GetXMLLogFileName(eBaySiteId, apiRespDownloadFile.GetType().Name, rt.IsSuccessful());
            LogManagerType.LogAPICalls(LogManager, string.Format("Ended eBay API Call..."));
            LogManagerType.LogApiCallAsXML(LogManager, apiReq, apiCallLogFileName1b);
            LogManagerType.LogApiCallAsXML(LogManager, apiRespDownloadFile, apiCallLogFileName1b);
          }
          else
          {
            // After all attempts fail, the method returns rt with only the last failure message
            // and no response.
            rt.AddErrorMessage(lastException);

            LogManagerType.LogAPICalls(LogManager, string.Format("Started eBay API Call..."));
            LogManagerType.LogApiCallAsXML(LogManager, apiReq, GetXMLLogFileName(eBaySiteId, apiReq.GetType().Name, false), lastException);
          }
        }
      }
      catch (Exception ex)
      {
        // Logs whatever was built, records the exception, and rethrows it wrapped, so callers get
        // an exception rather than rt.
        if (apiRespDownloadFile != null)
        {
          LogManagerType.LogAPICalls(LogManager, string.Format("Ended eBay API Call..."));
          LogManagerType.LogApiCallAsXML(LogManager, apiRespDownloadFile, GetXMLLogFileName(eBaySiteId, apiRespDownloadFile.GetType().Name, rt.IsSuccessful()), ex.Message);
        }
        else if (apiReq != null)
        {
          LogManagerType.LogAPICalls(LogManager, string.Format("Started eBay API Call..."));
          LogManagerType.LogApiCallAsXML(LogManager, apiReq, GetXMLLogFileName(eBaySiteId, apiReq.GetType().Name, false), ex.Message);
        }

        rt.AddExceptionMessage(ex);
        ex.Source = Common.DataObject.MessageSource.eBayAPIManager.ToString();
        throw new Exception(ex.Message, ex);
      }
      finally
      {
        TimeSpan methodDuration = StopWatchType.Stop(methodStart);

        rt.PerformanceDataObject.TotalExecutionTimeInMS = methodDuration.TotalMilliseconds;
        LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, methodDuration.TotalSeconds.ToString() + " secs"));
        LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
      }

      return rt;
    }

    /// <summary>
    /// Runs a whole upload job in order: create, upload each file, start. Any failure after the job
    /// exists leads to an abort. The result is the create response, with any later failure merged
    /// into it.
    /// </summary>
    public BulkDataExchangeServiceResponseType SubmitJob(ebaySvc.SiteCodeType eBaySiteId, UploadJobTypeEnum uploadJobType, List<object> apiRequests)
    {
      // create job
      HttpRequestMessageProperty httpRequest;
      // Also returns the HTTP header object that every later upload and the start call reuse. If
      // creation fails, the method returns before any abort, because no job exists yet.
      BulkDataExchangeServiceResponseType bdxr = CreateUploadJob(eBaySiteId, uploadJobType, out httpRequest);
      if (!bdxr.IsSuccessful())
        return bdxr;
      // On success the create response supplies the job id and file reference id that every later
      // step uses.
      CreateUploadJobResponse createUploadJobResponse = bdxr.ApiResponse as CreateUploadJobResponse;
      string jobID = createUploadJobResponse.jobId;
      string fileReferenceID = createUploadJobResponse.fileReferenceId;
      bool performProcessJobsAbort = false;
      try
      {
        // convert List<object> to array of xmlRequests (string)
        List<string> xmlRequests = ConvertAPIRequestsToXMLString(eBaySiteId, apiRequests);
        int i = 0;
        foreach (string xmlRequest in xmlRequests)
        {
          i++;
          LogManagerType.LogDebug(LogManager, "SubmitJob() -> Uploading " + i + " of " + xmlRequests.Count + " files for JobID: " + jobID + ", fileReferenceID: " + fileReferenceID);

          // upload job
          FileTransferServiceResponseType result = UploadFile(eBaySiteId, jobID, fileReferenceID, xmlRequest, httpRequest, i);
          if (!result.IsSuccessful())
          {
            performProcessJobsAbort = true;
            bdxr.MergeResponse(result);
            break;
          }
        }
        // If the conversion returns an empty list, no file is uploaded, but the job is still
        // started.
        if (!performProcessJobsAbort)
        {
          // start job
          BulkDataExchangeServiceResponseType bdxr2 = StartUploadJob(eBaySiteId, jobID, httpRequest);
          if (!bdxr2.IsSuccessful())
          {
            performProcessJobsAbort = true;
            bdxr.MergeResponse(bdxr2);
          }
        }
      }
      catch (Exception ex)
      {
        performProcessJobsAbort = true;
        bdxr.AddExceptionMessage(ex);
      }
      finally
      {
        // The abort runs in finally, so it happens on failed uploads, a failed start and caught
        // exceptions alike. Its result is not merged into bdxr.
        if (performProcessJobsAbort)
        {
          // abort
          AbortJob(eBaySiteId, jobID);
        }
      }
      return bdxr;
    }

    /// <summary>
    /// Turns XML back into an instance of the named class. Type.GetType with a name that has no
    /// assembly part searches only the executing assembly and the core library, so the class must
    /// live in the ebaySvc namespace of this assembly. An unknown name returns null instead of
    /// throwing.
    /// </summary>
    private object GetRequestObjectFromXML(string className, string xml)
    {
      Type type = System.Type.GetType("eBayAPIManager.ebaySvc." + className);
      if (type == null)
      {
        return null;
      }
      else
      {
        // The XML string is encoded as UTF-16 bytes before deserialization. Malformed XML or a
        // root that does not match the type makes Deserialize throw before Close runs.
        MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(xml));
        XmlSerializer mySerializer = new XmlSerializer(type);
        object obj = mySerializer.Deserialize(memoryStream);
        memoryStream.Close();
        return obj;
      }
    }

    /// <summary>
    /// Static, so one lock object is shared by all instances of the class.
    /// </summary>
    static object _xmlLogFileNameLock = new object();
  }

  // *********************************************************************************

  public abstract class FileTransferServiceAbstractResponseType : MyAbstractResponseType
  {
    /// <summary>
    /// Request and response of one file transfer call. UploadFile and DownloadFile assign them
    /// through the internal setters, so only this assembly writes them. The internal constructors
    /// also mean only this assembly can derive from the class. The other result types below follow
    /// the same pattern.
    /// </summary>
    private FT.BaseServiceRequest _apiRequest;
    private FT.BaseServiceResponse _apiResponse;

    public FT.BaseServiceRequest ApiRequest
    {
      get { return _apiRequest; }
      internal set { _apiRequest = value; }
    }
    public FT.BaseServiceResponse ApiResponse
    {
      get { return _apiResponse; }
      internal set { _apiResponse = value; }
    }

    internal FileTransferServiceAbstractResponseType() : base(EntityTypeEnum.Service) { }
    internal FileTransferServiceAbstractResponseType(FT.BaseServiceRequest apiRequest, FT.BaseServiceResponse apiResponse) : base(EntityTypeEnum.Service)
    {
      this._apiRequest = apiRequest;
      this._apiResponse = apiResponse;
    }
  }

  /// <summary>
  /// Same request and response holder, typed to the product metadata service's base request and
  /// response classes.
  /// </summary>
  public abstract class MyProductMetadataAbstractResponseType : MyAbstractResponseType
  {
    private ProductMetadataService.BaseServiceRequest _apiRequest;
    private ProductMetadataService.BaseServiceResponse _apiResponse;

    public ProductMetadataService.BaseServiceRequest ApiRequest
    {
      get { return _apiRequest; }
      internal set { _apiRequest = value; }
    }
    public ProductMetadataService.BaseServiceResponse ApiResponse
    {
      get { return _apiResponse; }
      internal set { _apiResponse = value; }
    }

    internal MyProductMetadataAbstractResponseType() : base(EntityTypeEnum.Service) { }
    internal MyProductMetadataAbstractResponseType(ProductMetadataService.BaseServiceRequest apiRequest, ProductMetadataService.BaseServiceResponse apiResponse) : base(EntityTypeEnum.Service)
    {
      this._apiRequest = apiRequest;
      this._apiResponse = apiResponse;
    }
  }

  /// <summary>
  /// Holder typed to the ebaySvc abstract request and response types, which the general API calls
  /// use.
  /// </summary>
  public abstract class MyApiAbstractResponseType : MyAbstractResponseType
  {
    private ebaySvc.AbstractRequestType _apiRequest;
    private ebaySvc.AbstractResponseType _apiResponse;

    public ebaySvc.AbstractRequestType ApiRequest
    {
      get { return _apiRequest; }
      internal set { _apiRequest = value; }
    }
    public ebaySvc.AbstractResponseType ApiResponse
    {
      get { return _apiResponse; }
      internal set { _apiResponse = value; }
    }

    internal MyApiAbstractResponseType() : base(EntityTypeEnum.Service) { }
    internal MyApiAbstractResponseType(ebaySvc.AbstractRequestType apiRequest, ebaySvc.AbstractResponseType apiResponse) : base(EntityTypeEnum.Service)
    {
      this._apiRequest = apiRequest;
      this._apiResponse = apiResponse;
    }
  }

  /// <summary>
  /// Holder typed to the product service's base request and response classes.
  /// </summary>
  public abstract class MyProductServiceAbstractResponseType : MyAbstractResponseType
  {
    private ProductService.BaseServiceRequest _apiRequest;
    private ProductService.BaseServiceResponse _apiResponse;

    public ProductService.BaseServiceRequest ApiRequest
    {
      get { return _apiRequest; }
      internal set { _apiRequest = value; }
    }
    public ProductService.BaseServiceResponse ApiResponse
    {
      get { return _apiResponse; }
      internal set { _apiResponse = value; }
    }

    internal MyProductServiceAbstractResponseType() : base(EntityTypeEnum.Service) { }
    internal MyProductServiceAbstractResponseType(ProductService.BaseServiceRequest apiRequest, ProductService.BaseServiceResponse apiResponse) : base(EntityTypeEnum.Service)
    {
      this._apiRequest = apiRequest;
      this._apiResponse = apiResponse;
    }
  }

  /// <summary>
  /// Holder for the seller profiles management service, whose base types are named BaseRequest and
  /// BaseResponse.
  /// </summary>
  public abstract class MySellerProfilesManagementServiceAbstractResponseType : MyAbstractResponseType
  {
    private SellerProfilesManagementService.BaseRequest _apiRequest;
    private SellerProfilesManagementService.BaseResponse _apiResponse;

    public SellerProfilesManagementService.BaseRequest ApiRequest
    {
      get { return _apiRequest; }
      internal set { _apiRequest = value; }
    }
    public SellerProfilesManagementService.BaseResponse ApiResponse
    {
      get { return _apiResponse; }
      internal set { _apiResponse = value; }
    }

    internal MySellerProfilesManagementServiceAbstractResponseType() : base(EntityTypeEnum.Service) { }
    internal MySellerProfilesManagementServiceAbstractResponseType(SellerProfilesManagementService.BaseRequest apiRequest, SellerProfilesManagementService.BaseResponse apiResponse) : base(EntityTypeEnum.Service)
    {
      this._apiRequest = apiRequest;
      this._apiResponse = apiResponse;
    }
  }

  /// <summary>
  /// Holder typed to the shopping service's abstract request and response types.
  /// </summary>
  public abstract class MyShoppingServiceAbstractResponseType : MyAbstractResponseType
  {
    private ShoppingService.AbstractRequestType _apiRequest;
    private ShoppingService.AbstractResponseType _apiResponse;

    public ShoppingService.AbstractRequestType ApiRequest
    {
      get { return _apiRequest; }
      internal set { _apiRequest = value; }
    }
    public ShoppingService.AbstractResponseType ApiResponse
    {
      get { return _apiResponse; }
      internal set { _apiResponse = value; }
    }

    internal MyShoppingServiceAbstractResponseType() : base(EntityTypeEnum.Service) { }
    internal MyShoppingServiceAbstractResponseType(ShoppingService.AbstractRequestType apiRequest, ShoppingService.AbstractResponseType apiResponse) : base(EntityTypeEnum.Service)
    {
      this._apiRequest = apiRequest;
      this._apiResponse = apiResponse;
    }
  }

  /// <summary>
  /// SOAP client for the product metadata service. It keeps one template web request built for the
  /// endpoint, the header setters write into that template, and the GetWebRequest override copies
  /// it onto each new request. Headers set once therefore go with every later call made through
  /// this instance.
  /// </summary>
  public class ProductMetadataServiceEx : eBayAPIManager.ProductMetadataService.ProductMetadataService
  {
    public const string CONTENT_TYPE = "CONTENT-TYPE"; //When using SOAP version 1.1, the Content-Type header is ignored.
    /// <summary>
    /// Header names used by SetHeader. Content type has no header name here because SetHeader
    /// writes it through the ContentType property.
    /// </summary>
    public const string X_EBAY_SOA_GLOBAL_ID = "X-EBAY-SOA-GLOBAL-ID";
    public const string X_EBAY_SOA_MESSAGE_ENCODING = "X-EBAY-SOA-MESSAGE-ENCODING";
    public const string X_EBAY_SOA_MESSAGE_PROTOCOL = "X-EBAY-SOA-MESSAGE-PROTOCOL";
    public const string X_EBAY_SOA_SERVICE_NAME = "X-EBAY-SOA-SERVICE-NAME";
    public const string X_EBAY_SOA_OPERATION_NAME = "X-EBAY-SOA-OPERATION-NAME";
    public const string X_EBAY_SOA_REQUEST_DATA_FORMAT = "X-EBAY-SOA-REQUEST-DATA-FORMAT";
    public const string X_EBAY_SOA_RESPONSE_DATA_FORMAT = "X-EBAY-SOA-RESPONSE-DATA-FORMAT";
    public const string X_EBAY_SOA_SECURITY_APPNAME = "X-EBAY-SOA-SECURITY-APPNAME";
    public const string X_EBAY_SOA_SECURITY_TOKEN = "X-EBAY-SOA-SECURITY-TOKEN";
    public const string X_EBAY_SOA_SERVICE_VERSION = "X-EBAY-SOA-SERVICE-VERSION";

    /// <summary>
    /// Template request: its method, content type and headers are copied, not sent. It is created
    /// once in the constructor for the Url of that moment.
    /// </summary>
    private System.Net.WebRequest webRequest;

    public ProductMetadataServiceEx(string endPoint) : base()
    {
      this.Url = endPoint;
      // new Uri throws UriFormatException for an endpoint that is not an absolute URI, so a bad
      // endpoint fails at construction.
      this.webRequest = base.GetWebRequest(new Uri(this.Url));
      this.webRequest.Method = "POST";
    }

    /// <summary>
    /// Ignores uri and gives each call a new request for Url carrying the method, content type
    /// and headers of the stored one.
    /// </summary>
    protected override System.Net.WebRequest GetWebRequest(Uri uri)
    {
      return ServiceRequests.CopyHeaders(this.webRequest, base.GetWebRequest(new Uri(this.Url)));
    }

    /// <summary>
    /// Changes only the template, so it must be called before the call it should affect. The same
    /// holds for the setters below.
    /// </summary>
    public void SetHeaderContentType(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.CONTENT_TYPE, headerValue);
    }

    public void SetHeaderGlobalID(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_GLOBAL_ID, headerValue);
    }

    public void SetHeaderMessageEncoding(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_MESSAGE_ENCODING, headerValue);
    }

    public void SetHeaderMessageProtocol(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_MESSAGE_PROTOCOL, headerValue);
    }

    public void SetHeaderServiceName(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_SERVICE_NAME, headerValue);
    }

    public void SetHeaderOperationName(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_OPERATION_NAME, headerValue);
    }

    public void SetHeaderRequestDataFormat(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_REQUEST_DATA_FORMAT, headerValue);
    }

    public void SetHeaderResponseDataFormat(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_RESPONSE_DATA_FORMAT, headerValue);
    }

    public void SetHeaderSecurityAppName(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_SECURITY_APPNAME, headerValue);
    }

    public void SetHeaderSecurityToken(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_SECURITY_TOKEN, headerValue);
    }

    public void SetHeaderServiceVersion(string headerValue)
    {
      this.SetHeader(ServiceHeaderNames.X_EBAY_SOA_SERVICE_VERSION, headerValue);
    }

    /// <summary>
    /// Content type is assigned to a property, so a second call replaces it. Every other header
    /// goes through WebHeaderCollection.Add, which adds another value to an existing name instead
    /// of replacing it, so each of those setters should be called once per instance. The switch has
    /// no default, so a value that matches no case changes nothing.
    /// </summary>
    private void SetHeader(ServiceHeaderNames headerName, string headerValue)
    {
      switch (headerName)
      {
        case ServiceHeaderNames.CONTENT_TYPE:
          this.webRequest.ContentType = headerValue;
          break;
        case ServiceHeaderNames.X_EBAY_SOA_GLOBAL_ID:
          this.webRequest.Headers.Add(X_EBAY_SOA_GLOBAL_ID, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_MESSAGE_ENCODING:
          this.webRequest.Headers.Add(X_EBAY_SOA_MESSAGE_ENCODING, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_MESSAGE_PROTOCOL:
          this.webRequest.Headers.Add(X_EBAY_SOA_MESSAGE_PROTOCOL, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_SERVICE_NAME:
          this.webRequest.Headers.Add(X_EBAY_SOA_SERVICE_NAME, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_OPERATION_NAME:
          this.webRequest.Headers.Add(X_EBAY_SOA_OPERATION_NAME, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_REQUEST_DATA_FORMAT:
          this.webRequest.Headers.Add(X_EBAY_SOA_REQUEST_DATA_FORMAT, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_RESPONSE_DATA_FORMAT:
          this.webRequest.Headers.Add(X_EBAY_SOA_RESPONSE_DATA_FORMAT, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_SECURITY_APPNAME:
          this.webRequest.Headers.Add(X_EBAY_SOA_SECURITY_APPNAME, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_SECURITY_TOKEN:
          this.webRequest.Headers.Add(X_EBAY_SOA_SECURITY_TOKEN, headerValue);
          break;
        case ServiceHeaderNames.X_EBAY_SOA_SERVICE_VERSION:
          this.webRequest.Headers.Add(X_EBAY_SOA_SERVICE_VERSION, headerValue);
          break;
      }
    }
  }
}
