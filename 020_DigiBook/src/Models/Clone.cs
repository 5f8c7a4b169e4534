/*
 * Deep-copies an object graph by BinaryFormatter-serializing it into a memory stream, rewinding,
 * and deserializing a fresh graph.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;

namespace DigiBook.Models
{
    public static class Clone
    {
        public static object DepthClone(this object obj)
        {
            // This bare object is returned unchanged when a SerializationException is caught, so
            // callers then get it rather than null or a copy; other exception types are not caught
            // here.
            object newobj = new object();
            using (Stream ms = new MemoryStream())
            {
                IFormatter bf = new BinaryFormatter();
                try
                {
                    bf.Serialize(ms, obj);
                    ms.Seek(0, SeekOrigin.Begin);
                    newobj = bf.Deserialize(ms);
                }
                catch (SerializationException sex)
                {
                    Console.WriteLine("Failed to serialize. Reason: " + sex.Message);
                }
            }
            return newobj;
        }
    }
}
