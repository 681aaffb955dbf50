/*
 * Lists every document of the Employee collection in a grid and lets the user edit one row at a
 * time. Page_Load binds only on the first request. The editing, canceling and updating handlers
 * each set the grid's EditIndex and then rebind, so the grid is reloaded from the database after
 * every action. Updating builds an Employee from the row's data key and text boxes and saves it
 * through MONGOConnect.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using MongoDB.Driver;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver.Linq;
using System.Linq;
using MongoDB.Bson.IO;
using System.Web.UI;

namespace MangoMONGO
{
    public partial class About : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip binding here, and each row handler rebinds after it has changed
            // EditIndex.
            if (!this.Page.IsPostBack)
            {
                BindGridView();
            }
        }

        protected void grdListEmployee_RowEditing(object sender, GridViewEditEventArgs e)
        {
            grdListEmployee.EditIndex = e.NewEditIndex; //make the NewEditIndex the RowIndex
            BindGridView();
        }
        
        
        private void BindGridView()
        {
            MONGOConnect mongoConnect = new MONGOConnect();
            MongoCollection employeeCollection = mongoConnect.GetMongoCollection("Employee");

            // The whole collection is read into memory, and every document becomes a grid row.
            List<Employee> employees = employeeCollection.AsQueryable<Employee>().ToList();
            grdListEmployee.DataSource = employees;
            grdListEmployee.DataBind();
        }

        protected void grdListEmployee_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            // An EditIndex of -1 puts no row in edit mode, so the rebind shows all rows read-only
            // and drops unsaved edits.
            grdListEmployee.EditIndex = -1;
            BindGridView();
        }

        protected void grdListEmployee_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            //Get the Id fromm the hidden value
            string strEmployeeId = grdListEmployee.DataKeys[e.RowIndex].Values["Id"].ToString();

            //Get the all the control
            TextBox txtName = (TextBox)grdListEmployee.Rows[e.RowIndex].FindControl("txtName");
            TextBox txtDepartment = (TextBox)grdListEmployee.Rows[e.RowIndex].FindControl("txtDepartment");
            TextBox txtAge = (TextBox)grdListEmployee.Rows[e.RowIndex].FindControl("txtAge");
            TextBox txtSalary = (TextBox)grdListEmployee.Rows[e.RowIndex].FindControl("txtSalary");

            //Make a eentity with the id and all the value in the textbox
            Employee employee = new Employee();
            // The Id must parse as an ObjectId, so that Save replaces the stored document with
            // this Id instead of adding a new one.
            employee.Id = ObjectId.Parse(strEmployeeId);
            employee.Name = txtName.Text;
            employee.Salary = txtSalary.Text;
            int age;
            // A non-number such as "thirty" stops before anything is saved, and the salary text is
            // never checked.
            if (!int.TryParse(txtAge.Text, out age))
            {
                return; //stay in edit mode with the values entered
            }
            employee.Age = age;
            employee.Department = txtDepartment.Text;

            //Save in the database
            MONGOConnect mongoConnect = new MONGOConnect();
            MongoCollection employeeCollection = mongoConnect.GetMongoCollection("Employee");
            employeeCollection.Save(employee);

            //exit out of the edit mode
            grdListEmployee.EditIndex = -1;

            //Bind the grid
            BindGridView();
        }
    }
}
