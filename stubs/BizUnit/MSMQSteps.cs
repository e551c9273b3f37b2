// Stand-in for the BizUnit core MSMQ steps, over an in-memory queue per queue path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;

namespace Microsoft.Services.BizTalkApplicationFramework.BizUnit
{
    /// <summary>
    /// Writes the file at SourcePath as one message body to the queue at QueuePath.
    /// </summary>
    public class MSMQWriteStep : ITestStep
    {
        internal static readonly Dictionary<string, Queue<byte[]>> Queues = new Dictionary<string, Queue<byte[]>>();

        public void Execute(XmlNode testConfig, Context context)
        {
            string queuePath = context.ReadConfigAsString(testConfig, "QueuePath");
            byte[] body = File.ReadAllBytes(context.ReadConfigAsString(testConfig, "SourcePath"));
            lock (Queues)
            {
                if (!Queues.ContainsKey(queuePath))
                {
                    Queues[queuePath] = new Queue<byte[]>();
                }
                Queues[queuePath].Enqueue(body);
            }
        }
    }

    /// <summary>
    /// Waits up to Timeout ms for a message on QueuePath and runs its validation sub-step on the body.
    /// </summary>
    public class MSMQReadStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            string queuePath = context.ReadConfigAsString(testConfig, "QueuePath");
            DateTime end = DateTime.Now.AddMilliseconds(context.ReadConfigAsInt32(testConfig, "Timeout", 0));
            byte[] body = null;
            while (body == null)
            {
                lock (MSMQWriteStep.Queues)
                {
                    Queue<byte[]> queue;
                    if (MSMQWriteStep.Queues.TryGetValue(queuePath, out queue) && queue.Count > 0)
                    {
                        body = queue.Dequeue();
                    }
                }
                if (body == null && DateTime.Now > end)
                {
                    throw new ApplicationException("No message came on queue " + queuePath);
                }
                Thread.Sleep(body == null ? 100 : 0);
            }
            context.ExecuteValidator(new MemoryStream(body), testConfig.SelectSingleNode("ValidationStep"));
        }
    }
}
