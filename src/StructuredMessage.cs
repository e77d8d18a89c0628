using Newtonsoft.Json;
using SharedCS;

namespace FileServerFrontEnd
{
    /// <summary>
    /// StructuredMessage class allows objects to be serialised to and from JSON.
    /// </summary>
    /// <typeparam name="T">Type of data object.</typeparam>
    internal class StructuredMessage<T> : IStructuredMessage
    {
        /// <summary>
        /// Message wrapper for serialisation.
        /// </summary>
        /// <typeparam name="T2">Type of data object.</typeparam>
        private class MessageWrapper<T2>
        {
            private string _messageID;
            private T2 _data;

            #region /// Constructors

            /// <summary>
            /// Constructor for message wrapper.
            /// </summary>
            /// <param name="data">Serializable data to contain.</param>
            public MessageWrapper(T2 data)
            {
                _data=data;
                _messageID = "";
            }

            #endregion

            #region /// Properties

            public string MessageID
            {
                get { return _messageID; }
                set { _messageID = value; }
            }
            public T2 Data
            {
                get { return _data; }
                set { _data = value; }
            }
            #endregion

        }

        private MessageWrapper<T> _data;

        #region /// Private functions

        private void CheckAndInitialiseData()
        {
            if (_data == null)
            {
                // Keeps _data non-null, so GetData and MessageID return defaults instead of
                // throwing after a "null" JSON payload.
                _data = new MessageWrapper<T>(default(T));
            }
        }

        #endregion

        #region /// Constructors

        /// <summary>
        /// Constructor: no data
        /// </summary>
        public StructuredMessage()
        {
            CheckAndInitialiseData();
        }

        /// <summary>
        /// Constructor: Wrap up a data object ready for sending.
        /// </summary>
        /// <param name="data">Data object to be wrapped.</param>
        public StructuredMessage(T data)
        {
            _data = new MessageWrapper<T>(data);
        }

        /// <summary>
        /// Constructor: Generate object from received message.
        /// </summary>
        /// <param name="json">Serialized data to uncover.</param>
        public StructuredMessage(string json)
        {
            FromString(json);
        }        

        #endregion

        #region /// Public functions

        /// <summary>
        /// Get the data object converted to json format, including message type.
        /// </summary>
        /// <param name="messageID">ID for classifying message.</param>
        /// <returns>Serialised message.</returns>
        public string GenerateMessage(string messageID)
        {
            _data.MessageID = messageID;
            // The JSON holds the private fields only through the public MessageID and Data
            // properties, so those names are the wire format.
            return JsonConvert.SerializeObject(_data,Formatting.None);
        }

        /// <summary>
        /// Extract data object from json format.
        /// </summary>
        /// <param name="json">Serialised message.</param>
        public void FromString(string json)
        {
            // Newtonsoft reaches the private nested type through its single constructor, with data
            // matched by name from the JSON. The message ID comes from the property setter.
            _data = (MessageWrapper<T>)JsonConvert.DeserializeObject(json, typeof(MessageWrapper<T>));
            CheckAndInitialiseData();
        }

        /// <summary>
        /// Get message contents.
        /// </summary>
        /// <returns>Serializable data object.</returns>
        public T GetData()
        {
            return _data.Data;
        }
        /// <summary>
        /// Convenience Function to get the messasge/class type
        /// </summary>
        public string MessageID
        {
            get { return _data.MessageID; }
        }

        #endregion
    }
}
