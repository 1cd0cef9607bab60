namespace eBayAPIManager.BDX {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Threading.Tasks;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BulkDataExchangeServicePortClient : System.ServiceModel.ClientBase<BulkDataExchangeServicePort>, BulkDataExchangeServicePort {
        
        public BulkDataExchangeServicePortClient() {
        }
        
        public BulkDataExchangeServicePortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BulkDataExchangeServicePortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BulkDataExchangeServicePortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BulkDataExchangeServicePortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createUploadJobResponse1 BulkDataExchangeServicePort.createUploadJob(createUploadJobRequest1 request) {
            return base.Channel.createUploadJob(request);
        }
        
        public CreateUploadJobResponse createUploadJob(CreateUploadJobRequest createUploadJobRequest) {
            eBayAPIManager.BDX.createUploadJobRequest1 inValue = new eBayAPIManager.BDX.createUploadJobRequest1();
            inValue.createUploadJobRequest = createUploadJobRequest;
            eBayAPIManager.BDX.createUploadJobResponse1 retVal = ((BulkDataExchangeServicePort)(this)).createUploadJob(inValue);
            return retVal.createUploadJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<createUploadJobResponse1> BulkDataExchangeServicePort.createUploadJobAsync(createUploadJobRequest1 request) {
            return base.Channel.createUploadJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<createUploadJobResponse1> createUploadJobAsync(CreateUploadJobRequest createUploadJobRequest) {
            eBayAPIManager.BDX.createUploadJobRequest1 inValue = new eBayAPIManager.BDX.createUploadJobRequest1();
            inValue.createUploadJobRequest = createUploadJobRequest;
            return ((BulkDataExchangeServicePort)(this)).createUploadJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        startUploadJobResponse1 BulkDataExchangeServicePort.startUploadJob(startUploadJobRequest1 request) {
            return base.Channel.startUploadJob(request);
        }
        
        public StartUploadJobResponse startUploadJob(StartUploadJobRequest startUploadJobRequest) {
            eBayAPIManager.BDX.startUploadJobRequest1 inValue = new eBayAPIManager.BDX.startUploadJobRequest1();
            inValue.startUploadJobRequest = startUploadJobRequest;
            eBayAPIManager.BDX.startUploadJobResponse1 retVal = ((BulkDataExchangeServicePort)(this)).startUploadJob(inValue);
            return retVal.startUploadJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<startUploadJobResponse1> BulkDataExchangeServicePort.startUploadJobAsync(startUploadJobRequest1 request) {
            return base.Channel.startUploadJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<startUploadJobResponse1> startUploadJobAsync(StartUploadJobRequest startUploadJobRequest) {
            eBayAPIManager.BDX.startUploadJobRequest1 inValue = new eBayAPIManager.BDX.startUploadJobRequest1();
            inValue.startUploadJobRequest = startUploadJobRequest;
            return ((BulkDataExchangeServicePort)(this)).startUploadJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        abortJobResponse1 BulkDataExchangeServicePort.abortJob(abortJobRequest1 request) {
            return base.Channel.abortJob(request);
        }
        
        public AbortJobResponse abortJob(AbortJobRequest abortJobRequest) {
            eBayAPIManager.BDX.abortJobRequest1 inValue = new eBayAPIManager.BDX.abortJobRequest1();
            inValue.abortJobRequest = abortJobRequest;
            eBayAPIManager.BDX.abortJobResponse1 retVal = ((BulkDataExchangeServicePort)(this)).abortJob(inValue);
            return retVal.abortJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<abortJobResponse1> BulkDataExchangeServicePort.abortJobAsync(abortJobRequest1 request) {
            return base.Channel.abortJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<abortJobResponse1> abortJobAsync(AbortJobRequest abortJobRequest) {
            eBayAPIManager.BDX.abortJobRequest1 inValue = new eBayAPIManager.BDX.abortJobRequest1();
            inValue.abortJobRequest = abortJobRequest;
            return ((BulkDataExchangeServicePort)(this)).abortJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getJobsResponse1 BulkDataExchangeServicePort.getJobs(getJobsRequest1 request) {
            return base.Channel.getJobs(request);
        }
        
        public GetJobsResponse getJobs(GetJobsRequest getJobsRequest) {
            eBayAPIManager.BDX.getJobsRequest1 inValue = new eBayAPIManager.BDX.getJobsRequest1();
            inValue.getJobsRequest = getJobsRequest;
            eBayAPIManager.BDX.getJobsResponse1 retVal = ((BulkDataExchangeServicePort)(this)).getJobs(inValue);
            return retVal.getJobsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getJobsResponse1> BulkDataExchangeServicePort.getJobsAsync(getJobsRequest1 request) {
            return base.Channel.getJobsAsync(request);
        }
        
        public System.Threading.Tasks.Task<getJobsResponse1> getJobsAsync(GetJobsRequest getJobsRequest) {
            eBayAPIManager.BDX.getJobsRequest1 inValue = new eBayAPIManager.BDX.getJobsRequest1();
            inValue.getJobsRequest = getJobsRequest;
            return ((BulkDataExchangeServicePort)(this)).getJobsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getJobStatusResponse1 BulkDataExchangeServicePort.getJobStatus(getJobStatusRequest1 request) {
            return base.Channel.getJobStatus(request);
        }
        
        public GetJobStatusResponse getJobStatus(GetJobStatusRequest getJobStatusRequest) {
            eBayAPIManager.BDX.getJobStatusRequest1 inValue = new eBayAPIManager.BDX.getJobStatusRequest1();
            inValue.getJobStatusRequest = getJobStatusRequest;
            eBayAPIManager.BDX.getJobStatusResponse1 retVal = ((BulkDataExchangeServicePort)(this)).getJobStatus(inValue);
            return retVal.getJobStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getJobStatusResponse1> BulkDataExchangeServicePort.getJobStatusAsync(getJobStatusRequest1 request) {
            return base.Channel.getJobStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<getJobStatusResponse1> getJobStatusAsync(GetJobStatusRequest getJobStatusRequest) {
            eBayAPIManager.BDX.getJobStatusRequest1 inValue = new eBayAPIManager.BDX.getJobStatusRequest1();
            inValue.getJobStatusRequest = getJobStatusRequest;
            return ((BulkDataExchangeServicePort)(this)).getJobStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        startDownloadJobResponse1 BulkDataExchangeServicePort.startDownloadJob(startDownloadJobRequest1 request) {
            return base.Channel.startDownloadJob(request);
        }
        
        public StartDownloadJobResponse startDownloadJob(StartDownloadJobRequest startDownloadJobRequest) {
            eBayAPIManager.BDX.startDownloadJobRequest1 inValue = new eBayAPIManager.BDX.startDownloadJobRequest1();
            inValue.startDownloadJobRequest = startDownloadJobRequest;
            eBayAPIManager.BDX.startDownloadJobResponse1 retVal = ((BulkDataExchangeServicePort)(this)).startDownloadJob(inValue);
            return retVal.startDownloadJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<startDownloadJobResponse1> BulkDataExchangeServicePort.startDownloadJobAsync(startDownloadJobRequest1 request) {
            return base.Channel.startDownloadJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<startDownloadJobResponse1> startDownloadJobAsync(StartDownloadJobRequest startDownloadJobRequest) {
            eBayAPIManager.BDX.startDownloadJobRequest1 inValue = new eBayAPIManager.BDX.startDownloadJobRequest1();
            inValue.startDownloadJobRequest = startDownloadJobRequest;
            return ((BulkDataExchangeServicePort)(this)).startDownloadJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createRecurringJobResponse1 BulkDataExchangeServicePort.createRecurringJob(createRecurringJobRequest1 request) {
            return base.Channel.createRecurringJob(request);
        }
        
        public CreateRecurringJobResponse createRecurringJob(CreateRecurringJobRequest createRecurringJobRequest) {
            eBayAPIManager.BDX.createRecurringJobRequest1 inValue = new eBayAPIManager.BDX.createRecurringJobRequest1();
            inValue.createRecurringJobRequest = createRecurringJobRequest;
            eBayAPIManager.BDX.createRecurringJobResponse1 retVal = ((BulkDataExchangeServicePort)(this)).createRecurringJob(inValue);
            return retVal.createRecurringJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<createRecurringJobResponse1> BulkDataExchangeServicePort.createRecurringJobAsync(createRecurringJobRequest1 request) {
            return base.Channel.createRecurringJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<createRecurringJobResponse1> createRecurringJobAsync(CreateRecurringJobRequest createRecurringJobRequest) {
            eBayAPIManager.BDX.createRecurringJobRequest1 inValue = new eBayAPIManager.BDX.createRecurringJobRequest1();
            inValue.createRecurringJobRequest = createRecurringJobRequest;
            return ((BulkDataExchangeServicePort)(this)).createRecurringJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteRecurringJobResponse1 BulkDataExchangeServicePort.deleteRecurringJob(deleteRecurringJobRequest1 request) {
            return base.Channel.deleteRecurringJob(request);
        }
        
        public DeleteRecurringJobResponse deleteRecurringJob(DeleteRecurringJobRequest deleteRecurringJobRequest) {
            eBayAPIManager.BDX.deleteRecurringJobRequest1 inValue = new eBayAPIManager.BDX.deleteRecurringJobRequest1();
            inValue.deleteRecurringJobRequest = deleteRecurringJobRequest;
            eBayAPIManager.BDX.deleteRecurringJobResponse1 retVal = ((BulkDataExchangeServicePort)(this)).deleteRecurringJob(inValue);
            return retVal.deleteRecurringJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<deleteRecurringJobResponse1> BulkDataExchangeServicePort.deleteRecurringJobAsync(deleteRecurringJobRequest1 request) {
            return base.Channel.deleteRecurringJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<deleteRecurringJobResponse1> deleteRecurringJobAsync(DeleteRecurringJobRequest deleteRecurringJobRequest) {
            eBayAPIManager.BDX.deleteRecurringJobRequest1 inValue = new eBayAPIManager.BDX.deleteRecurringJobRequest1();
            inValue.deleteRecurringJobRequest = deleteRecurringJobRequest;
            return ((BulkDataExchangeServicePort)(this)).deleteRecurringJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRecurringJobsResponse1 BulkDataExchangeServicePort.getRecurringJobs(getRecurringJobsRequest1 request) {
            return base.Channel.getRecurringJobs(request);
        }
        
        public GetRecurringJobsResponse getRecurringJobs(GetRecurringJobsRequest getRecurringJobsRequest) {
            eBayAPIManager.BDX.getRecurringJobsRequest1 inValue = new eBayAPIManager.BDX.getRecurringJobsRequest1();
            inValue.getRecurringJobsRequest = getRecurringJobsRequest;
            eBayAPIManager.BDX.getRecurringJobsResponse1 retVal = ((BulkDataExchangeServicePort)(this)).getRecurringJobs(inValue);
            return retVal.getRecurringJobsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getRecurringJobsResponse1> BulkDataExchangeServicePort.getRecurringJobsAsync(getRecurringJobsRequest1 request) {
            return base.Channel.getRecurringJobsAsync(request);
        }
        
        public System.Threading.Tasks.Task<getRecurringJobsResponse1> getRecurringJobsAsync(GetRecurringJobsRequest getRecurringJobsRequest) {
            eBayAPIManager.BDX.getRecurringJobsRequest1 inValue = new eBayAPIManager.BDX.getRecurringJobsRequest1();
            inValue.getRecurringJobsRequest = getRecurringJobsRequest;
            return ((BulkDataExchangeServicePort)(this)).getRecurringJobsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRecurringJobExecutionStatusResponse1 BulkDataExchangeServicePort.getRecurringJobExecutionStatus(getRecurringJobExecutionStatusRequest1 request) {
            return base.Channel.getRecurringJobExecutionStatus(request);
        }
        
        public GetRecurringJobExecutionStatusResponse getRecurringJobExecutionStatus(GetRecurringJobExecutionStatusRequest getRecurringJobExecutionStatusRequest) {
            eBayAPIManager.BDX.getRecurringJobExecutionStatusRequest1 inValue = new eBayAPIManager.BDX.getRecurringJobExecutionStatusRequest1();
            inValue.getRecurringJobExecutionStatusRequest = getRecurringJobExecutionStatusRequest;
            eBayAPIManager.BDX.getRecurringJobExecutionStatusResponse1 retVal = ((BulkDataExchangeServicePort)(this)).getRecurringJobExecutionStatus(inValue);
            return retVal.getRecurringJobExecutionStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getRecurringJobExecutionStatusResponse1> BulkDataExchangeServicePort.getRecurringJobExecutionStatusAsync(getRecurringJobExecutionStatusRequest1 request) {
            return base.Channel.getRecurringJobExecutionStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<getRecurringJobExecutionStatusResponse1> getRecurringJobExecutionStatusAsync(GetRecurringJobExecutionStatusRequest getRecurringJobExecutionStatusRequest) {
            eBayAPIManager.BDX.getRecurringJobExecutionStatusRequest1 inValue = new eBayAPIManager.BDX.getRecurringJobExecutionStatusRequest1();
            inValue.getRecurringJobExecutionStatusRequest = getRecurringJobExecutionStatusRequest;
            return ((BulkDataExchangeServicePort)(this)).getRecurringJobExecutionStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRecurringJobExecutionHistoryResponse1 BulkDataExchangeServicePort.getRecurringJobExecutionHistory(getRecurringJobExecutionHistoryRequest1 request) {
            return base.Channel.getRecurringJobExecutionHistory(request);
        }
        
        public GetRecurringJobExecutionHistoryResponse getRecurringJobExecutionHistory(GetRecurringJobExecutionHistoryRequest getRecurringJobExecutionHistoryRequest) {
            eBayAPIManager.BDX.getRecurringJobExecutionHistoryRequest1 inValue = new eBayAPIManager.BDX.getRecurringJobExecutionHistoryRequest1();
            inValue.getRecurringJobExecutionHistoryRequest = getRecurringJobExecutionHistoryRequest;
            eBayAPIManager.BDX.getRecurringJobExecutionHistoryResponse1 retVal = ((BulkDataExchangeServicePort)(this)).getRecurringJobExecutionHistory(inValue);
            return retVal.getRecurringJobExecutionHistoryResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getRecurringJobExecutionHistoryResponse1> BulkDataExchangeServicePort.getRecurringJobExecutionHistoryAsync(getRecurringJobExecutionHistoryRequest1 request) {
            return base.Channel.getRecurringJobExecutionHistoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<getRecurringJobExecutionHistoryResponse1> getRecurringJobExecutionHistoryAsync(GetRecurringJobExecutionHistoryRequest getRecurringJobExecutionHistoryRequest) {
            eBayAPIManager.BDX.getRecurringJobExecutionHistoryRequest1 inValue = new eBayAPIManager.BDX.getRecurringJobExecutionHistoryRequest1();
            inValue.getRecurringJobExecutionHistoryRequest = getRecurringJobExecutionHistoryRequest;
            return ((BulkDataExchangeServicePort)(this)).getRecurringJobExecutionHistoryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        activateRecurringJobResponse1 BulkDataExchangeServicePort.activateRecurringJob(activateRecurringJobRequest1 request) {
            return base.Channel.activateRecurringJob(request);
        }
        
        public ActivateRecurringJobResponse activateRecurringJob(ActivateRecurringJobRequest activateRecurringJobRequest) {
            eBayAPIManager.BDX.activateRecurringJobRequest1 inValue = new eBayAPIManager.BDX.activateRecurringJobRequest1();
            inValue.activateRecurringJobRequest = activateRecurringJobRequest;
            eBayAPIManager.BDX.activateRecurringJobResponse1 retVal = ((BulkDataExchangeServicePort)(this)).activateRecurringJob(inValue);
            return retVal.activateRecurringJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<activateRecurringJobResponse1> BulkDataExchangeServicePort.activateRecurringJobAsync(activateRecurringJobRequest1 request) {
            return base.Channel.activateRecurringJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<activateRecurringJobResponse1> activateRecurringJobAsync(ActivateRecurringJobRequest activateRecurringJobRequest) {
            eBayAPIManager.BDX.activateRecurringJobRequest1 inValue = new eBayAPIManager.BDX.activateRecurringJobRequest1();
            inValue.activateRecurringJobRequest = activateRecurringJobRequest;
            return ((BulkDataExchangeServicePort)(this)).activateRecurringJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        suspendRecurringJobResponse1 BulkDataExchangeServicePort.suspendRecurringJob(suspendRecurringJobRequest1 request) {
            return base.Channel.suspendRecurringJob(request);
        }
        
        public SuspendRecurringJobResponse suspendRecurringJob(SuspendRecurringJobRequest suspendRecurringJobRequest) {
            eBayAPIManager.BDX.suspendRecurringJobRequest1 inValue = new eBayAPIManager.BDX.suspendRecurringJobRequest1();
            inValue.suspendRecurringJobRequest = suspendRecurringJobRequest;
            eBayAPIManager.BDX.suspendRecurringJobResponse1 retVal = ((BulkDataExchangeServicePort)(this)).suspendRecurringJob(inValue);
            return retVal.suspendRecurringJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<suspendRecurringJobResponse1> BulkDataExchangeServicePort.suspendRecurringJobAsync(suspendRecurringJobRequest1 request) {
            return base.Channel.suspendRecurringJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<suspendRecurringJobResponse1> suspendRecurringJobAsync(SuspendRecurringJobRequest suspendRecurringJobRequest) {
            eBayAPIManager.BDX.suspendRecurringJobRequest1 inValue = new eBayAPIManager.BDX.suspendRecurringJobRequest1();
            inValue.suspendRecurringJobRequest = suspendRecurringJobRequest;
            return ((BulkDataExchangeServicePort)(this)).suspendRecurringJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        abortRecurringJobExecutionResponse1 BulkDataExchangeServicePort.abortRecurringJobExecution(abortRecurringJobExecutionRequest1 request) {
            return base.Channel.abortRecurringJobExecution(request);
        }
        
        public AbortRecurringJobExecutionResponse abortRecurringJobExecution(AbortRecurringJobExecutionRequest abortRecurringJobExecutionRequest) {
            eBayAPIManager.BDX.abortRecurringJobExecutionRequest1 inValue = new eBayAPIManager.BDX.abortRecurringJobExecutionRequest1();
            inValue.abortRecurringJobExecutionRequest = abortRecurringJobExecutionRequest;
            eBayAPIManager.BDX.abortRecurringJobExecutionResponse1 retVal = ((BulkDataExchangeServicePort)(this)).abortRecurringJobExecution(inValue);
            return retVal.abortRecurringJobExecutionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<abortRecurringJobExecutionResponse1> BulkDataExchangeServicePort.abortRecurringJobExecutionAsync(abortRecurringJobExecutionRequest1 request) {
            return base.Channel.abortRecurringJobExecutionAsync(request);
        }
        
        public System.Threading.Tasks.Task<abortRecurringJobExecutionResponse1> abortRecurringJobExecutionAsync(AbortRecurringJobExecutionRequest abortRecurringJobExecutionRequest) {
            eBayAPIManager.BDX.abortRecurringJobExecutionRequest1 inValue = new eBayAPIManager.BDX.abortRecurringJobExecutionRequest1();
            inValue.abortRecurringJobExecutionRequest = abortRecurringJobExecutionRequest;
            return ((BulkDataExchangeServicePort)(this)).abortRecurringJobExecutionAsync(inValue);
        }
    }
}
