namespace Main.NormeVel {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="STATUS_CODE", Namespace="http://schemas.datacontract.org/2004/07/NormeVel")]
    public enum STATUS_CODE : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExceptionOccurred = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionLevelEnum", Namespace="http://schemas.datacontract.org/2004/07/NormeVel")]
    public enum SubscriptionLevelEnum : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FreePack = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bronze = 10,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Silver = 25,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gold = 50,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Platinum = 75,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Diamond = 100,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Beginner = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enterprise = 125,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="NormeVel.INormeVel")]
    public interface INormeVel {
        
        // CODEGEN: Generating message contract since the operation LoginToWLAccount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/LoginToWLAccount", ReplyAction="http://tempuri.org/INormeVel/LoginToWLAccountResponse")]
        LoginResponse LoginToWLAccount(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/LoginToWLAccount", ReplyAction="http://tempuri.org/INormeVel/LoginToWLAccountResponse")]
        System.Threading.Tasks.Task<LoginResponse> LoginToWLAccountAsync(LoginRequest request);
        
        // CODEGEN: Generating message contract since the operation SaveSubscription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/SaveSubscription", ReplyAction="http://tempuri.org/INormeVel/SaveSubscriptionResponse")]
        SaveSubscriptionResponse SaveSubscription(SaveSubscriptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/SaveSubscription", ReplyAction="http://tempuri.org/INormeVel/SaveSubscriptionResponse")]
        System.Threading.Tasks.Task<SaveSubscriptionResponse> SaveSubscriptionAsync(SaveSubscriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation GetSubscription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/GetSubscription", ReplyAction="http://tempuri.org/INormeVel/GetSubscriptionResponse")]
        GetSubscriptionResponse GetSubscription(GetSubscriptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/GetSubscription", ReplyAction="http://tempuri.org/INormeVel/GetSubscriptionResponse")]
        System.Threading.Tasks.Task<GetSubscriptionResponse> GetSubscriptionAsync(GetSubscriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLatestRelease is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/GetLatestRelease", ReplyAction="http://tempuri.org/INormeVel/GetLatestReleaseResponse")]
        GetLatestReleaseResponse GetLatestRelease(GetLatestReleaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/GetLatestRelease", ReplyAction="http://tempuri.org/INormeVel/GetLatestReleaseResponse")]
        System.Threading.Tasks.Task<GetLatestReleaseResponse> GetLatestReleaseAsync(GetLatestReleaseRequest request);
        
        // CODEGEN: Generating message contract since the operation GetClientSettings is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/GetClientSettings", ReplyAction="http://tempuri.org/INormeVel/GetClientSettingsResponse")]
        GetClientSettingsResponse GetClientSettings(GetClientSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/GetClientSettings", ReplyAction="http://tempuri.org/INormeVel/GetClientSettingsResponse")]
        System.Threading.Tasks.Task<GetClientSettingsResponse> GetClientSettingsAsync(GetClientSettingsRequest request);
        
        // CODEGEN: Generating message contract since the operation SaveListings is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/SaveListings", ReplyAction="http://tempuri.org/INormeVel/SaveListingsResponse")]
        SaveListingsResponse SaveListings(SaveListingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/SaveListings", ReplyAction="http://tempuri.org/INormeVel/SaveListingsResponse")]
        System.Threading.Tasks.Task<SaveListingsResponse> SaveListingsAsync(SaveListingsRequest request);
        
        // CODEGEN: Generating message contract since the operation SaveEmails is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/SaveEmails", ReplyAction="http://tempuri.org/INormeVel/SaveEmailsResponse")]
        SaveEmailsResponse SaveEmails(SaveEmailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/SaveEmails", ReplyAction="http://tempuri.org/INormeVel/SaveEmailsResponse")]
        System.Threading.Tasks.Task<SaveEmailsResponse> SaveEmailsAsync(SaveEmailsRequest request);
        
        // CODEGEN: Generating message contract since the operation SaveClientMetrics is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/SaveClientMetrics", ReplyAction="http://tempuri.org/INormeVel/SaveClientMetricsResponse")]
        SaveClientMetricsResponse SaveClientMetrics(SaveClientMetricsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INormeVel/SaveClientMetrics", ReplyAction="http://tempuri.org/INormeVel/SaveClientMetricsResponse")]
        System.Threading.Tasks.Task<SaveClientMetricsResponse> SaveClientMetricsAsync(SaveClientMetricsRequest request);
    }
}
