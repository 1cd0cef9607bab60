namespace eBayAPIManager.BDX {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.ebay.com/marketplace/services", ConfigurationName="BDX.BulkDataExchangeServicePort")]
    public interface BulkDataExchangeServicePort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/createUploadJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.createUploadJobResponse1 createUploadJob(eBayAPIManager.BDX.createUploadJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/createUploadJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.createUploadJobResponse1> createUploadJobAsync(eBayAPIManager.BDX.createUploadJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/startUploadJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.startUploadJobResponse1 startUploadJob(eBayAPIManager.BDX.startUploadJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/startUploadJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.startUploadJobResponse1> startUploadJobAsync(eBayAPIManager.BDX.startUploadJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/abortJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.abortJobResponse1 abortJob(eBayAPIManager.BDX.abortJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/abortJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.abortJobResponse1> abortJobAsync(eBayAPIManager.BDX.abortJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getJobs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.getJobsResponse1 getJobs(eBayAPIManager.BDX.getJobsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getJobs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.getJobsResponse1> getJobsAsync(eBayAPIManager.BDX.getJobsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getJobStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.getJobStatusResponse1 getJobStatus(eBayAPIManager.BDX.getJobStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getJobStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.getJobStatusResponse1> getJobStatusAsync(eBayAPIManager.BDX.getJobStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/startDownloadJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.startDownloadJobResponse1 startDownloadJob(eBayAPIManager.BDX.startDownloadJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/startDownloadJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.startDownloadJobResponse1> startDownloadJobAsync(eBayAPIManager.BDX.startDownloadJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/createRecurringJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.createRecurringJobResponse1 createRecurringJob(eBayAPIManager.BDX.createRecurringJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/createRecurringJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.createRecurringJobResponse1> createRecurringJobAsync(eBayAPIManager.BDX.createRecurringJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/deleteRecurringJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.deleteRecurringJobResponse1 deleteRecurringJob(eBayAPIManager.BDX.deleteRecurringJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/deleteRecurringJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.deleteRecurringJobResponse1> deleteRecurringJobAsync(eBayAPIManager.BDX.deleteRecurringJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getRecurringJobs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.getRecurringJobsResponse1 getRecurringJobs(eBayAPIManager.BDX.getRecurringJobsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getRecurringJobs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.getRecurringJobsResponse1> getRecurringJobsAsync(eBayAPIManager.BDX.getRecurringJobsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getRecurringJobExecutionStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.getRecurringJobExecutionStatusResponse1 getRecurringJobExecutionStatus(eBayAPIManager.BDX.getRecurringJobExecutionStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getRecurringJobExecutionStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.getRecurringJobExecutionStatusResponse1> getRecurringJobExecutionStatusAsync(eBayAPIManager.BDX.getRecurringJobExecutionStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getRecurringJobExecutionHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.getRecurringJobExecutionHistoryResponse1 getRecurringJobExecutionHistory(eBayAPIManager.BDX.getRecurringJobExecutionHistoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/getRecurringJobExecutionHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.getRecurringJobExecutionHistoryResponse1> getRecurringJobExecutionHistoryAsync(eBayAPIManager.BDX.getRecurringJobExecutionHistoryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/activateRecurringJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.activateRecurringJobResponse1 activateRecurringJob(eBayAPIManager.BDX.activateRecurringJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/activateRecurringJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.activateRecurringJobResponse1> activateRecurringJobAsync(eBayAPIManager.BDX.activateRecurringJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/suspendRecurringJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.suspendRecurringJobResponse1 suspendRecurringJob(eBayAPIManager.BDX.suspendRecurringJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/suspendRecurringJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.suspendRecurringJobResponse1> suspendRecurringJobAsync(eBayAPIManager.BDX.suspendRecurringJobRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/abortRecurringJobExecution", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.BDX.abortRecurringJobExecutionResponse1 abortRecurringJobExecution(eBayAPIManager.BDX.abortRecurringJobExecutionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/abortRecurringJobExecution", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<eBayAPIManager.BDX.abortRecurringJobExecutionResponse1> abortRecurringJobExecutionAsync(eBayAPIManager.BDX.abortRecurringJobExecutionRequest1 request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createUploadJobRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.CreateUploadJobRequest createUploadJobRequest;
        
        public createUploadJobRequest1() {
        }
        
        public createUploadJobRequest1(eBayAPIManager.BDX.CreateUploadJobRequest createUploadJobRequest) {
            this.createUploadJobRequest = createUploadJobRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createUploadJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.CreateUploadJobResponse createUploadJobResponse;
        
        public createUploadJobResponse1() {
        }
        
        public createUploadJobResponse1(eBayAPIManager.BDX.CreateUploadJobResponse createUploadJobResponse) {
            this.createUploadJobResponse = createUploadJobResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startUploadJobRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.StartUploadJobRequest startUploadJobRequest;
        
        public startUploadJobRequest1() {
        }
        
        public startUploadJobRequest1(eBayAPIManager.BDX.StartUploadJobRequest startUploadJobRequest) {
            this.startUploadJobRequest = startUploadJobRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startUploadJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.StartUploadJobResponse startUploadJobResponse;
        
        public startUploadJobResponse1() {
        }
        
        public startUploadJobResponse1(eBayAPIManager.BDX.StartUploadJobResponse startUploadJobResponse) {
            this.startUploadJobResponse = startUploadJobResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class abortJobRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.AbortJobRequest abortJobRequest;
        
        public abortJobRequest1() {
        }
        
        public abortJobRequest1(eBayAPIManager.BDX.AbortJobRequest abortJobRequest) {
            this.abortJobRequest = abortJobRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class abortJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.AbortJobResponse abortJobResponse;
        
        public abortJobResponse1() {
        }
        
        public abortJobResponse1(eBayAPIManager.BDX.AbortJobResponse abortJobResponse) {
            this.abortJobResponse = abortJobResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getJobsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetJobsRequest getJobsRequest;
        
        public getJobsRequest1() {
        }
        
        public getJobsRequest1(eBayAPIManager.BDX.GetJobsRequest getJobsRequest) {
            this.getJobsRequest = getJobsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getJobsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetJobsResponse getJobsResponse;
        
        public getJobsResponse1() {
        }
        
        public getJobsResponse1(eBayAPIManager.BDX.GetJobsResponse getJobsResponse) {
            this.getJobsResponse = getJobsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getJobStatusRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetJobStatusRequest getJobStatusRequest;
        
        public getJobStatusRequest1() {
        }
        
        public getJobStatusRequest1(eBayAPIManager.BDX.GetJobStatusRequest getJobStatusRequest) {
            this.getJobStatusRequest = getJobStatusRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getJobStatusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetJobStatusResponse getJobStatusResponse;
        
        public getJobStatusResponse1() {
        }
        
        public getJobStatusResponse1(eBayAPIManager.BDX.GetJobStatusResponse getJobStatusResponse) {
            this.getJobStatusResponse = getJobStatusResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startDownloadJobRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.StartDownloadJobRequest startDownloadJobRequest;
        
        public startDownloadJobRequest1() {
        }
        
        public startDownloadJobRequest1(eBayAPIManager.BDX.StartDownloadJobRequest startDownloadJobRequest) {
            this.startDownloadJobRequest = startDownloadJobRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startDownloadJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.StartDownloadJobResponse startDownloadJobResponse;
        
        public startDownloadJobResponse1() {
        }
        
        public startDownloadJobResponse1(eBayAPIManager.BDX.StartDownloadJobResponse startDownloadJobResponse) {
            this.startDownloadJobResponse = startDownloadJobResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createRecurringJobRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.CreateRecurringJobRequest createRecurringJobRequest;
        
        public createRecurringJobRequest1() {
        }
        
        public createRecurringJobRequest1(eBayAPIManager.BDX.CreateRecurringJobRequest createRecurringJobRequest) {
            this.createRecurringJobRequest = createRecurringJobRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createRecurringJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.CreateRecurringJobResponse createRecurringJobResponse;
        
        public createRecurringJobResponse1() {
        }
        
        public createRecurringJobResponse1(eBayAPIManager.BDX.CreateRecurringJobResponse createRecurringJobResponse) {
            this.createRecurringJobResponse = createRecurringJobResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class deleteRecurringJobRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.DeleteRecurringJobRequest deleteRecurringJobRequest;
        
        public deleteRecurringJobRequest1() {
        }
        
        public deleteRecurringJobRequest1(eBayAPIManager.BDX.DeleteRecurringJobRequest deleteRecurringJobRequest) {
            this.deleteRecurringJobRequest = deleteRecurringJobRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class deleteRecurringJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.DeleteRecurringJobResponse deleteRecurringJobResponse;
        
        public deleteRecurringJobResponse1() {
        }
        
        public deleteRecurringJobResponse1(eBayAPIManager.BDX.DeleteRecurringJobResponse deleteRecurringJobResponse) {
            this.deleteRecurringJobResponse = deleteRecurringJobResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecurringJobsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetRecurringJobsRequest getRecurringJobsRequest;
        
        public getRecurringJobsRequest1() {
        }
        
        public getRecurringJobsRequest1(eBayAPIManager.BDX.GetRecurringJobsRequest getRecurringJobsRequest) {
            this.getRecurringJobsRequest = getRecurringJobsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecurringJobsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetRecurringJobsResponse getRecurringJobsResponse;
        
        public getRecurringJobsResponse1() {
        }
        
        public getRecurringJobsResponse1(eBayAPIManager.BDX.GetRecurringJobsResponse getRecurringJobsResponse) {
            this.getRecurringJobsResponse = getRecurringJobsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecurringJobExecutionStatusRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetRecurringJobExecutionStatusRequest getRecurringJobExecutionStatusRequest;
        
        public getRecurringJobExecutionStatusRequest1() {
        }
        
        public getRecurringJobExecutionStatusRequest1(eBayAPIManager.BDX.GetRecurringJobExecutionStatusRequest getRecurringJobExecutionStatusRequest) {
            this.getRecurringJobExecutionStatusRequest = getRecurringJobExecutionStatusRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecurringJobExecutionStatusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetRecurringJobExecutionStatusResponse getRecurringJobExecutionStatusResponse;
        
        public getRecurringJobExecutionStatusResponse1() {
        }
        
        public getRecurringJobExecutionStatusResponse1(eBayAPIManager.BDX.GetRecurringJobExecutionStatusResponse getRecurringJobExecutionStatusResponse) {
            this.getRecurringJobExecutionStatusResponse = getRecurringJobExecutionStatusResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecurringJobExecutionHistoryRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetRecurringJobExecutionHistoryRequest getRecurringJobExecutionHistoryRequest;
        
        public getRecurringJobExecutionHistoryRequest1() {
        }
        
        public getRecurringJobExecutionHistoryRequest1(eBayAPIManager.BDX.GetRecurringJobExecutionHistoryRequest getRecurringJobExecutionHistoryRequest) {
            this.getRecurringJobExecutionHistoryRequest = getRecurringJobExecutionHistoryRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecurringJobExecutionHistoryResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.GetRecurringJobExecutionHistoryResponse getRecurringJobExecutionHistoryResponse;
        
        public getRecurringJobExecutionHistoryResponse1() {
        }
        
        public getRecurringJobExecutionHistoryResponse1(eBayAPIManager.BDX.GetRecurringJobExecutionHistoryResponse getRecurringJobExecutionHistoryResponse) {
            this.getRecurringJobExecutionHistoryResponse = getRecurringJobExecutionHistoryResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class activateRecurringJobRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.ActivateRecurringJobRequest activateRecurringJobRequest;
        
        public activateRecurringJobRequest1() {
        }
        
        public activateRecurringJobRequest1(eBayAPIManager.BDX.ActivateRecurringJobRequest activateRecurringJobRequest) {
            this.activateRecurringJobRequest = activateRecurringJobRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class activateRecurringJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.ActivateRecurringJobResponse activateRecurringJobResponse;
        
        public activateRecurringJobResponse1() {
        }
        
        public activateRecurringJobResponse1(eBayAPIManager.BDX.ActivateRecurringJobResponse activateRecurringJobResponse) {
            this.activateRecurringJobResponse = activateRecurringJobResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class suspendRecurringJobRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.SuspendRecurringJobRequest suspendRecurringJobRequest;
        
        public suspendRecurringJobRequest1() {
        }
        
        public suspendRecurringJobRequest1(eBayAPIManager.BDX.SuspendRecurringJobRequest suspendRecurringJobRequest) {
            this.suspendRecurringJobRequest = suspendRecurringJobRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class suspendRecurringJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.SuspendRecurringJobResponse suspendRecurringJobResponse;
        
        public suspendRecurringJobResponse1() {
        }
        
        public suspendRecurringJobResponse1(eBayAPIManager.BDX.SuspendRecurringJobResponse suspendRecurringJobResponse) {
            this.suspendRecurringJobResponse = suspendRecurringJobResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class abortRecurringJobExecutionRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.AbortRecurringJobExecutionRequest abortRecurringJobExecutionRequest;
        
        public abortRecurringJobExecutionRequest1() {
        }
        
        public abortRecurringJobExecutionRequest1(eBayAPIManager.BDX.AbortRecurringJobExecutionRequest abortRecurringJobExecutionRequest) {
            this.abortRecurringJobExecutionRequest = abortRecurringJobExecutionRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class abortRecurringJobExecutionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.BDX.AbortRecurringJobExecutionResponse abortRecurringJobExecutionResponse;
        
        public abortRecurringJobExecutionResponse1() {
        }
        
        public abortRecurringJobExecutionResponse1(eBayAPIManager.BDX.AbortRecurringJobExecutionResponse abortRecurringJobExecutionResponse) {
            this.abortRecurringJobExecutionResponse = abortRecurringJobExecutionResponse;
        }
    }
}
