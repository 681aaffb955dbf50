/*
 * Opens the EMPLOYE_MANAGER database on the local MongoDB server and hands out collections typed
 * for Employee. The About page uses it for both reading and saving.
 */
using System.Web.UI.WebControls;
using MongoDB.Driver;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver.Linq;
using MongoDB.Bson.IO;


namespace MangoMONGO
{
    public class MONGOConnect
    {
        //get a connection to the MongoDB
        public MongoDatabase GetConnectedToMongo()
        {
            string connectionString = "mongodb://localhost";
            MongoClient mongoClient = new MongoClient(connectionString);
            MongoServer mongoServer = mongoClient.GetServer();
            MongoDatabase database = mongoServer.GetDatabase("EMPLOYE_MANAGER");
            return database;
        }

        public MongoCollection GetMongoCollection(string strCollectionName)
        {
            MongoDatabase database = GetConnectedToMongo();
            // The collection is typed as Employee whatever name is passed, so callers' queries and
            // saves map through that class.
            return database.GetCollection<Employee>(strCollectionName);
        }
    }
       
}
