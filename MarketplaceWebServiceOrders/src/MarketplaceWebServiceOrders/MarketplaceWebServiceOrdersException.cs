/*
 * Wraps orders service errors in an exception built on the runtime's MwsException, passing status
 * code, message, error details and response header metadata to the base constructor. Constructors
 * without a status code pass 0 in its place.
 */
using System;
using System.Net;
using MarketplaceWebServiceOrders.Model;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceOrders
{
          public class MarketplaceWebServiceOrdersException : MwsException

        {
           /// <summary>
           /// The HttpStatusCode is cast to its numeric value, so HttpStatusCode.ServiceUnavailable
           /// reaches the base as 503.
           /// </summary>
           public MarketplaceWebServiceOrdersException(string message, System.Net.HttpStatusCode statusCode)
                :  base ((int)statusCode, message, null, null, null, null)
            { }

            public MarketplaceWebServiceOrdersException(String message)
               :  base(0, message, (System.Exception)null)
            { }
           
            public MarketplaceWebServiceOrdersException(string message, System.Net.HttpStatusCode statusCode, ResponseHeaderMetadata rhmd)
                : base((int)statusCode, message, null, null, null, rhmd )
            { }

            public MarketplaceWebServiceOrdersException(System.Exception ex)
                :  base(ex)
            { }
           
            public MarketplaceWebServiceOrdersException(string message, System.Exception ex)
                :  base(0, message, ex)
            { }

           public MarketplaceWebServiceOrdersException(String message, System.Net.HttpStatusCode statusCode, String errorCode, String errorType, String requestId, String xml, ResponseHeaderMetadata rhmd)
               : base(  (int)statusCode, message, errorCode, errorType, xml, rhmd)
           { }
           /// <summary>
           /// Shadows the base property of the same name: each read wraps the base
           /// MwsResponseHeaderMetadata in a new model ResponseHeaderMetadata, or yields null when
           /// the base holds none.
           /// </summary>
           public ResponseHeaderMetadata ResponseHeaderMetadata
           {
               get
               {
                   MwsResponseHeaderMetadata respmd = base.ResponseHeaderMetadata;
                   return (respmd != null ? new ResponseHeaderMetadata(respmd) :  null);
               }            
           }
       
       }
}
