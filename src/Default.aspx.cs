/*
 * Inserts one Employee, built from the form's text boxes, into the Employee collection of the
 * local EMPLOYE_MANAGER database, then shows the new Id in lblResponse. The page opens its own
 * connection, using the same settings as MONGOConnect instead of calling that class.
 */
using System;
using System.Web.UI.WebControls;
using MongoDB.Driver;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver.Linq;
using System.Linq;
using MongoDB.Bson.IO;

namespace MangoMONGO
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public MongoDatabase GetConnectedToMongo()
        {
            string connectionString = "mongodb://localhost";
            MongoClient mongoClient = new MongoClient(connectionString);
            MongoServer mongoServer = mongoClient.GetServer();
            MongoDatabase database = mongoServer.GetDatabase("EMPLOYE_MANAGER");
            return database;        
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            //Get Connected to mongo
            MongoDatabase database = GetConnectedToMongo();
            var collection = database.GetCollection<Employee>("Employee");
            
            //Make a Entity Object and set the values from form
            Employee employee = new Employee();
            employee.Name = txtName.Text;
            employee.Salary = txtSalary.Text;
            employee.Department = txtDepartment.Text;
            int age;
            // The age is trimmed and must parse as an int. On failure the label shows a message
            // and nothing is inserted, but the name, salary and department are not checked.
            if (!int.TryParse(txtAge.Text.Trim(), out age))
            {
                lblResponse.Visible = true;
                lblResponse.Text = "Age must be a whole number";
                return;
            }
            employee.Age = age;
            
            //Insert into databse
            collection.Insert(employee);
            
            //Get the Reponse and show in label
            ObjectId response = employee.Id;
            // Insert gives the empty Id a newly generated ObjectId, so the Id now names the
            // inserted document. Its text is appended to whatever the label already held.
            if (response.ToString() != "")
            {
                lblResponse.Visible = true;
                lblResponse.Text = lblResponse.Text + response.ToString();
            }
        }
    }
}
