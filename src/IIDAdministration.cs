namespace IDManager.ServiceContracts
{
    using System.ServiceModel;
    using IDManager.DataContracts;

    /// <summary>
    /// Adds, lists, revises and nullifies counters.
    /// </summary>
    [ServiceContract]
    public interface IIDAdministration
    {
        /// <summary>
        /// Stores a counter and returns its number.
        /// </summary>
        [OperationContract]
        short AddCounter(CounterInfo counter);

        /// <summary>
        /// Lists the counters of a name and context.
        /// </summary>
        [OperationContract]
        CounterInfo[] GetCounters(string name, NameValuePair[] context);

        /// <summary>
        /// Removes a counter.
        /// </summary>
        [OperationContract]
        void NullifyCounter(string name, NameValuePair[] context);

        /// <summary>
        /// Gives the counter stored as the old one the new one's name, context and value.
        /// </summary>
        [OperationContract]
        void ReviseCounter(CounterInfo newCounter, CounterInfo oldCounter);
    }
}
