/*
 * Wraps calls to the Bulk Data Exchange web service (create and start an upload job, start a
 * download job, query one job's status, list jobs, abort a job) and reads File Transfer service
 * results into a response object. Each Bulk Data Exchange method follows the same order: it
 * records inputs for performance data, starts a stopwatch, prepares HTTP headers for the named
 * call, opens a WCF client and operation scope to attach those headers, and builds the request. It
 * then retries the call, passes a result to ProcessBulkDataExchangeServiceResponse, writes request
 * and response as XML logs, and records the elapsed time in a finally block. CreateUploadJob hands
 * its header object back through an out parameter and StartUploadJob takes one in.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

using eBayAPIManager.ebaySvc;

using System.Web.Services.Protocols;
using System.Xml.Serialization;

using System.ServiceModel;
using System.ServiceModel.Channels;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        #region Bulk Data Exchange Service

        /// <summary>
        /// Creates a new upload job and returns the wrapped request, response and messages. The
        /// header object built here is returned through httpRequest so a caller can pass it on to
        /// StartUploadJob. Retry failures come back as error messages on the returned object; any
        /// other exception is logged and rethrown, and then no response object is returned.
        /// </summary>
        public BulkDataExchangeServiceResponseType CreateUploadJob(SiteCodeType eBaySiteId, UploadJobTypeEnum uploadJobType, out HttpRequestMessageProperty httpRequest)
        {
            BulkDataExchangeServiceResponseType response = new BulkDataExchangeServiceResponseType();
            // The entity name and input pairs go into the performance record;
            // TotalExecutionTimeInMS is added to the same record in the finally block.
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.CreateUploadJob;
            response.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());            
            response.PerformanceDataObject.AddInput("uploadJobType", uploadJobType.ToString());

            // The method name is read by reflection, so the start, end and timing log lines always
            // name the method that is running.
            string methodName = MethodBase.GetCurrentMethod().Name;
            // Start returns an integer key, and the same key must be passed to StopWatchType.Stop
            // in the finally block to read this call's elapsed time.
            Int32 stopWatchKey = Common.StopWatchType.Start();
            Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            // The header object is built fresh for this call and assigned to the out parameter
            // before the try block, so the caller gets it even if the service call later fails.
            httpRequest = setHTTPHeaders();            
            // The headers are tailored to the Bulk Data Exchange service and to the
            // createUploadJob call name before they are attached to the outgoing message.
            modifyHTTPHeaders(httpRequest, ServiceNamesEnum.BulkDataExchangeService, eBayAPICallName.createUploadJob);

            // Both are declared outside the try block and start as null, so the catch block can
            // tell how far the call got: a non-null resp means the service answered, and a
            // non-null req alone means the request was built.
            eBayAPIManager.BDX.CreateUploadJobRequest req = null;
            eBayAPIManager.BDX.CreateUploadJobResponse resp = null;

            try
            {
                // The client endpoint and binding come from the configuration entry named by
                // BDXconfigName.
                eBayAPIManager.BDX.BulkDataExchangeServicePortClient wsChannel = new eBayAPIManager.BDX.BulkDataExchangeServicePortClient(BDXconfigName);
                // The scope makes OperationContext.Current refer to this client's channel until
                // the using block ends. The header property added below only reaches calls made
                // inside this block.
                using (new OperationContextScope(wsChannel.InnerChannel))
                {
                    // Attaching the HttpRequestMessageProperty under its standard name makes the
                    // HTTP transport send these headers with the SOAP call. A second Add under the
                    // same name in the same scope would throw.
                    OperationContext.Current.OutgoingMessageProperties.Add(
                        HttpRequestMessageProperty.Name, httpRequest);

                    req = new eBayAPIManager.BDX.CreateUploadJobRequest();
                    // A new GUID is sent with every request object. Retries below reuse the same
                    // req, so every attempt for this call carries the same UUID.
                    req.UUID = System.Guid.NewGuid().ToString();
                    req.uploadJobType = uploadJobType.ToString();
                    // The serializer writes the optional fileType element only when
                    // fileTypeSpecified is true. Without the flag the XML value would not be sent.
                    req.fileType = eBayAPIManager.BDX.FileType.XML;
                    req.fileTypeSpecified = true;

                    // The request is stored on the response before the call, so the caller can
                    // still see what was sent when no answer arrives.
                    response.ApiRequest = req;

                    int retryCount = 0;
                    string errMsg = null;
                    // For a limit of N there are at most N attempts, and each failed attempt is
                    // followed by a one-second pause, including the last. With N = 3 and three
                    // failures, the loop makes three calls and sleeps three seconds. If the limit
                    // is zero or less, no call is made and errMsg stays null.
                    while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                    {
                        retryCount++;
                        try
                        {
                            resp = wsChannel.createUploadJob(req);
                            break;
                        }
                        catch (Exception e)
                        {
                            // Only the message of the most recent failure is kept. It becomes the
                            // error reported below when every attempt fails.
                            errMsg = e.Message;
                            // The check compares the whole message to
                            // API_CALL_USAGE_LIMIT_REACHED, ignoring case, and is not a substring
                            // match. On a match, retrying stops at once and no pause follows.
                            if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) break;
                            Thread.Sleep(1000);
                        }
                    }

                    // A null resp means every attempt threw, or the usage-limit message ended the
                    // loop early.
                    if (resp != null)
                    {
                        response.ApiResponse = resp;

                        // The API result is processed before IsSuccessful is read for the log file
                        // name, so that name reflects the processed outcome.
                        bool success = ProcessBulkDataExchangeServiceResponse(response);

                        // Request and response are written to one shared XML log file whose name
                        // depends on the site, the response type name and whether the call
                        // succeeded.
                        string strXMLFile = GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful());
                        Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, strXMLFile);
                        Common.LogManagerType.LogApiCallAsXML(LogManager, resp, strXMLFile);
                    }
                    else
                    {
                        // Only the last failure message is recorded. Earlier attempts that failed
                        // with other messages leave no entry on the response.
                        response.AddErrorMessage(errMsg);

                        Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");                        
                        // When no answer came back, only the request is logged, under a failure
                        // file name, together with the last error message.
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), errMsg);
                    }
                }
            }
            catch (Exception e)
            {
                // This catch handles exceptions raised outside the retried call, such as building
                // the client, processing the response or logging. Which object is logged depends
                // on how far the method got.
                if (resp != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, resp, GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful()), e.Message);
                }
                else if (req != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), e.Message);
                }

                // The exception is recorded on the response, but because the method rethrows, the
                // caller does not receive this response object.
                response.AddExceptionMessage(e);

                // Source is set on the original exception, which stays reachable as the
                // InnerException of the new exception thrown next. The new exception copies only
                // the message.
                e.Source = Common.DataObject.MessageSource.eBayAPIManager.ToString();
                throw new Exception(e.Message, e);
            }
            finally
            {
                // This block runs on both the normal and the rethrow path, so the stopwatch
                // started with stopWatchKey is always stopped.
                TimeSpan timeElapsed = Common.StopWatchType.Stop(stopWatchKey);

                response.PerformanceDataObject.TotalExecutionTimeInMS = timeElapsed.TotalMilliseconds;

                // TotalSeconds is written with the default number formatting, followed by the
                // literal " secs".
                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, timeElapsed.TotalSeconds.ToString() + " secs"));
                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            // The caller reads success or failure from the messages on this object, since failed
            // attempts inside the retry loop do not throw.
            return response;
        }

        /// <summary>
        /// Starts processing for an existing job. It does not call setHTTPHeaders: the caller
        /// supplies the header object, for example the one CreateUploadJob returned, and only the
        /// call name in it is changed here.
        /// </summary>
        public BulkDataExchangeServiceResponseType StartUploadJob(SiteCodeType eBaySiteId, string jobID, HttpRequestMessageProperty httpRequest)
        {
            BulkDataExchangeServiceResponseType response = new BulkDataExchangeServiceResponseType();
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.StartUploadJob;
            response.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());

            string methodName = MethodBase.GetCurrentMethod().Name;
            Int32 stopWatchKey = Common.StopWatchType.Start();
            Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            // The caller's header object is modified in place, so after this call it is set up for
            // startUploadJob and not createUploadJob.
            modifyHTTPHeaders(httpRequest, ServiceNamesEnum.BulkDataExchangeService, eBayAPICallName.startUploadJob);
            eBayAPIManager.BDX.StartUploadJobRequest req = null;
            eBayAPIManager.BDX.StartUploadJobResponse resp = null;

            try
            {
                eBayAPIManager.BDX.BulkDataExchangeServicePortClient wsChannel = new eBayAPIManager.BDX.BulkDataExchangeServicePortClient(BDXconfigName);
                using (new OperationContextScope(wsChannel.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageProperties.Add(
                        HttpRequestMessageProperty.Name, httpRequest);

                    req = new eBayAPIManager.BDX.StartUploadJobRequest();
                    // Surrounding whitespace is trimmed from the job id. A null jobID throws here,
                    // after req exists, so the outer catch logs a request with no job id and
                    // rethrows.
                    req.jobId = jobID.Trim();

                    response.ApiRequest = req;

                    int retryCount = 0;
                    string errMsg = null;
                    while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                    {
                        retryCount++;
                        try
                        {
                            // The same retry rules apply as in CreateUploadJob: stop on success or
                            // on the usage-limit message, otherwise pause a second and try again.
                            resp = wsChannel.startUploadJob(req);
                            break;
                        }
                        catch (Exception e)
                        {
                            errMsg = e.Message;
                            if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) break;
                            Thread.Sleep(1000);
                        }
                    }

                    if (resp != null)
                    {
                        response.ApiResponse = resp;

                        // The API result is processed before IsSuccessful is read for the log file
                        // name below.
                        bool success = ProcessBulkDataExchangeServiceResponse(response);

                        string strXMLFile = GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful());
                        Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, strXMLFile);
                        Common.LogManagerType.LogApiCallAsXML(LogManager, resp, strXMLFile);
                    }
                    else
                    {
                        response.AddErrorMessage(errMsg);

                        Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), errMsg);
                    }
                }
            }
            catch (Exception e)
            {
                // As in the other methods, this logs whatever exists when a non-retried step
                // throws, then records the exception and rethrows a wrapping exception.
                if (resp != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, resp, GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful()), e.Message);
                }
                else if (req != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), e.Message);
                }

                response.AddExceptionMessage(e);

                e.Source = Common.DataObject.MessageSource.eBayAPIManager.ToString();
                throw new Exception(e.Message, e);
            }
            finally
            {
                TimeSpan timeElapsed = Common.StopWatchType.Stop(stopWatchKey);

                response.PerformanceDataObject.TotalExecutionTimeInMS = timeElapsed.TotalMilliseconds;

                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, timeElapsed.TotalSeconds.ToString() + " secs"));
                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return response;
        }

        /// <summary>
        /// Requests a download job of the given type. Like the other methods except StartUploadJob,
        /// it builds its own headers locally and does not expose them to the caller.
        /// </summary>
        public BulkDataExchangeServiceResponseType StartDownloadJob(SiteCodeType eBaySiteId, DownloadJobTypeEnum downloadJobType)
        {
            BulkDataExchangeServiceResponseType response = new BulkDataExchangeServiceResponseType();
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.StartDownloadJob;
            response.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());

            string methodName = MethodBase.GetCurrentMethod().Name;
            Int32 stopWatchKey = Common.StopWatchType.Start();
            Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            HttpRequestMessageProperty httpRequest;
            // A fresh header set is built, then tailored for the startDownloadJob call name.
            httpRequest = setHTTPHeaders();
            modifyHTTPHeaders(httpRequest, ServiceNamesEnum.BulkDataExchangeService, eBayAPICallName.startDownloadJob);

            eBayAPIManager.BDX.StartDownloadJobRequest req = null;
            eBayAPIManager.BDX.StartDownloadJobResponse resp = null;

            try
            {
                eBayAPIManager.BDX.BulkDataExchangeServicePortClient wsChannel = new eBayAPIManager.BDX.BulkDataExchangeServicePortClient(BDXconfigName);
                using (new OperationContextScope(wsChannel.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageProperties.Add(
                        HttpRequestMessageProperty.Name, httpRequest);

                    req = new eBayAPIManager.BDX.StartDownloadJobRequest();
                    // The enum's name is sent as the job type string, so renaming an enum member
                    // changes the value sent to the service.
                    req.downloadJobType = downloadJobType.ToString();
                    // A new GUID is generated for each method call and is kept the same across the
                    // retries below.
                    req.UUID = System.Guid.NewGuid().ToString();

                    response.ApiRequest = req;

                    int retryCount = 0;
                    string errMsg = null;
                    while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                    {
                        retryCount++;
                        try
                        {
                            // Each failed attempt still leaves resp null, so the check after the
                            // loop sees only a successful answer.
                            resp = wsChannel.startDownloadJob(req);
                            break;
                        }
                        catch (Exception e)
                        {
                            errMsg = e.Message;
                            if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) break;
                            Thread.Sleep(1000);
                        }
                    }

                    if (resp != null)
                    {
                        response.ApiResponse = resp;

                        bool success = ProcessBulkDataExchangeServiceResponse(response);

                        string strXMLFile = GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful());
                        Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, strXMLFile);
                        Common.LogManagerType.LogApiCallAsXML(LogManager, resp, strXMLFile);
                    }
                    else
                    {
                        // If the loop never ran, errMsg is still null and that null is what gets
                        // added as the error message.
                        response.AddErrorMessage(errMsg);

                        Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), errMsg);
                    }
                }
            }
            catch (Exception e)
            {
                if (resp != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, resp, GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful()), e.Message);
                }
                else if (req != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), e.Message);
                }

                response.AddExceptionMessage(e);

                e.Source = Common.DataObject.MessageSource.eBayAPIManager.ToString();
                throw new Exception(e.Message, e);
            }
            finally
            {
                TimeSpan timeElapsed = Common.StopWatchType.Stop(stopWatchKey);

                response.PerformanceDataObject.TotalExecutionTimeInMS = timeElapsed.TotalMilliseconds;

                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, timeElapsed.TotalSeconds.ToString() + " secs"));
                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return response;
        }

        /// <summary>
        /// Fetches the status of one job by id and wraps it in the same response type used by the
        /// other Bulk Data Exchange calls.
        /// </summary>
        public BulkDataExchangeServiceResponseType GetJobStatus(SiteCodeType eBaySiteId, string jobID)
        {
            BulkDataExchangeServiceResponseType response = new BulkDataExchangeServiceResponseType();
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.GetJobStatus;
            response.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());

            string methodName = MethodBase.GetCurrentMethod().Name;
            Int32 stopWatchKey = Common.StopWatchType.Start();
            Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            HttpRequestMessageProperty httpRequest;
            httpRequest = setHTTPHeaders();
            // The call name passed here selects the getJobStatus operation in the headers. The
            // header object is local and discarded afterwards.
            modifyHTTPHeaders(httpRequest, ServiceNamesEnum.BulkDataExchangeService, eBayAPICallName.getJobStatus);
            eBayAPIManager.BDX.GetJobStatusRequest req = null;
            eBayAPIManager.BDX.GetJobStatusResponse resp = null;

            try
            {
                eBayAPIManager.BDX.BulkDataExchangeServicePortClient wsChannel = new eBayAPIManager.BDX.BulkDataExchangeServicePortClient(BDXconfigName);
                using (new OperationContextScope(wsChannel.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageProperties.Add(
                        HttpRequestMessageProperty.Name, httpRequest);

                    req = new eBayAPIManager.BDX.GetJobStatusRequest();
                    // The id is trimmed, so " 123 " and "123" send the same value. A null id
                    // throws in the outer try and is rethrown, with the request logged.
                    req.jobId = jobID.Trim();

                    response.ApiRequest = req;

                    int retryCount = 0;
                    string errMsg = null;
                    while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                    {
                        retryCount++;
                        try
                        {
                            // The call is made inside the operation scope, so the header property
                            // added above is sent with it.
                            resp = wsChannel.getJobStatus(req);
                            break;
                        }
                        catch(Exception e)
                        {
                            errMsg = e.Message;
                            if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) break;
                            Thread.Sleep(1000);
                        }
                    }

                    if (resp != null)
                    {
                        response.ApiResponse = resp;

                        // Processing runs before the success flag is read into the log file name.
                        bool success = ProcessBulkDataExchangeServiceResponse(response);

                        string strXMLFile = GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful());
                        Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, strXMLFile);
                        Common.LogManagerType.LogApiCallAsXML(LogManager, resp, strXMLFile);
                    }
                    else
                    {
                        response.AddErrorMessage(errMsg);

                        Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), errMsg);
                    }
                }
            }
            catch (Exception e)
            {
                // On this path the response is logged under a name built from its success flag at
                // that moment, together with the exception message.
                if (resp != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, resp, GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful()), e.Message);
                }
                else if (req != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), e.Message);
                }

                response.AddExceptionMessage(e);

                e.Source = Common.DataObject.MessageSource.eBayAPIManager.ToString();
                throw new Exception(e.Message, e);
            }
            finally
            {
                TimeSpan timeElapsed = Common.StopWatchType.Stop(stopWatchKey);

                response.PerformanceDataObject.TotalExecutionTimeInMS = timeElapsed.TotalMilliseconds;

                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, timeElapsed.TotalSeconds.ToString() + " secs"));
                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return response;
        }

        /// <summary>
        /// Lists jobs, with every filter optional: a null or empty filter leaves that field out of
        /// the request. Unlike the other methods, the site is not recorded as a performance input.
        /// It is used only for log file names.
        /// </summary>
        public BulkDataExchangeServiceResponseType GetJobs(SiteCodeType eBaySiteId, DateTime? creationTimeFrom = null, DateTime? creationTimeTo = null, List<eBayAPIManager.BDX.JobStatus> jobStatuses = null, List<UploadJobTypeEnum> uploadJobTypes = null)
        {
            BulkDataExchangeServiceResponseType response = new BulkDataExchangeServiceResponseType();
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.GetJobs;
            // For a set value, the nullable's ToString gives the date's own string form. A missing
            // value is recorded as "Not specified".
            response.PerformanceDataObject.AddInput("creationTimeFrom", (creationTimeFrom != null) ? creationTimeFrom.ToString() : "Not specified");
            response.PerformanceDataObject.AddInput("creationTimeTo", (creationTimeTo != null) ? creationTimeTo.ToString() : "Not specified");            

            string methodName = MethodBase.GetCurrentMethod().Name;
            Int32 stopWatchKey = Common.StopWatchType.Start();
            Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            HttpRequestMessageProperty httpRequest;
            httpRequest = setHTTPHeaders();
            modifyHTTPHeaders(httpRequest, ServiceNamesEnum.BulkDataExchangeService, eBayAPICallName.getJobs);
            eBayAPIManager.BDX.GetJobsRequest req = null;
            eBayAPIManager.BDX.GetJobsResponse resp = null;

            try
            {
                eBayAPIManager.BDX.BulkDataExchangeServicePortClient wsChannel = new eBayAPIManager.BDX.BulkDataExchangeServicePortClient(BDXconfigName);
                using (new OperationContextScope(wsChannel.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageProperties.Add(
                        HttpRequestMessageProperty.Name, httpRequest);

                    req = new eBayAPIManager.BDX.GetJobsRequest();
                    // The value and its Specified flag are set only when a date is given. Without
                    // the flag the serializer omits the element and the service applies no lower
                    // bound.
                    if (creationTimeFrom != null)
                    {
                        req.creationTimeFrom = (DateTime)creationTimeFrom;
                        req.creationTimeFromSpecified = true;
                    }

                    if (creationTimeTo != null)
                    {
                        // Same pattern as above for the upper bound: a null creationTimeTo leaves
                        // the flag false and the element out of the request.
                        req.creationTimeTo = (DateTime)creationTimeTo;
                        req.creationTimeToSpecified = true;
                    }                    

                    // A null list and an empty list both leave jobStatus unset, so an empty list
                    // does not mean "no statuses match".
                    if (jobStatuses != null)
                    {
                        // ToArray copies the list, so changing the caller's list after this point
                        // does not change the request.
                        if (jobStatuses.Count > 0)
                            req.jobStatus = jobStatuses.ToArray();
                    }

                    if (uploadJobTypes != null)
                    {
                        if (uploadJobTypes.Count > 0)
                        {
                            // Each enum value becomes its name, in list order. For example, two
                            // entries give a two-element string array holding their names in the
                            // same order. Duplicates are kept as they are.
                            req.jobType = new string[uploadJobTypes.Count];
                            int i = 0;
                            foreach (UploadJobTypeEnum val in uploadJobTypes)
                                req.jobType[i++] = val.ToString();
                        }
                    }

                    response.ApiRequest = req;

                    int retryCount = 0;
                    string errMsg = null;
                    while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                    {
                        retryCount++;
                        try
                        {
                            // Only the service call is retried. Request building above runs once.
                            resp = wsChannel.getJobs(req);
                            break;
                        }
                        catch (Exception e)
                        {
                            errMsg = e.Message;
                            if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) break;
                            Thread.Sleep(1000);
                        }
                    }

                    if (resp != null)
                    {
                        response.ApiResponse = resp;

                        bool success = ProcessBulkDataExchangeServiceResponse(response);

                        // The request, including the filters, is logged together with the response
                        // in the same file.
                        string strXMLFile = GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful());
                        Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, strXMLFile);
                        Common.LogManagerType.LogApiCallAsXML(LogManager, resp, strXMLFile);
                    }
                    else
                    {
                        response.AddErrorMessage(errMsg);

                        Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), errMsg);
                    }
                }
            }
            catch (Exception e)
            {
                if (resp != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, resp, GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful()), e.Message);
                }
                else if (req != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), e.Message);
                }

                response.AddExceptionMessage(e);

                e.Source = Common.DataObject.MessageSource.eBayAPIManager.ToString();
                throw new Exception(e.Message, e);
            }
            finally
            {
                TimeSpan timeElapsed = Common.StopWatchType.Stop(stopWatchKey);

                response.PerformanceDataObject.TotalExecutionTimeInMS = timeElapsed.TotalMilliseconds;

                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, timeElapsed.TotalSeconds.ToString() + " secs"));
                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return response;
        }

        /// <summary>
        /// Asks the service to abort the job with the given id, using the same build, retry, log
        /// and time sequence as the other job calls.
        /// </summary>
        public BulkDataExchangeServiceResponseType AbortJob(SiteCodeType eBaySiteId, string jobID)
        {
            BulkDataExchangeServiceResponseType response = new BulkDataExchangeServiceResponseType();
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.AbortJob;
            response.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());

            string methodName = MethodBase.GetCurrentMethod().Name;
            Int32 stopWatchKey = Common.StopWatchType.Start();
            Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            HttpRequestMessageProperty httpRequest;
            httpRequest = setHTTPHeaders();
            // The headers are built locally and set to the abortJob call name.
            modifyHTTPHeaders(httpRequest, ServiceNamesEnum.BulkDataExchangeService, eBayAPICallName.abortJob);
            eBayAPIManager.BDX.AbortJobRequest req = null;
            eBayAPIManager.BDX.AbortJobResponse resp = null;

            try
            {
                eBayAPIManager.BDX.BulkDataExchangeServicePortClient wsChannel = new eBayAPIManager.BDX.BulkDataExchangeServicePortClient(BDXconfigName);
                using (new OperationContextScope(wsChannel.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageProperties.Add(
                        HttpRequestMessageProperty.Name, httpRequest);

                    req = new eBayAPIManager.BDX.AbortJobRequest();
                    // Trimming applies here as in GetJobStatus. A null id throws before any call
                    // is attempted.
                    req.jobId = jobID.Trim();

                    response.ApiRequest = req;

                    int retryCount = 0;
                    string errMsg = null;
                    while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                    {
                        retryCount++;
                        try
                        {
                            // If the usage-limit message comes back, the loop ends at once and
                            // that message becomes the error on the returned object.
                            resp = wsChannel.abortJob(req);
                            break;
                        }
                        catch (Exception e)
                        {
                            errMsg = e.Message;
                            if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) break;
                            Thread.Sleep(1000);
                        }
                    }

                    if (resp != null)
                    {
                        response.ApiResponse = resp;

                        bool success = ProcessBulkDataExchangeServiceResponse(response);

                        string strXMLFile = GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful());
                        Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, strXMLFile);
                        Common.LogManagerType.LogApiCallAsXML(LogManager, resp, strXMLFile);
                    }
                    else
                    {
                        // The returned object then holds the request and the last error, with no
                        // ApiResponse set.
                        response.AddErrorMessage(errMsg);

                        Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");                        
                        Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), errMsg);
                    }
                }
            }
            catch (Exception e)
            {
                if (resp != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, resp, GetXMLLogFileName(eBaySiteId, resp.GetType().Name, response.IsSuccessful()), e.Message);
                }
                else if (req != null)
                {
                    Common.LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, req, GetXMLLogFileName(eBaySiteId, req.GetType().Name, false), e.Message);
                }

                response.AddExceptionMessage(e);

                e.Source = Common.DataObject.MessageSource.eBayAPIManager.ToString();
                // The wrapping exception keeps the original, with its updated Source, as
                // InnerException.
                throw new Exception(e.Message, e);
            }
            finally
            {
                TimeSpan timeElapsed = Common.StopWatchType.Stop(stopWatchKey);

                response.PerformanceDataObject.TotalExecutionTimeInMS = timeElapsed.TotalMilliseconds;

                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, timeElapsed.TotalSeconds.ToString() + " secs"));
                Common.LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return response;
        }

        #endregion Bulk Data Exchange Service

        #region FileTransferAPIManager

        /// <summary>
        /// Copies File Transfer errors and warnings into the response and returns whether the
        /// acknowledgement counts as success. It returns true only for a Success or Warning ack;
        /// any other ack returns false even when no error entries were sent.
        /// </summary>
        private bool ProcessFileTransferServiceResponse(FileTransferServiceResponseType response)
        {
            // A missing API response is reported as an error and treated as failure before any
            // field is read.
            if (response.ApiResponse == null)
            {
                response.AddErrorMessage("NULL Response returned from API");
                return false;
            }

            // Error entries are optional, so a response without any goes straight to the ack
            // check.
            if (response.ApiResponse.errorMessage != null)
            {
                foreach (eBayAPIManager.FT.ErrorData err in response.ApiResponse.errorMessage)
                {
                    // Only Error and Warning severities are copied. Entries with any other
                    // severity are skipped without a message.
                    if (err.severity == eBayAPIManager.FT.ErrorSeverity.Error) response.AddErrorMessage(err.message);
                    else if (err.severity == eBayAPIManager.FT.ErrorSeverity.Warning) response.AddWarningMessage(err.message);
                }
            }

            // For example, an ack of Warning with two warning entries returns true after adding
            // both warnings, while a Failure ack with no entries returns false with no message
            // added.
            if (response.ApiResponse.ack != eBayAPIManager.FT.AckValue.Success &&
                response.ApiResponse.ack != eBayAPIManager.FT.AckValue.Warning) return false;

            return true;
        }

        #endregion FileTransferAPIManager

    }
}
