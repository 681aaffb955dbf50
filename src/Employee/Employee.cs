/*
 * Holds one employee record as it is read from and written to the Employee collection, with Id
 * mapped by the driver to the document's _id. Age is stored as an integer, while Salary is kept as
 * free text.
 */
using MongoDB.Bson;
namespace MangoMONGO
{
    public class Employee
    {
        private ObjectId _id;
        private string _name;
        private string _department;
        private int _age;
        private string _salary;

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

        public string Department
        {
            get { return _department; }
            set { _department = value; }
        }

        public int Age
        {
            get { return _age; }
            set { _age = value; }
        }

        public string Salary
        {
            get { return _salary; }
            set { _salary = value; }
        }

    }
}
