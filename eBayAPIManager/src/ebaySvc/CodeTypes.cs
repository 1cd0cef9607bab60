namespace eBayAPIManager.ebaySvc {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AccountDetailEntryCodeType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        FeeInsertion,
        
        /// <remarks/>
        FeeBold,
        
        /// <remarks/>
        FeeFeatured,
        
        /// <remarks/>
        FeeCategoryFeatured,
        
        /// <remarks/>
        FeeFinalValue,
        
        /// <remarks/>
        InsertionFee,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AckCodeType {
        
        /// <remarks/>
        Success,
        
        /// <remarks/>
        Failure,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        PartialFailure,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AdFormatEnabledCodeType {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Only,
        
        /// <remarks/>
        ClassifiedAdEnabled,
        
        /// <remarks/>
        ClassifiedAdOnly,
        
        /// <remarks/>
        LocalMarketBestOfferOnly,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AddressOwnerCodeType {
        
        /// <remarks/>
        eBay,
        
        /// <remarks/>
        PayPal,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AddressUsageCodeType {
        
        /// <remarks/>
        DefaultShipping,
        
        /// <remarks/>
        Shipping,
        
        /// <remarks/>
        Invalid,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AttributeConversionEnabledCodeType {
        
        /// <remarks/>
        NotApplicable,
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BestOfferActionCodeType {
        
        /// <remarks/>
        Accept,
        
        /// <remarks/>
        Decline,
        
        /// <remarks/>
        Counter,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BestOfferStatusCodeType {
        
        /// <remarks/>
        Pending,
        
        /// <remarks/>
        Accepted,
        
        /// <remarks/>
        Declined,
        
        /// <remarks/>
        Expired,
        
        /// <remarks/>
        Retracted,
        
        /// <remarks/>
        AdminEnded,
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Countered,
        
        /// <remarks/>
        All,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BestOfferTypeCodeType {
        
        /// <remarks/>
        BuyerBestOffer,
        
        /// <remarks/>
        BuyerCounterOffer,
        
        /// <remarks/>
        SellerCounterOffer,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BidActionCodeType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Bid,
        
        /// <remarks/>
        NotUsed,
        
        /// <remarks/>
        Retraction,
        
        /// <remarks/>
        AutoRetraction,
        
        /// <remarks/>
        Cancelled,
        
        /// <remarks/>
        AutoCancel,
        
        /// <remarks/>
        Absentee,
        
        /// <remarks/>
        BuyItNow,
        
        /// <remarks/>
        Purchase,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BoldTitleCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BorderCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum BuyerPaymentMethodCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        MOCC,
        
        /// <remarks/>
        AmEx,
        
        /// <remarks/>
        PaymentSeeDescription,
        
        /// <remarks/>
        CCAccepted,
        
        /// <remarks/>
        PersonalCheck,
        
        /// <remarks/>
        COD,
        
        /// <remarks/>
        VisaMC,
        
        /// <remarks/>
        PaisaPayAccepted,
        
        /// <remarks/>
        Other,
        
        /// <remarks/>
        PayPal,
        
        /// <remarks/>
        Discover,
        
        /// <remarks/>
        CashOnPickup,
        
        /// <remarks/>
        MoneyXferAccepted,
        
        /// <remarks/>
        MoneyXferAcceptedInCheckout,
        
        /// <remarks/>
        OtherOnlinePayments,
        
        /// <remarks/>
        Escrow,
        
        /// <remarks/>
        PrePayDelivery,
        
        /// <remarks/>
        CODPrePayDelivery,
        
        /// <remarks/>
        PostalTransfer,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        LoanCheck,
        
        /// <remarks/>
        CashInPerson,
        
        /// <remarks/>
        ELV,
        
        /// <remarks/>
        PaisaPayEscrowEMI,
        
        /// <remarks/>
        PaisaPayEscrow,
        
        /// <remarks/>
        IntegratedMerchantCreditCard,
        
        /// <remarks/>
        Moneybookers,
        
        /// <remarks/>
        Paymate,
        
        /// <remarks/>
        ProPay,
        
        /// <remarks/>
        PayOnPickup,
        
        /// <remarks/>
        Diners,
        
        /// <remarks/>
        StandardPayment,
        
        /// <remarks/>
        DirectDebit,
        
        /// <remarks/>
        CreditCard,
        
        /// <remarks/>
        PayUponInvoice,
        
        /// <remarks/>
        QIWI,
        
        /// <remarks/>
        PayPalCredit,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum CancelStatusCodeType {
        
        /// <remarks/>
        Invalid,
        
        /// <remarks/>
        NotApplicable,
        
        /// <remarks/>
        CancelRequested,
        
        /// <remarks/>
        CancelPending,
        
        /// <remarks/>
        CancelComplete,
        
        /// <remarks/>
        CancelFailed,
        
        /// <remarks/>
        CancelRejected,
        
        /// <remarks/>
        CancelClosedWithRefund,
        
        /// <remarks/>
        CancelClosedNoRefund,
        
        /// <remarks/>
        CancelClosedUnknownRefund,
        
        /// <remarks/>
        CancelClosedForCommitment,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum CharityStatusCodeType {
        
        /// <remarks/>
        Valid,
        
        /// <remarks/>
        NoLongerValid,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum CheckoutStatusCodeType {
        
        /// <remarks/>
        CheckoutComplete,
        
        /// <remarks/>
        CheckoutIncomplete,
        
        /// <remarks/>
        BuyerRequestsTotal,
        
        /// <remarks/>
        SellerResponded,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ClassifiedAdBestOfferEnabledCodeType {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Required,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ClassifiedAdPaymentMethodEnabledCodeType {
        
        /// <remarks/>
        EnabledWithCheckout,
        
        /// <remarks/>
        EnabledWithoutCheckout,
        
        /// <remarks/>
        NotSupported,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum CommentTypeCodeType {
        
        /// <remarks/>
        Positive,
        
        /// <remarks/>
        Neutral,
        
        /// <remarks/>
        Negative,
        
        /// <remarks/>
        Withdrawn,
        
        /// <remarks/>
        IndependentlyWithdrawn,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum CompleteStatusCodeType {
        
        /// <remarks/>
        Incomplete,
        
        /// <remarks/>
        Complete,
        
        /// <remarks/>
        Pending,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ConditionEnabledCodeType {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Required,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum CountryCodeType {
        
        /// <remarks/>
        AF,
        
        /// <remarks/>
        AL,
        
        /// <remarks/>
        DZ,
        
        /// <remarks/>
        AS,
        
        /// <remarks/>
        AD,
        
        /// <remarks/>
        AO,
        
        /// <remarks/>
        AI,
        
        /// <remarks/>
        AQ,
        
        /// <remarks/>
        AG,
        
        /// <remarks/>
        AR,
        
        /// <remarks/>
        AM,
        
        /// <remarks/>
        AW,
        
        /// <remarks/>
        AU,
        
        /// <remarks/>
        AT,
        
        /// <remarks/>
        AZ,
        
        /// <remarks/>
        BS,
        
        /// <remarks/>
        BH,
        
        /// <remarks/>
        BD,
        
        /// <remarks/>
        BB,
        
        /// <remarks/>
        BY,
        
        /// <remarks/>
        BE,
        
        /// <remarks/>
        BZ,
        
        /// <remarks/>
        BJ,
        
        /// <remarks/>
        BM,
        
        /// <remarks/>
        BT,
        
        /// <remarks/>
        BO,
        
        /// <remarks/>
        BA,
        
        /// <remarks/>
        BW,
        
        /// <remarks/>
        BV,
        
        /// <remarks/>
        BR,
        
        /// <remarks/>
        IO,
        
        /// <remarks/>
        BN,
        
        /// <remarks/>
        BG,
        
        /// <remarks/>
        BF,
        
        /// <remarks/>
        BI,
        
        /// <remarks/>
        KH,
        
        /// <remarks/>
        CM,
        
        /// <remarks/>
        CA,
        
        /// <remarks/>
        CV,
        
        /// <remarks/>
        KY,
        
        /// <remarks/>
        CF,
        
        /// <remarks/>
        TD,
        
        /// <remarks/>
        CL,
        
        /// <remarks/>
        CN,
        
        /// <remarks/>
        CX,
        
        /// <remarks/>
        CC,
        
        /// <remarks/>
        CO,
        
        /// <remarks/>
        KM,
        
        /// <remarks/>
        CG,
        
        /// <remarks/>
        CD,
        
        /// <remarks/>
        CK,
        
        /// <remarks/>
        CR,
        
        /// <remarks/>
        CI,
        
        /// <remarks/>
        HR,
        
        /// <remarks/>
        CU,
        
        /// <remarks/>
        CY,
        
        /// <remarks/>
        CZ,
        
        /// <remarks/>
        DK,
        
        /// <remarks/>
        DJ,
        
        /// <remarks/>
        DM,
        
        /// <remarks/>
        DO,
        
        /// <remarks/>
        TP,
        
        /// <remarks/>
        EC,
        
        /// <remarks/>
        EG,
        
        /// <remarks/>
        SV,
        
        /// <remarks/>
        GQ,
        
        /// <remarks/>
        ER,
        
        /// <remarks/>
        EE,
        
        /// <remarks/>
        ET,
        
        /// <remarks/>
        FK,
        
        /// <remarks/>
        FO,
        
        /// <remarks/>
        FJ,
        
        /// <remarks/>
        FI,
        
        /// <remarks/>
        FR,
        
        /// <remarks/>
        GF,
        
        /// <remarks/>
        PF,
        
        /// <remarks/>
        TF,
        
        /// <remarks/>
        GA,
        
        /// <remarks/>
        GM,
        
        /// <remarks/>
        GE,
        
        /// <remarks/>
        DE,
        
        /// <remarks/>
        GH,
        
        /// <remarks/>
        GI,
        
        /// <remarks/>
        GR,
        
        /// <remarks/>
        GL,
        
        /// <remarks/>
        GD,
        
        /// <remarks/>
        GP,
        
        /// <remarks/>
        GU,
        
        /// <remarks/>
        GT,
        
        /// <remarks/>
        GN,
        
        /// <remarks/>
        GW,
        
        /// <remarks/>
        GY,
        
        /// <remarks/>
        HT,
        
        /// <remarks/>
        HM,
        
        /// <remarks/>
        VA,
        
        /// <remarks/>
        HN,
        
        /// <remarks/>
        HK,
        
        /// <remarks/>
        HU,
        
        /// <remarks/>
        IS,
        
        /// <remarks/>
        IN,
        
        /// <remarks/>
        ID,
        
        /// <remarks/>
        IR,
        
        /// <remarks/>
        IQ,
        
        /// <remarks/>
        IE,
        
        /// <remarks/>
        IL,
        
        /// <remarks/>
        IT,
        
        /// <remarks/>
        JM,
        
        /// <remarks/>
        JP,
        
        /// <remarks/>
        JO,
        
        /// <remarks/>
        KZ,
        
        /// <remarks/>
        KE,
        
        /// <remarks/>
        KI,
        
        /// <remarks/>
        KP,
        
        /// <remarks/>
        KR,
        
        /// <remarks/>
        KW,
        
        /// <remarks/>
        KG,
        
        /// <remarks/>
        LA,
        
        /// <remarks/>
        LV,
        
        /// <remarks/>
        LB,
        
        /// <remarks/>
        LS,
        
        /// <remarks/>
        LR,
        
        /// <remarks/>
        LY,
        
        /// <remarks/>
        LI,
        
        /// <remarks/>
        LT,
        
        /// <remarks/>
        LU,
        
        /// <remarks/>
        MO,
        
        /// <remarks/>
        MK,
        
        /// <remarks/>
        MG,
        
        /// <remarks/>
        MW,
        
        /// <remarks/>
        MY,
        
        /// <remarks/>
        MV,
        
        /// <remarks/>
        ML,
        
        /// <remarks/>
        MT,
        
        /// <remarks/>
        MH,
        
        /// <remarks/>
        MQ,
        
        /// <remarks/>
        MR,
        
        /// <remarks/>
        MU,
        
        /// <remarks/>
        YT,
        
        /// <remarks/>
        MX,
        
        /// <remarks/>
        FM,
        
        /// <remarks/>
        MD,
        
        /// <remarks/>
        MC,
        
        /// <remarks/>
        MN,
        
        /// <remarks/>
        MS,
        
        /// <remarks/>
        MA,
        
        /// <remarks/>
        MZ,
        
        /// <remarks/>
        MM,
        
        /// <remarks/>
        NA,
        
        /// <remarks/>
        NR,
        
        /// <remarks/>
        NP,
        
        /// <remarks/>
        NL,
        
        /// <remarks/>
        AN,
        
        /// <remarks/>
        NC,
        
        /// <remarks/>
        NZ,
        
        /// <remarks/>
        NI,
        
        /// <remarks/>
        NE,
        
        /// <remarks/>
        NG,
        
        /// <remarks/>
        NU,
        
        /// <remarks/>
        NF,
        
        /// <remarks/>
        MP,
        
        /// <remarks/>
        NO,
        
        /// <remarks/>
        OM,
        
        /// <remarks/>
        PK,
        
        /// <remarks/>
        PW,
        
        /// <remarks/>
        PS,
        
        /// <remarks/>
        PA,
        
        /// <remarks/>
        PG,
        
        /// <remarks/>
        PY,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        PH,
        
        /// <remarks/>
        PN,
        
        /// <remarks/>
        PL,
        
        /// <remarks/>
        PT,
        
        /// <remarks/>
        PR,
        
        /// <remarks/>
        QA,
        
        /// <remarks/>
        RE,
        
        /// <remarks/>
        RO,
        
        /// <remarks/>
        RU,
        
        /// <remarks/>
        RW,
        
        /// <remarks/>
        SH,
        
        /// <remarks/>
        KN,
        
        /// <remarks/>
        LC,
        
        /// <remarks/>
        PM,
        
        /// <remarks/>
        VC,
        
        /// <remarks/>
        WS,
        
        /// <remarks/>
        SM,
        
        /// <remarks/>
        ST,
        
        /// <remarks/>
        SA,
        
        /// <remarks/>
        SN,
        
        /// <remarks/>
        SC,
        
        /// <remarks/>
        SL,
        
        /// <remarks/>
        SG,
        
        /// <remarks/>
        SK,
        
        /// <remarks/>
        SI,
        
        /// <remarks/>
        SB,
        
        /// <remarks/>
        SO,
        
        /// <remarks/>
        ZA,
        
        /// <remarks/>
        GS,
        
        /// <remarks/>
        ES,
        
        /// <remarks/>
        LK,
        
        /// <remarks/>
        SD,
        
        /// <remarks/>
        SR,
        
        /// <remarks/>
        SJ,
        
        /// <remarks/>
        SZ,
        
        /// <remarks/>
        SE,
        
        /// <remarks/>
        CH,
        
        /// <remarks/>
        SY,
        
        /// <remarks/>
        TW,
        
        /// <remarks/>
        TJ,
        
        /// <remarks/>
        TZ,
        
        /// <remarks/>
        TH,
        
        /// <remarks/>
        TG,
        
        /// <remarks/>
        TK,
        
        /// <remarks/>
        TO,
        
        /// <remarks/>
        TT,
        
        /// <remarks/>
        TN,
        
        /// <remarks/>
        TR,
        
        /// <remarks/>
        TM,
        
        /// <remarks/>
        TC,
        
        /// <remarks/>
        TV,
        
        /// <remarks/>
        UG,
        
        /// <remarks/>
        UA,
        
        /// <remarks/>
        AE,
        
        /// <remarks/>
        GB,
        
        /// <remarks/>
        US,
        
        /// <remarks/>
        UM,
        
        /// <remarks/>
        UY,
        
        /// <remarks/>
        UZ,
        
        /// <remarks/>
        VU,
        
        /// <remarks/>
        VE,
        
        /// <remarks/>
        VN,
        
        /// <remarks/>
        VG,
        
        /// <remarks/>
        VI,
        
        /// <remarks/>
        WF,
        
        /// <remarks/>
        EH,
        
        /// <remarks/>
        YE,
        
        /// <remarks/>
        YU,
        
        /// <remarks/>
        ZM,
        
        /// <remarks/>
        ZW,
        
        /// <remarks/>
        AA,
        
        /// <remarks/>
        QM,
        
        /// <remarks/>
        QN,
        
        /// <remarks/>
        QO,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        RS,
        
        /// <remarks/>
        ME,
        
        /// <remarks/>
        TL,
        
        /// <remarks/>
        GG,
        
        /// <remarks/>
        JE,
        
        /// <remarks/>
        IM,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum CurrencyCodeType {
        
        /// <remarks/>
        AFA,
        
        /// <remarks/>
        ALL,
        
        /// <remarks/>
        DZD,
        
        /// <remarks/>
        ADP,
        
        /// <remarks/>
        AOA,
        
        /// <remarks/>
        ARS,
        
        /// <remarks/>
        AMD,
        
        /// <remarks/>
        AWG,
        
        /// <remarks/>
        AZM,
        
        /// <remarks/>
        BSD,
        
        /// <remarks/>
        BHD,
        
        /// <remarks/>
        BDT,
        
        /// <remarks/>
        BBD,
        
        /// <remarks/>
        BYR,
        
        /// <remarks/>
        BZD,
        
        /// <remarks/>
        BMD,
        
        /// <remarks/>
        BTN,
        
        /// <remarks/>
        INR,
        
        /// <remarks/>
        BOV,
        
        /// <remarks/>
        BOB,
        
        /// <remarks/>
        BAM,
        
        /// <remarks/>
        BWP,
        
        /// <remarks/>
        BRL,
        
        /// <remarks/>
        BND,
        
        /// <remarks/>
        BGL,
        
        /// <remarks/>
        BGN,
        
        /// <remarks/>
        BIF,
        
        /// <remarks/>
        KHR,
        
        /// <remarks/>
        CAD,
        
        /// <remarks/>
        CVE,
        
        /// <remarks/>
        KYD,
        
        /// <remarks/>
        XAF,
        
        /// <remarks/>
        CLF,
        
        /// <remarks/>
        CLP,
        
        /// <remarks/>
        CNY,
        
        /// <remarks/>
        COP,
        
        /// <remarks/>
        KMF,
        
        /// <remarks/>
        CDF,
        
        /// <remarks/>
        CRC,
        
        /// <remarks/>
        HRK,
        
        /// <remarks/>
        CUP,
        
        /// <remarks/>
        CYP,
        
        /// <remarks/>
        CZK,
        
        /// <remarks/>
        DKK,
        
        /// <remarks/>
        DJF,
        
        /// <remarks/>
        DOP,
        
        /// <remarks/>
        TPE,
        
        /// <remarks/>
        ECV,
        
        /// <remarks/>
        ECS,
        
        /// <remarks/>
        EGP,
        
        /// <remarks/>
        SVC,
        
        /// <remarks/>
        ERN,
        
        /// <remarks/>
        EEK,
        
        /// <remarks/>
        ETB,
        
        /// <remarks/>
        FKP,
        
        /// <remarks/>
        FJD,
        
        /// <remarks/>
        GMD,
        
        /// <remarks/>
        GEL,
        
        /// <remarks/>
        GHC,
        
        /// <remarks/>
        GIP,
        
        /// <remarks/>
        GTQ,
        
        /// <remarks/>
        GNF,
        
        /// <remarks/>
        GWP,
        
        /// <remarks/>
        GYD,
        
        /// <remarks/>
        HTG,
        
        /// <remarks/>
        HNL,
        
        /// <remarks/>
        HKD,
        
        /// <remarks/>
        HUF,
        
        /// <remarks/>
        ISK,
        
        /// <remarks/>
        IDR,
        
        /// <remarks/>
        IRR,
        
        /// <remarks/>
        IQD,
        
        /// <remarks/>
        ILS,
        
        /// <remarks/>
        JMD,
        
        /// <remarks/>
        JPY,
        
        /// <remarks/>
        JOD,
        
        /// <remarks/>
        KZT,
        
        /// <remarks/>
        KES,
        
        /// <remarks/>
        AUD,
        
        /// <remarks/>
        KPW,
        
        /// <remarks/>
        KRW,
        
        /// <remarks/>
        KWD,
        
        /// <remarks/>
        KGS,
        
        /// <remarks/>
        LAK,
        
        /// <remarks/>
        LVL,
        
        /// <remarks/>
        LBP,
        
        /// <remarks/>
        LSL,
        
        /// <remarks/>
        LRD,
        
        /// <remarks/>
        LYD,
        
        /// <remarks/>
        CHF,
        
        /// <remarks/>
        LTL,
        
        /// <remarks/>
        MOP,
        
        /// <remarks/>
        MKD,
        
        /// <remarks/>
        MGF,
        
        /// <remarks/>
        MWK,
        
        /// <remarks/>
        MYR,
        
        /// <remarks/>
        MVR,
        
        /// <remarks/>
        MTL,
        
        /// <remarks/>
        EUR,
        
        /// <remarks/>
        MRO,
        
        /// <remarks/>
        MUR,
        
        /// <remarks/>
        MXN,
        
        /// <remarks/>
        MXV,
        
        /// <remarks/>
        MDL,
        
        /// <remarks/>
        MNT,
        
        /// <remarks/>
        XCD,
        
        /// <remarks/>
        MZM,
        
        /// <remarks/>
        MMK,
        
        /// <remarks/>
        ZAR,
        
        /// <remarks/>
        NAD,
        
        /// <remarks/>
        NPR,
        
        /// <remarks/>
        ANG,
        
        /// <remarks/>
        XPF,
        
        /// <remarks/>
        NZD,
        
        /// <remarks/>
        NIO,
        
        /// <remarks/>
        NGN,
        
        /// <remarks/>
        NOK,
        
        /// <remarks/>
        OMR,
        
        /// <remarks/>
        PKR,
        
        /// <remarks/>
        PAB,
        
        /// <remarks/>
        PGK,
        
        /// <remarks/>
        PYG,
        
        /// <remarks/>
        PEN,
        
        /// <remarks/>
        PHP,
        
        /// <remarks/>
        PLN,
        
        /// <remarks/>
        USD,
        
        /// <remarks/>
        QAR,
        
        /// <remarks/>
        ROL,
        
        /// <remarks/>
        RUB,
        
        /// <remarks/>
        RUR,
        
        /// <remarks/>
        RWF,
        
        /// <remarks/>
        SHP,
        
        /// <remarks/>
        WST,
        
        /// <remarks/>
        STD,
        
        /// <remarks/>
        SAR,
        
        /// <remarks/>
        SCR,
        
        /// <remarks/>
        SLL,
        
        /// <remarks/>
        SGD,
        
        /// <remarks/>
        SKK,
        
        /// <remarks/>
        SIT,
        
        /// <remarks/>
        SBD,
        
        /// <remarks/>
        SOS,
        
        /// <remarks/>
        LKR,
        
        /// <remarks/>
        SDD,
        
        /// <remarks/>
        SRG,
        
        /// <remarks/>
        SZL,
        
        /// <remarks/>
        SEK,
        
        /// <remarks/>
        SYP,
        
        /// <remarks/>
        TWD,
        
        /// <remarks/>
        TJS,
        
        /// <remarks/>
        TZS,
        
        /// <remarks/>
        THB,
        
        /// <remarks/>
        XOF,
        
        /// <remarks/>
        TOP,
        
        /// <remarks/>
        TTD,
        
        /// <remarks/>
        TND,
        
        /// <remarks/>
        TRL,
        
        /// <remarks/>
        TMM,
        
        /// <remarks/>
        UGX,
        
        /// <remarks/>
        UAH,
        
        /// <remarks/>
        AED,
        
        /// <remarks/>
        GBP,
        
        /// <remarks/>
        USS,
        
        /// <remarks/>
        USN,
        
        /// <remarks/>
        UYU,
        
        /// <remarks/>
        UZS,
        
        /// <remarks/>
        VUV,
        
        /// <remarks/>
        VEB,
        
        /// <remarks/>
        VND,
        
        /// <remarks/>
        MAD,
        
        /// <remarks/>
        YER,
        
        /// <remarks/>
        YUM,
        
        /// <remarks/>
        ZMK,
        
        /// <remarks/>
        ZWD,
        
        /// <remarks/>
        ATS,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DepositTypeCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        OtherMethod,
        
        /// <remarks/>
        FastDeposit,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DescriptionReviseModeCodeType {
        
        /// <remarks/>
        Replace,
        
        /// <remarks/>
        Prepend,
        
        /// <remarks/>
        Append,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DescriptionTemplateCodeType {
        
        /// <remarks/>
        Layout,
        
        /// <remarks/>
        Theme,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DetailLevelCodeType {
        
        /// <remarks/>
        ReturnAll,
        
        /// <remarks/>
        ItemReturnDescription,
        
        /// <remarks/>
        ItemReturnAttributes,
        
        /// <remarks/>
        ItemReturnCategories,
        
        /// <remarks/>
        ReturnSummary,
        
        /// <remarks/>
        ReturnHeaders,
        
        /// <remarks/>
        ReturnMessages,
        
        /// <remarks/>
        ReturnAllButIncompleteItems,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DetailNameCodeType {
        
        /// <remarks/>
        CountryDetails,
        
        /// <remarks/>
        CurrencyDetails,
        
        /// <remarks/>
        PaymentOptionDetails,
        
        /// <remarks/>
        RegionDetails,
        
        /// <remarks/>
        ShippingLocationDetails,
        
        /// <remarks/>
        ShippingServiceDetails,
        
        /// <remarks/>
        SiteDetails,
        
        /// <remarks/>
        TaxJurisdiction,
        
        /// <remarks/>
        URLDetails,
        
        /// <remarks/>
        TimeZoneDetails,
        
        /// <remarks/>
        ItemSpecificDetails,
        
        /// <remarks/>
        UnitOfMeasurementDetails,
        
        /// <remarks/>
        RegionOfOriginDetails,
        
        /// <remarks/>
        ShippingPackageDetails,
        
        /// <remarks/>
        ShippingCarrierDetails,
        
        /// <remarks/>
        ReturnPolicyDetails,
        
        /// <remarks/>
        ListingStartPriceDetails,
        
        /// <remarks/>
        BuyerRequirementDetails,
        
        /// <remarks/>
        ListingFeatureDetails,
        
        /// <remarks/>
        VariationDetails,
        
        /// <remarks/>
        ExcludeShippingLocationDetails,
        
        /// <remarks/>
        RecoupmentPolicyDetails,
        
        /// <remarks/>
        ShippingCategoryDetails,
        
        /// <remarks/>
        DispatchTimeMaxDetails,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DiscountCodeType {
        
        /// <remarks/>
        Percentage,
        
        /// <remarks/>
        Price,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DiscountNameCodeType {
        
        /// <remarks/>
        EachAdditionalAmount,
        
        /// <remarks/>
        EachAdditionalAmountOff,
        
        /// <remarks/>
        EachAdditionalPercentOff,
        
        /// <remarks/>
        IndividualItemWeight,
        
        /// <remarks/>
        CombinedItemWeight,
        
        /// <remarks/>
        WeightOff,
        
        /// <remarks/>
        ShippingCostXForAmountY,
        
        /// <remarks/>
        ShippingCostXForItemCountN,
        
        /// <remarks/>
        MaximumShippingCostPerOrder,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DisputeExplanationCodeType {
        
        /// <remarks/>
        BuyerHasNotResponded,
        
        /// <remarks/>
        BuyerRefusedToPay,
        
        /// <remarks/>
        BuyerNotClearedToPay,
        
        /// <remarks/>
        ShippingAddressNotConfirmed,
        
        /// <remarks/>
        BuyerReturnedItemForRefund,
        
        /// <remarks/>
        UnableToResolveTerms,
        
        /// <remarks/>
        BuyerNoLongerWantsItem,
        
        /// <remarks/>
        BuyerPurchasingMistake,
        
        /// <remarks/>
        ShipCountryNotSupported,
        
        /// <remarks/>
        SellerRanOutOfStock,
        
        /// <remarks/>
        ShippingAddressChanged,
        
        /// <remarks/>
        OtherExplanation,
        
        /// <remarks/>
        PaymentMethodNotSupported,
        
        /// <remarks/>
        BuyerNoLongerRegistered,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        SellerDoesntShipToCountry,
        
        /// <remarks/>
        BuyerNotPaid,
        
        /// <remarks/>
        BuyerPaymentNotReceivedOrCleared,
        
        /// <remarks/>
        UPIAssistanceDisabled,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DisputeFilterTypeCodeType {
        
        /// <remarks/>
        AllInvolvedDisputes,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum DisputeReasonCodeType {
        
        /// <remarks/>
        BuyerHasNotPaid,
        
        /// <remarks/>
        TransactionMutuallyCanceled,
        
        /// <remarks/>
        ItemNotReceived,
        
        /// <remarks/>
        SignificantlyNotAsDescribed,
        
        /// <remarks/>
        NoRefund,
        
        /// <remarks/>
        ReturnPolicyUnpaidItem,
        
        /// <remarks/>
        UPIAssistance,
        
        /// <remarks/>
        UPIAssistanceDisabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum EBaySubscriptionTypeCodeType {
        
        /// <remarks/>
        VeROMembership,
        
        /// <remarks/>
        BasicStore,
        
        /// <remarks/>
        FeaturedStore,
        
        /// <remarks/>
        AnchorStore,
        
        /// <remarks/>
        SellingManager,
        
        /// <remarks/>
        SellingManagerPro,
        
        /// <remarks/>
        PictureManagerLevel1,
        
        /// <remarks/>
        PictureManagerLevel2,
        
        /// <remarks/>
        PictureManagerLevel3,
        
        /// <remarks/>
        PictureManagerLevel4,
        
        /// <remarks/>
        PictureManagerLevel5,
        
        /// <remarks/>
        PictureManagerLevel6,
        
        /// <remarks/>
        PictureManagerLevel7,
        
        /// <remarks/>
        SellerAssistant,
        
        /// <remarks/>
        SellerAssistantPro,
        
        /// <remarks/>
        EBayStoreManager,
        
        /// <remarks/>
        BlackthornePro,
        
        /// <remarks/>
        BlackthorneStandard,
        
        /// <remarks/>
        FileExchange,
        
        /// <remarks/>
        LocalMarketSpecialty,
        
        /// <remarks/>
        LocalMarketRegular,
        
        /// <remarks/>
        LocalMarketPremium,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum EndReasonCodeType {
        
        /// <remarks/>
        LostOrBroken,
        
        /// <remarks/>
        NotAvailable,
        
        /// <remarks/>
        Incorrect,
        
        /// <remarks/>
        OtherListingError,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        SellToHighBidder,
        
        /// <remarks/>
        Sold,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ErrorHandlingCodeType {
        
        /// <remarks/>
        Legacy,
        
        /// <remarks/>
        BestEffort,
        
        /// <remarks/>
        AllOrNothing,
        
        /// <remarks/>
        FailOnError,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum FeaturedFirstCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum FeaturedPlusCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum FeedbackRatingStarCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Yellow,
        
        /// <remarks/>
        Blue,
        
        /// <remarks/>
        Turquoise,
        
        /// <remarks/>
        Purple,
        
        /// <remarks/>
        Red,
        
        /// <remarks/>
        Green,
        
        /// <remarks/>
        YellowShooting,
        
        /// <remarks/>
        TurquoiseShooting,
        
        /// <remarks/>
        PurpleShooting,
        
        /// <remarks/>
        RedShooting,
        
        /// <remarks/>
        GreenShooting,
        
        /// <remarks/>
        SilverShooting,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum FeedbackTypeCodeType {
        
        /// <remarks/>
        FeedbackReceivedAsSeller,
        
        /// <remarks/>
        FeedbackReceivedAsBuyer,
        
        /// <remarks/>
        FeedbackReceived,
        
        /// <remarks/>
        FeedbackLeft,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum GalleryStatusCodeType {
        
        /// <remarks/>
        Success,
        
        /// <remarks/>
        Pending,
        
        /// <remarks/>
        InvalidUrl,
        
        /// <remarks/>
        InvalidProtocol,
        
        /// <remarks/>
        InvalidFile,
        
        /// <remarks/>
        ServerDown,
        
        /// <remarks/>
        ImageNonExistent,
        
        /// <remarks/>
        ImageReadTimeOut,
        
        /// <remarks/>
        InvalidFileFormat,
        
        /// <remarks/>
        ImageProcessingError,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum GalleryTypeCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Featured,
        
        /// <remarks/>
        Gallery,
        
        /// <remarks/>
        Plus,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum GeographicExposureCodeType {
        
        /// <remarks/>
        National,
        
        /// <remarks/>
        LocalOnly,
        
        /// <remarks/>
        LocalOptional,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum GetAllBiddersModeCodeType {
        
        /// <remarks/>
        ViewAll,
        
        /// <remarks/>
        EndedListing,
        
        /// <remarks/>
        SecondChanceEligibleEndedListing,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum GiftIconCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum HighlightCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum HitCounterCodeType {
        
        /// <remarks/>
        NoHitCounter,
        
        /// <remarks/>
        HonestyStyle,
        
        /// <remarks/>
        GreenLED,
        
        /// <remarks/>
        Hidden,
        
        /// <remarks/>
        BasicStyle,
        
        /// <remarks/>
        RetroStyle,
        
        /// <remarks/>
        HiddenStyle,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum HomePageFeaturedCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum INEscrowWorkflowTimelineCodeType {
        
        /// <remarks/>
        Default,
        
        /// <remarks/>
        WorkflowA,
        
        /// <remarks/>
        WorkflowB,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum InsuranceOptionCodeType {
        
        /// <remarks/>
        Optional,
        
        /// <remarks/>
        Required,
        
        /// <remarks/>
        NotOffered,
        
        /// <remarks/>
        IncludedInShippingHandling,
        
        /// <remarks/>
        NotOfferedOnSite,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum InventoryTrackingMethodCodeType {
        
        /// <remarks/>
        SKU,
        
        /// <remarks/>
        ItemID,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ItemCompatibilityEnabledCodeType {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        ByApplication,
        
        /// <remarks/>
        BySpecification,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ItemSortTypeCodeType {
        
        /// <remarks/>
        ItemID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ItemSpecificSourceCodeType {
        
        /// <remarks/>
        ItemSpecific,
        
        /// <remarks/>
        Attribute,
        
        /// <remarks/>
        Product,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ItemSpecificsEnabledCodeType {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ListingEnhancementsCodeType {
        
        /// <remarks/>
        Border,
        
        /// <remarks/>
        BoldTitle,
        
        /// <remarks/>
        Featured,
        
        /// <remarks/>
        Highlight,
        
        /// <remarks/>
        HomePageFeatured,
        
        /// <remarks/>
        ProPackBundle,
        
        /// <remarks/>
        BasicUpgradePackBundle,
        
        /// <remarks/>
        ValuePackBundle,
        
        /// <remarks/>
        ProPackPlusBundle,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ListingStatusCodeType {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Ended,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        Custom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ListingSubtypeCodeType {
        
        /// <remarks/>
        ClassifiedAd,
        
        /// <remarks/>
        LocalMarketBestOfferOnly,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ListingTypeCodeType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Chinese,
        
        /// <remarks/>
        Dutch,
        
        /// <remarks/>
        Live,
        
        /// <remarks/>
        Auction,
        
        /// <remarks/>
        AdType,
        
        /// <remarks/>
        StoresFixedPrice,
        
        /// <remarks/>
        PersonalOffer,
        
        /// <remarks/>
        FixedPriceItem,
        
        /// <remarks/>
        Half,
        
        /// <remarks/>
        LeadGeneration,
        
        /// <remarks/>
        Express,
        
        /// <remarks/>
        Shopping,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum MeasurementSystemCodeType {
        
        /// <remarks/>
        English,
        
        /// <remarks/>
        Metric,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum MinimumAdvertisedPriceExposureCodeType {
        
        /// <remarks/>
        PreCheckout,
        
        /// <remarks/>
        DuringCheckout,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ModifyActionCodeType {
        
        /// <remarks/>
        Add,
        
        /// <remarks/>
        Delete,
        
        /// <remarks/>
        Update,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum OrderStatusCodeType {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Cancelled,
        
        /// <remarks/>
        Shipped,
        
        /// <remarks/>
        Default,
        
        /// <remarks/>
        Authenticated,
        
        /// <remarks/>
        InProcess,
        
        /// <remarks/>
        Invalid,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        CancelPending,
        
        /// <remarks/>
        All,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PaidStatusCodeType {
        
        /// <remarks/>
        NotPaid,
        
        /// <remarks/>
        BuyerHasNotCompletedCheckout,
        
        /// <remarks/>
        PaymentPendingWithPayPal,
        
        /// <remarks/>
        PaidWithPayPal,
        
        /// <remarks/>
        PaidWithEscrow,
        
        /// <remarks/>
        PaymentPendingWithEscrow,
        
        /// <remarks/>
        PaidWithPaisaPay,
        
        /// <remarks/>
        PaymentPendingWithPaisaPay,
        
        /// <remarks/>
        PaidCOD,
        
        /// <remarks/>
        MarkedAsPaid,
        
        /// <remarks/>
        PaymentPending,
        
        /// <remarks/>
        Refunded,
        
        /// <remarks/>
        EscrowPaymentCancelled,
        
        /// <remarks/>
        PaidWithPaisaPayEscrow,
        
        /// <remarks/>
        PaymentPendingWithPaisaPayEscrow,
        
        /// <remarks/>
        PaisaPayNotPaid,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PayPalAccountLevelCodeType {
        
        /// <remarks/>
        Unverified,
        
        /// <remarks/>
        InternationalUnverified,
        
        /// <remarks/>
        Verified,
        
        /// <remarks/>
        InternationalVerified,
        
        /// <remarks/>
        Trusted,
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Invalid,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PayPalAccountStatusCodeType {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Closed,
        
        /// <remarks/>
        HighRestricted,
        
        /// <remarks/>
        LowRestricted,
        
        /// <remarks/>
        Locked,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        WireOff,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PayPalAccountTypeCodeType {
        
        /// <remarks/>
        Personal,
        
        /// <remarks/>
        Premier,
        
        /// <remarks/>
        Business,
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Invalid,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PaymentHoldStatusCodeType {
        
        /// <remarks/>
        PaymentReview,
        
        /// <remarks/>
        MerchantHold,
        
        /// <remarks/>
        Released,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        NewSellerHold,
        
        /// <remarks/>
        PaymentHold,
        
        /// <remarks/>
        ReleasePending,
        
        /// <remarks/>
        ReleaseConfirmed,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PaymentOptionsGroupEnabledCodeType {
        
        /// <remarks/>
        eBayPaymentProcessEnabled,
        
        /// <remarks/>
        NonStandardPaymentsEnabled,
        
        /// <remarks/>
        eBayPaymentProcessExcluded,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PaymentStatusCodeType {
        
        /// <remarks/>
        NoPaymentFailure,
        
        /// <remarks/>
        BuyerECheckBounced,
        
        /// <remarks/>
        BuyerCreditCardFailed,
        
        /// <remarks/>
        BuyerFailedPaymentReportedBySeller,
        
        /// <remarks/>
        PayPalPaymentInProcess,
        
        /// <remarks/>
        PaymentInProcess,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PaymentTransactionStatusCodeType {
        
        /// <remarks/>
        Failed,
        
        /// <remarks/>
        Successful,
        
        /// <remarks/>
        Pending,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PeriodCodeType {
        
        /// <remarks/>
        Days_30,
        
        /// <remarks/>
        Days_180,
        
        /// <remarks/>
        Days_360,
        
        /// <remarks/>
        Days_540,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PhotoDisplayCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        SlideShow,
        
        /// <remarks/>
        SuperSize,
        
        /// <remarks/>
        PicturePack,
        
        /// <remarks/>
        SiteHostedPictureShow,
        
        /// <remarks/>
        VendorHostedPictureShow,
        
        /// <remarks/>
        SuperSizePictureShow,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PictureSourceCodeType {
        
        /// <remarks/>
        EPS,
        
        /// <remarks/>
        PictureManager,
        
        /// <remarks/>
        Vendor,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PricingTreatmentCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        MAP,
        
        /// <remarks/>
        STP,
        
        /// <remarks/>
        MFO,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ProPackCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ProductCreationEnabledCodeType {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Required,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ProductIdentiferEnabledCodeType {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Required,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ProfileCategoryGroupCodeType {
        
        /// <remarks/>
        Inherit,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        ALL_OTHER_GOODS,
        
        /// <remarks/>
        MOTORS_VEHICLE,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PromotionalSaleStatusCodeType {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Scheduled,
        
        /// <remarks/>
        Processing,
        
        /// <remarks/>
        Inactive,
        
        /// <remarks/>
        Deleted,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum PromotionalSaleTypeCodeType {
        
        /// <remarks/>
        PriceDiscountOnly,
        
        /// <remarks/>
        FreeShippingOnly,
        
        /// <remarks/>
        PriceDiscountAndFreeShipping,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ReasonHideFromSearchCodeType {
        
        /// <remarks/>
        DuplicateListing,
        
        /// <remarks/>
        OutOfStock,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum RequiredSellerActionCodeType {
        
        /// <remarks/>
        MarkAsShipped,
        
        /// <remarks/>
        UploadTrackingInfo,
        
        /// <remarks/>
        ContacteBayCS,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum SelectionModeCodeType {
        
        /// <remarks/>
        Automatic,
        
        /// <remarks/>
        Manual,
        
        /// <remarks/>
        Prefilled,
        
        /// <remarks/>
        SelectionOnly,
        
        /// <remarks/>
        FreeText,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        Custom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum SeverityCodeType {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ShippingPackageCodeType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Letter,
        
        /// <remarks/>
        LargeEnvelope,
        
        /// <remarks/>
        USPSLargePack,
        
        /// <remarks/>
        VeryLargePack,
        
        /// <remarks/>
        ExtraLargePack,
        
        /// <remarks/>
        UPSLetter,
        
        /// <remarks/>
        USPSFlatRateEnvelope,
        
        /// <remarks/>
        PackageThickEnvelope,
        
        /// <remarks/>
        Roll,
        
        /// <remarks/>
        Europallet,
        
        /// <remarks/>
        OneWayPallet,
        
        /// <remarks/>
        BulkyGoods,
        
        /// <remarks/>
        Furniture,
        
        /// <remarks/>
        Cars,
        
        /// <remarks/>
        Motorbikes,
        
        /// <remarks/>
        Caravan,
        
        /// <remarks/>
        IndustryVehicles,
        
        /// <remarks/>
        ParcelOrPaddedEnvelope,
        
        /// <remarks/>
        SmallCanadaPostBox,
        
        /// <remarks/>
        MediumCanadaPostBox,
        
        /// <remarks/>
        LargeCanadaPostBox,
        
        /// <remarks/>
        SmallCanadaPostBubbleMailer,
        
        /// <remarks/>
        MediumCanadaPostBubbleMailer,
        
        /// <remarks/>
        LargeCanadaPostBubbleMailer,
        
        /// <remarks/>
        PaddedBags,
        
        /// <remarks/>
        ToughBags,
        
        /// <remarks/>
        ExpandableToughBags,
        
        /// <remarks/>
        MailingBoxes,
        
        /// <remarks/>
        Winepak,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ShippingServiceCodeType {
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ShippingServiceType {
        
        /// <remarks/>
        Domestic,
        
        /// <remarks/>
        International,
        
        /// <remarks/>
        LocalDelivery,
        
        /// <remarks/>
        InternationalDelivery,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ShippingTypeCodeType {
        
        /// <remarks/>
        Flat,
        
        /// <remarks/>
        Calculated,
        
        /// <remarks/>
        Freight,
        
        /// <remarks/>
        Free,
        
        /// <remarks/>
        NotSpecified,
        
        /// <remarks/>
        FlatDomesticCalculatedInternational,
        
        /// <remarks/>
        CalculatedDomesticFlatInternational,
        
        /// <remarks/>
        FreightFlat,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum SiteCodeType {
        
        /// <remarks/>
        US,
        
        /// <remarks/>
        Canada,
        
        /// <remarks/>
        UK,
        
        /// <remarks/>
        Australia,
        
        /// <remarks/>
        Austria,
        
        /// <remarks/>
        Belgium_French,
        
        /// <remarks/>
        France,
        
        /// <remarks/>
        Germany,
        
        /// <remarks/>
        Italy,
        
        /// <remarks/>
        Belgium_Dutch,
        
        /// <remarks/>
        Netherlands,
        
        /// <remarks/>
        Spain,
        
        /// <remarks/>
        Switzerland,
        
        /// <remarks/>
        Taiwan,
        
        /// <remarks/>
        eBayMotors,
        
        /// <remarks/>
        HongKong,
        
        /// <remarks/>
        Singapore,
        
        /// <remarks/>
        India,
        
        /// <remarks/>
        China,
        
        /// <remarks/>
        Ireland,
        
        /// <remarks/>
        Malaysia,
        
        /// <remarks/>
        Philippines,
        
        /// <remarks/>
        Poland,
        
        /// <remarks/>
        Sweden,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        CanadaFrench,
        
        /// <remarks/>
        Russia,
        
        /// <remarks/>
        Israel,
        
        /// <remarks/>
        Ignore,
        
        /// <remarks/>
        None,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum TradingRoleCodeType {
        
        /// <remarks/>
        Buyer,
        
        /// <remarks/>
        Seller,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum TransactionPlatformCodeType {
        
        /// <remarks/>
        eBay,
        
        /// <remarks/>
        Express,
        
        /// <remarks/>
        Half,
        
        /// <remarks/>
        Shopping,
        
        /// <remarks/>
        eBayClassifieds,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum URLTypeCodeType {
        
        /// <remarks/>
        ViewItemURL,
        
        /// <remarks/>
        ViewUserURL,
        
        /// <remarks/>
        MyeBayURL,
        
        /// <remarks/>
        MyeBayBiddingURL,
        
        /// <remarks/>
        MyeBayNotWonURL,
        
        /// <remarks/>
        MyeBayWonURL,
        
        /// <remarks/>
        MyeBayWatchingURL,
        
        /// <remarks/>
        eBayStoreURL,
        
        /// <remarks/>
        SmallLogoURL,
        
        /// <remarks/>
        MediumLogoURL,
        
        /// <remarks/>
        LargeLogoURL,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum UnpaidItemCaseOpenTypeCodeType {
        
        /// <remarks/>
        Auto,
        
        /// <remarks/>
        Manual,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum UnpaidItemStatusTypeCodeType {
        
        /// <remarks/>
        FinalValueFeeDenied,
        
        /// <remarks/>
        FinalValueFeeCredited,
        
        /// <remarks/>
        FinalValueFeeEligible,
        
        /// <remarks/>
        AwaitingSellerResponse,
        
        /// <remarks/>
        AwaitingBuyerResponse,
        
        /// <remarks/>
        UnpaidItemFiled,
        
        /// <remarks/>
        UnpaidItemEligible,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ValueFormatCodeType {
        
        /// <remarks/>
        FullDate,
        
        /// <remarks/>
        PartialDate,
        
        /// <remarks/>
        Year,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ValueTypeCodeType {
        
        /// <remarks/>
        Decimal,
        
        /// <remarks/>
        Date,
        
        /// <remarks/>
        Numeric,
        
        /// <remarks/>
        Text,
        
        /// <remarks/>
        ISBN,
        
        /// <remarks/>
        UPC,
        
        /// <remarks/>
        EAN,
        
        /// <remarks/>
        CustomCode,
        
        /// <remarks/>
        Custom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum VariationPictureRuleCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum VariationSpecificsRuleCodeType {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        CustomCode,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum WarningLevelCodeType {
        
        /// <remarks/>
        Low,
        
        /// <remarks/>
        High,
    }
}
