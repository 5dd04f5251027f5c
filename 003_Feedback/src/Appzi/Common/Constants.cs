namespace Feedback.Appzi.Common
{    
    /// <summary>
    /// Protocol strings must match exactly what the survey page sends and expects; the bridge
    /// compares them case-sensitively.
    /// </summary>
    public static class Constants
    {
        #region Appzi

        //Appzi CDN url
        public const string Cdn = "https://w.appzi.io";
        
        //Appzi Api end point url
        public const string ApiEndpoint = "https://api.appzi.io";
        
        //Appzi get version url
        public const string AppziApiVersionUrl = "https://api.appzi.io/api/version";

        #endregion

        /// <summary>
        /// No unit is stated here; it is taken to be seconds wherever it is used.
        /// </summary>
        public const int InternetConnectionTimeOut = 10;

        #region Message bridge communication related.

        //Type of message emitted in either sides.
        public const string MessageType = "type";

        //Possible values for message type.        
        // Widget->Host, `type` in `w-y` form, where `y` denotes each user-driven intercation, such as z for zoom.
        // Also, there is one optional sub-type for each type of action to guide development, which is tracked in the trailing `_t` property.       

        //Widget loaded and ready. Widget emits desiredHeight and desiredWidth.             
        public const string MessageTypeReady = "w-ready";
        
        //Answers ready for extraction, into the property `payload` array of block ids & values conforming to the structure required by the API.        
        public const string MessageTypeSubmitIntent = "w-submit-intent";
        
        //Widget dismissed by user ecplicitly. The SDK consumer decides how to handle this event.        
        public const string MessageTypeDismiss = "w-dismiss";
        
        //Widget size changed.        
        public const string MessageTypeSize = "w-size";

        //Host->Widget
        public const string MessageTypeReEmit = "sa-re-emit";
        
        /// <summary>
        /// Host-&gt;Widget message type.
        /// </summary>
        public const string MessageTypeActivate = "sa-activate";
        
        //Loading error message from the survey script        
        public const string MessageTypeError = "s-err";
        
        /// <summary>
        /// Host-&gt;Widget message that sets block values; the bridge posts this exact string as a
        /// literal.
        /// </summary>
        public const string MessageTypeExtBSet = "ext-b-set";
        
        //Property names        
        public const string MessagePropertyNameDesiredHeight = "desiredHeight";
        /// <summary>
        /// Integer fields in w-ready; both must be present.
        /// </summary>
        public const string MessagePropertyNameDesiredWidth = "desiredWidth";
        /// <summary>
        /// Survey identifier sent with w-submit-intent.
        /// </summary>
        public const string MessagePropertyNameConfigId = "configId";
        /// <summary>
        /// Must hold a JSON array on w-submit-intent.
        /// </summary>
        public const string MessagePropertyNamePayload = "payload";
        /// <summary>
        /// Integer field in w-size.
        /// </summary>
        public const string MessagePropertyNameHeight = "height";
        /// <summary>
        /// String field in s-err.
        /// </summary>
        public const string MessagePropertyNameReason = "reason";
        
        //Iframe instanceId and parent window iid        
        public const string JsonKeyType = "type";
        /// <summary>
        /// Instance id key; the bridge stamps its own outbound messages with the cs value.
        /// </summary>
        public const string JsonKeyIid = "iid";
        /// <summary>
        /// Optional sub-type tracked on widget messages.
        /// </summary>
        public const string JsonKeyT = "_t";
        
        /// <summary>
        /// Keys of each element in the blocks array.
        /// </summary>
        public const string JsonKeyBlockId = "blockId";
        public const string JsonKeyValue = "value";
        public const string JsonKeyData = "data";
        public const string JsonKeyBlocks = "blocks";

        /// <summary>
        /// Sender markers for host and page.
        /// </summary>
        public const string JsonValueCs = "cs";
        public const string JsonValueJs = "js";
        
        #endregion

        public const string SurveyWindowTitle = "Send Feedback";

        /// <summary>
        /// Literal 'T' and 'Z' characters; 'Z' is not a time-zone specifier here, so values should
        /// be UTC before formatting.
        /// </summary>
        public const string DateTimeFormatInfo = "yyyy-MM-ddTHH:mm:ssZ";
    }
}
