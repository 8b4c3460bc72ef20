// A stand-in for the ID manager service, which can't be had here: it keeps its counters in memory while it runs.
namespace IDManager.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using IDManager.DataContracts;
    using IDManager.ServiceContracts;

    /// <summary>
    /// Hands out IDs of counters, each known by its name and context, and administers them.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class IDManagerService : IIDManager, IIDAdministration
    {
        /// <summary>
        /// The stored counters, each with the values given back to it.
        /// </summary>
        private readonly Dictionary<CounterInfo, SortedSet<long>> counters = new Dictionary<CounterInfo, SortedSet<long>>();

        /// <summary>
        /// The number of the counter stored last.
        /// </summary>
        private short lastNumber;

        public string GetNextID(string name, NameValuePair[] context)
        {
            lock (this.counters)
            {
                CounterInfo counter = this.Find(name, context);
                SortedSet<long> released = this.counters[counter];
                long value = released.Count > 0 ? released.Min : counter.Value++;
                released.Remove(value);
                return value.ToString();
            }
        }

        public string ShowNextID(string name, NameValuePair[] context)
        {
            lock (this.counters)
            {
                CounterInfo counter = this.Find(name, context);
                SortedSet<long> released = this.counters[counter];
                return (released.Count > 0 ? released.Min : counter.Value).ToString();
            }
        }

        public void ReleaseID(string name, NameValuePair[] context, string value)
        {
            lock (this.counters)
            {
                this.counters[this.Find(name, context)].Add(long.Parse(value));
            }
        }

        public short AddCounter(CounterInfo counter)
        {
            lock (this.counters)
            {
                if (string.IsNullOrEmpty(counter.Name))
                {
                    throw new FaultException("A counter needs a name.");
                }
                if (this.Stored(counter.Name, counter.Context) != null)
                {
                    throw new FaultException("A counter named " + counter.Name + " is stored in that context already.");
                }
                this.counters.Add(counter, new SortedSet<long>());
                return ++this.lastNumber;
            }
        }

        public CounterInfo[] GetCounters(string name, NameValuePair[] context)
        {
            lock (this.counters)
            {
                return this.counters.Keys
                    .Where(c => (string.IsNullOrEmpty(name) || c.Name == name) && (context == null || SameContext(c.Context, context)))
                    .ToArray();
            }
        }

        public void NullifyCounter(string name, NameValuePair[] context)
        {
            lock (this.counters)
            {
                this.counters.Remove(this.Find(name, context));
            }
        }

        public void ReviseCounter(CounterInfo newCounter, CounterInfo oldCounter)
        {
            lock (this.counters)
            {
                CounterInfo counter = this.Find(oldCounter.Name, oldCounter.Context);
                counter.Name = newCounter.Name;
                counter.Context = newCounter.Context;
                counter.Value = newCounter.Value;
            }
        }

        /// <summary>
        /// Whether two contexts hold the same name/value pairs in any order; null is the same as empty.
        /// </summary>
        private static bool SameContext(NameValuePair[] first, NameValuePair[] second)
        {
            return Pairs(first).SequenceEqual(Pairs(second));
        }

        /// <summary>
        /// The name/value pairs of a context in order.
        /// </summary>
        private static IEnumerable<Tuple<string, string>> Pairs(NameValuePair[] context)
        {
            return (context ?? new NameValuePair[0]).Select(p => Tuple.Create(p.Name, p.Value)).OrderBy(p => p);
        }

        /// <summary>
        /// The stored counter of the name and context, or null.
        /// </summary>
        private CounterInfo Stored(string name, NameValuePair[] context)
        {
            return this.counters.Keys.FirstOrDefault(c => c.Name == name && SameContext(c.Context, context));
        }

        /// <summary>
        /// The stored counter of the name and context; a fault when there is none.
        /// </summary>
        private CounterInfo Find(string name, NameValuePair[] context)
        {
            CounterInfo counter = this.Stored(name, context);
            if (counter == null)
            {
                throw new FaultException("No counter named " + name + " is stored in that context.");
            }
            return counter;
        }
    }
}
