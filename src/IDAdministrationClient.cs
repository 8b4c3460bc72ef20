namespace IDManager.Proxy
{
    
    
    /// <summary>
    /// A Client Proxy
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class IDAdministrationClient : System.ServiceModel.ClientBase<IDManager.ServiceContracts.IIDAdministration>, IDManager.ServiceContracts.IIDAdministration, System.IDisposable
    {
        private IDAdministrationClient _instance;
        private string _endpointConfigurationName;
        private string _remoteAddress;
        private System.ServiceModel.EndpointAddress _endpointAddress;
        private System.ServiceModel.Channels.Binding _binding;
        /// <summary>
        /// Check whether this proxy instance is available to use.
        ///Returns TRUE if the instance can be used. Otherwise returns FALSE.
        /// </summary>
        private bool @__CheckProxyInstance()
        {
            try
            {
                if ((this._instance == null))
                {
                    return false;
                }
                if ((this._instance.State == System.ServiceModel.CommunicationState.Faulted))
                {
                    return false;
                }
                if ((this._instance.State == System.ServiceModel.CommunicationState.Closed))
                {
                    return false;
                }
                if ((this._instance.State == System.ServiceModel.CommunicationState.Closing))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Initialize the proxy instance
        /// </summary>
        private void @__InitProxyInstance()
        {
            try
            {
                if ((this._instance != null))
                {
                    if ((this._instance.State != System.ServiceModel.CommunicationState.Faulted))
                    {
                        this._instance.Close();
                    }
                    else
                    {
                        this._instance.Abort();
                    }
                }
            }
            catch
            {
            }
            if ((this._binding != null))
            {
                this._instance = new IDManager.Proxy.IDAdministrationClient(this._binding, this._endpointAddress);
                return;
            }
            if ((this._endpointAddress != null))
            {
                this._instance = new IDManager.Proxy.IDAdministrationClient(this._endpointConfigurationName, this._endpointAddress);
                return;
            }
            if ((this._remoteAddress != null))
            {
                this._instance = new IDManager.Proxy.IDAdministrationClient(this._endpointConfigurationName, this._remoteAddress);
                return;
            }
            if ((this._endpointConfigurationName != null))
            {
                this._instance = new IDManager.Proxy.IDAdministrationClient(this._endpointConfigurationName);
                return;
            }
            this._instance = new IDManager.Proxy.IDAdministrationClient();
        }

        /// <summary>
        /// Check whether the specified exception can cause the proxy instance to fault.
        ///If this method returns TRUE, please be able to dispose and re-create the proxy instance.
        ///If this method returns FALSE, the same exception will be raised every time using the proxy instance, even if the proxy instance is re-created.
        /// </summary>
        private bool @__CheckThrownException(System.Exception e)
        {
            if ((e is System.ServiceModel.Security.MessageSecurityException))
            {
                return true;
            }
            if ((e is System.ServiceModel.FaultException))
            {
                return false;
            }
            if ((e is System.ServiceModel.CommunicationException))
            {
                return true;
            }
            if ((e is System.TimeoutException))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Check whether the specified exception may have come after the service did the call, as when its reply timed out or its connection dropped.
        ///If this method returns TRUE, a call that changes the service's data must not be sent again.
        /// </summary>
        private bool @__CheckReplyLost(System.Exception e)
        {
            if ((e is System.TimeoutException))
            {
                return true;
            }
            return (e.GetType() == typeof(System.ServiceModel.CommunicationException));
        }
        void System.IDisposable.Dispose()
        {
            this.Close();
        }

        public void Close()
        {
            try
            {
                if ((this._instance != null))
                {
                    ((System.ServiceModel.ClientBase<IDManager.ServiceContracts.IIDAdministration>)(this._instance)).Close();
                }
                if ((System.Object.Equals(this._instance, this) == false))
                {
                    base.Close();
                }
            }
            catch
            {
            }
        }

        public void Abort()
        {
            try
            {
                if ((this._instance != null))
                {
                    ((System.ServiceModel.ClientBase<IDManager.ServiceContracts.IIDAdministration>)(this._instance)).Abort();
                }
                if ((System.Object.Equals(this._instance, this) == false))
                {
                    base.Abort();
                }
            }
            catch
            {
            }
        }

        public IDAdministrationClient() : 
                base()
        {
            this._instance = this;
        }

        public IDAdministrationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
            this._instance = this;
            this._endpointConfigurationName = endpointConfigurationName;
        }

        public IDAdministrationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
            this._instance = this;
            this._endpointConfigurationName = endpointConfigurationName;
            this._remoteAddress = remoteAddress;
        }

        public IDAdministrationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
            this._instance = this;
            this._endpointConfigurationName = endpointConfigurationName;
            this._endpointAddress = remoteAddress;
        }

        public IDAdministrationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
            this._instance = this;
            this._binding = binding;
            this._endpointAddress = remoteAddress;
        }
        public short AddCounter(IDManager.DataContracts.CounterInfo counter)
        {
            if ((this.@__CheckProxyInstance() == false))
            {
                this.@__InitProxyInstance();
            }
            try
            {
                return this._instance.Channel.AddCounter(counter);
            }
            catch (System.Exception exception)
            {
                if ((this.@__CheckThrownException(exception) == false))
                {
                    throw;
                }
                this.@__InitProxyInstance();
                if ((this.@__CheckReplyLost(exception) == true))
                {
                    throw;
                }
                return this._instance.Channel.AddCounter(counter);
            }
        }
        public IDManager.DataContracts.CounterInfo[] GetCounters(string name, IDManager.DataContracts.NameValuePair[] context)
        {
            if ((this.@__CheckProxyInstance() == false))
            {
                this.@__InitProxyInstance();
            }
            try
            {
                return this._instance.Channel.GetCounters(name, context);
            }
            catch (System.Exception exception)
            {
                if ((this.@__CheckThrownException(exception) == false))
                {
                    throw;
                }
                this.@__InitProxyInstance();
                return this._instance.Channel.GetCounters(name, context);
            }
        }
        public void NullifyCounter(string name, IDManager.DataContracts.NameValuePair[] context)
        {
            if ((this.@__CheckProxyInstance() == false))
            {
                this.@__InitProxyInstance();
            }
            try
            {
                this._instance.Channel.NullifyCounter(name, context);
            }
            catch (System.Exception exception)
            {
                if ((this.@__CheckThrownException(exception) == false))
                {
                    throw;
                }
                this.@__InitProxyInstance();
                if ((this.@__CheckReplyLost(exception) == true))
                {
                    throw;
                }
                this._instance.Channel.NullifyCounter(name, context);
            }
        }
        public void ReviseCounter(IDManager.DataContracts.CounterInfo newCounter, IDManager.DataContracts.CounterInfo oldCounter)
        {
            if ((this.@__CheckProxyInstance() == false))
            {
                this.@__InitProxyInstance();
            }
            try
            {
                this._instance.Channel.ReviseCounter(newCounter, oldCounter);
            }
            catch (System.Exception exception)
            {
                if ((this.@__CheckThrownException(exception) == false))
                {
                    throw;
                }
                this.@__InitProxyInstance();
                if ((this.@__CheckReplyLost(exception) == true))
                {
                    throw;
                }
                this._instance.Channel.ReviseCounter(newCounter, oldCounter);
            }
        }
    }
}
