namespace IDManager.ServiceContracts
{
    using System.ServiceModel;
    using IDManager.DataContracts;

    /// <summary>
    /// Hands out, shows and takes back the IDs of a named counter in a context.
    /// </summary>
    [ServiceContract]
    public interface IIDManager
    {
        /// <summary>
        /// Hands out the next ID of the counter.
        /// </summary>
        [OperationContract]
        string GetNextID(string name, NameValuePair[] context);

        /// <summary>
        /// Shows the next ID of the counter without taking it.
        /// </summary>
        [OperationContract]
        string ShowNextID(string name, NameValuePair[] context);

        /// <summary>
        /// Gives an ID back to the counter.
        /// </summary>
        [OperationContract]
        void ReleaseID(string name, NameValuePair[] context, string value);
    }
}
