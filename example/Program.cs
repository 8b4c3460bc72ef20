/*
 * Runs one counter through its whole life over the two service endpoints. The administration
 * client adds it. The manager client takes, gives back, shows and takes its IDs. The
 * administration client then lists, revises and nullifies it. Every call uses the same name and
 * empty context, so each step reaches the one stored counter.
 */
namespace IDManager.Example
{
    using System;
    using IDManager.DataContracts;
    using IDManager.Proxy;

    /// <summary>
    /// Calls both proxies on one counter.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Adds the counter named by the first argument, takes, gives back and shows its IDs, lists, revises and nullifies it.
        /// </summary>
        public static void Main(string[] args)
        {
            // The first argument names the counter, so at least one argument is needed.
            string name = args[0];
            NameValuePair[] context = new NameValuePair[0];
            IDManagerClient manager = new IDManagerClient("IDManager");
            IDAdministrationClient administration = new IDAdministrationClient("IDAdministration");
            CounterInfo counter = new CounterInfo { Name = name, Context = context, Value = 1 };
            Console.WriteLine("Added counter number " + administration.AddCounter(counter));
            string first = manager.GetNextID(name, context);
            Console.WriteLine("Took " + first);
            Console.WriteLine("Took " + manager.GetNextID(name, context));
            // The two takes above got 1 and 2, leaving 3 as the next value. Giving back 1 makes
            // the next show and take return 1, since the smallest given-back value comes first.
            manager.ReleaseID(name, context, first);
            Console.WriteLine("Gave back " + first);
            Console.WriteLine("Next ID " + manager.ShowNextID(name, context));
            Console.WriteLine("Took " + manager.GetNextID(name, context));
            foreach (CounterInfo stored in administration.GetCounters(name, null))
            {
                Console.WriteLine("Counter " + stored.Name + " hands out " + stored.Value + " next");
            }
            // The old counter only locates the stored one by name and context. The next take then
            // returns 100.
            administration.ReviseCounter(new CounterInfo { Name = name, Context = context, Value = 100 }, counter);
            Console.WriteLine("Revised counter " + name + " to start at 100");
            Console.WriteLine("Took " + manager.GetNextID(name, context));
            administration.NullifyCounter(name, context);
            Console.WriteLine("Nullified counter " + name);
            manager.Close();
            administration.Close();
        }
    }
}
