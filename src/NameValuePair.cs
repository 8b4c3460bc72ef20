namespace IDManager.DataContracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One name and value of a counter's context.
    /// </summary>
    [DataContract]
    public class NameValuePair
    {
        /// <summary>
        /// The name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The value.
        /// </summary>
        [DataMember]
        public string Value { get; set; }
    }
}
