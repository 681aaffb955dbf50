/*
 * Pairs a MongoDB ObjectId with a name, with plain get and set access to each.
 */
using MongoDB.Bson;
namespace MangoMONGO
{
    public class Entity
    {
        private ObjectId _id;
        private string _name;
        public ObjectId Id
       {
            get { return _id; }
            set { _id = value; }
        }
      
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

    }
}
