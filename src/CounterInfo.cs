namespace IDManager.DataContracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A named counter in a context.
    /// </summary>
    [DataContract]
    public class CounterInfo
    {
        /// <summary>
        /// The counter's name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The context the counter belongs to.
        /// </summary>
        [DataMember]
        public NameValuePair[] Context { get; set; }

        /// <summary>
        /// The next value the counter hands out.
        /// </summary>
        [DataMember]
        public long Value { get; set; }
    }
}
