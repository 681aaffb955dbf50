// Stand-in for the legacy MongoDB C# driver (1.x) and the MongoDB server together: neither can be had here.
// Only the members the site calls. Each database is a folder and each collection a file of JSON documents,
// one a line, under the folder named by MONGO_STANDIN_DATA (default: the site's App_Data/mongo).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace MongoDB.Driver
{
    public class MongoClient
    {
        /// <summary>
        /// The connection string is ignored in this stub, unlike the driver, which parses it.
        /// </summary>
        public MongoClient(string connectionString) { }

        public MongoServer GetServer() { return new MongoServer(); }
    }

    public class MongoServer
    {
        public MongoDatabase GetDatabase(string databaseName)
        {
            string root = Environment.GetEnvironmentVariable("MONGO_STANDIN_DATA")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "mongo");
            return new MongoDatabase(Path.Combine(root, databaseName));
        }
    }

    public class MongoDatabase
    {
        private readonly string folder;

        internal MongoDatabase(string folder) { this.folder = folder; }

        public MongoCollection<T> GetCollection<T>(string collectionName)
        {
            return new MongoCollection<T>(Path.Combine(folder, collectionName + ".json"));
        }
    }

    public class MongoCollection<TDefaultDocument> : MongoCollection
    {
        internal MongoCollection(string file) : base(file) { }
    }

    public class MongoCollection
    {
        private static readonly object fileLock = new object();
        private readonly string file;

        internal MongoCollection(string file) { this.file = file; }

        public void Insert<T>(T document)
        {
            lock (fileLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // A repeated _id is appended here as another line, where the server rejects the
                // insert as a duplicate key.
                File.AppendAllText(file, ToDocument(document).ToJson() + "\n");
            }
        }

        public void Save<T>(T document)
        {
            lock (fileLock)
            {
                BsonDocument saved = ToDocument(document);
                List<BsonDocument> documents = ReadAll();
                int index = documents.FindIndex(d => d["_id"].Equals(saved["_id"]));
                if (index < 0) documents.Add(saved); else documents[index] = saved;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllLines(file, documents.Select(d => d.ToJson()));
            }
        }

        internal List<BsonDocument> ReadAll()
        {
            lock (fileLock)
            {
                return File.Exists(file)
                    ? File.ReadAllLines(file).Where(l => l != "").Select(BsonDocument.Parse).ToList()
                    : new List<BsonDocument>();
            }
        }

        // Gives a document whose id is empty a new one through its serializer's id generator, as the driver does.
        private BsonDocument ToDocument<T>(T document)
        {
            var idProvider = (IBsonIdProvider)BsonSerializer.LookupSerializer<T>();
            object id;
            Type idType;
            IIdGenerator idGenerator;
            if (idProvider.GetDocumentId(document, out id, out idType, out idGenerator) && idGenerator != null && idGenerator.IsEmpty(id))
            {
                idProvider.SetDocumentId(document, idGenerator.GenerateId(this, document));
            }
            return document.ToBsonDocument();
        }
    }
}

namespace MongoDB.Driver.Linq
{
    public static class LinqExtensionMethods
    {
        public static IQueryable<T> AsQueryable<T>(this MongoCollection collection)
        {
            return collection.ReadAll().Select(d => BsonSerializer.Deserialize<T>(d)).AsQueryable();
        }
    }
}
