namespace eBayAPIManager.FT {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.ebay.com/marketplace/services", ConfigurationName="FT.FileTransferServicePort")]
    public interface FileTransferServicePort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/uploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.FT.uploadFileResponse1 uploadFile(eBayAPIManager.FT.uploadFileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ebay.com/marketplace/services/downloadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eBayAPIManager.FT.downloadFileResponse1 downloadFile(eBayAPIManager.FT.downloadFileRequest1 request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadFileRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.FT.UploadFileRequest uploadFileRequest;
        
        public uploadFileRequest1() {
        }
        
        public uploadFileRequest1(eBayAPIManager.FT.UploadFileRequest uploadFileRequest) {
            this.uploadFileRequest = uploadFileRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.FT.UploadFileResponse uploadFileResponse;
        
        public uploadFileResponse1() {
        }
        
        public uploadFileResponse1(eBayAPIManager.FT.UploadFileResponse uploadFileResponse) {
            this.uploadFileResponse = uploadFileResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadFileRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.FT.DownloadFileRequest downloadFileRequest;
        
        public downloadFileRequest1() {
        }
        
        public downloadFileRequest1(eBayAPIManager.FT.DownloadFileRequest downloadFileRequest) {
            this.downloadFileRequest = downloadFileRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ebay.com/marketplace/services", Order=0)]
        public eBayAPIManager.FT.DownloadFileResponse downloadFileResponse;
        
        public downloadFileResponse1() {
        }
        
        public downloadFileResponse1(eBayAPIManager.FT.DownloadFileResponse downloadFileResponse) {
            this.downloadFileResponse = downloadFileResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileTransferServicePortClient : System.ServiceModel.ClientBase<FileTransferServicePort>, FileTransferServicePort {
        
        public FileTransferServicePortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadFileResponse1 FileTransferServicePort.uploadFile(uploadFileRequest1 request) {
            return base.Channel.uploadFile(request);
        }
        
        public UploadFileResponse uploadFile(UploadFileRequest uploadFileRequest) {
            eBayAPIManager.FT.uploadFileRequest1 inValue = new eBayAPIManager.FT.uploadFileRequest1();
            inValue.uploadFileRequest = uploadFileRequest;
            eBayAPIManager.FT.uploadFileResponse1 retVal = ((FileTransferServicePort)(this)).uploadFile(inValue);
            return retVal.uploadFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        downloadFileResponse1 FileTransferServicePort.downloadFile(downloadFileRequest1 request) {
            return base.Channel.downloadFile(request);
        }
        
        public DownloadFileResponse downloadFile(DownloadFileRequest downloadFileRequest) {
            eBayAPIManager.FT.downloadFileRequest1 inValue = new eBayAPIManager.FT.downloadFileRequest1();
            inValue.downloadFileRequest = downloadFileRequest;
            eBayAPIManager.FT.downloadFileResponse1 retVal = ((FileTransferServicePort)(this)).downloadFile(inValue);
            return retVal.downloadFileResponse;
        }
    }
}
