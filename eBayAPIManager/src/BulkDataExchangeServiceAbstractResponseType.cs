using System;






using Common;

using Common.DataObject;

using eBayAPIManager.BDX;



namespace eBayAPIManager

{
    ///<summary>

    /// Object to supplement abstract response type object so that 

    /// ApiRequest and ApiResponse can be attached to the response object.

    ///</summary>

    public abstract class BulkDataExchangeServiceAbstractResponseType : MyAbstractResponseType

    {

        private BaseServiceRequest _apiRequest;

        private BaseServiceResponse _apiResponse;



        /// <summary>
        /// Leaves ApiRequest and ApiResponse null until they are attached through the internal
        /// setters.
        /// </summary>
        internal BulkDataExchangeServiceAbstractResponseType()

            : base(EntityTypeEnum.API_REQUEST) { }



        /// <summary>
        /// Both constructors tag the object as EntityTypeEnum.API_REQUEST, even though it is a
        /// response.
        /// </summary>
        internal BulkDataExchangeServiceAbstractResponseType(BaseServiceRequest apiRequest, BaseServiceResponse apiResponse)

            : base(EntityTypeEnum.API_REQUEST)

        {

            _apiRequest = apiRequest;

            _apiResponse = apiResponse;

        }



        ///<summary>

        /// Property to get/set instance of apiRequest

        ///</summary>

        public BaseServiceRequest ApiRequest

        {

            get { return _apiRequest; }

            // The setter is internal, so only this assembly can attach the request; callers can
            // only read it.
            internal set { _apiRequest = value; }

        }



        ///<summary>

        /// Property to get/set instance of apiResponse

        ///</summary>

        public BaseServiceResponse ApiResponse

        {

            get { return _apiResponse; }

            internal set { _apiResponse = value; }

        }

    }

}
