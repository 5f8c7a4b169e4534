/*
 * Factory for the "meta" key: writedata runs a console write on a task and blocks on its Result,
 * and savechanges ignores that result and always returns true.
 */
using System.Threading.Tasks;
using NLog;
using System;

namespace DigiBook.Controls
{
    public class MetaFactory : IBPFactory, IWriteData
    {
        private Logger logger = LogManager.GetLogger("MetaFactory");
        
        public bool savechanges(object obj)
        {
            writedata(obj);
            return true;
        }

        public bool writedata(object data)
        {
            Task<bool> task = new Task<bool>(() =>
            {
                
                Console.WriteLine("-----writedata----");
                return true;
            });
            task.Start();
            return task.Result;
        }
    }
}
