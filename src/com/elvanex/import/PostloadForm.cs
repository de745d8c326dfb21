/*
 * Wizard step that lets the user choose a group name and a default phenotype mapping, then writes
 * them to the SAGEDB SQL Server instance on the local machine. The constructor builds the
 * connection and fills the group list from existing groups. The caller then sets LibraryNo, IdType
 * and TypeMappings. When the wizard advances, performTransition calls addData, which inserts one
 * Groups row per library and one RelationshipPath row, and hides the form only when that succeeds.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
namespace com.elvanex.import
{
	public class PostloadForm : WizardMainForm
	{
		/// <summary>
		/// Library numbers supplied through LibraryNo; addData writes one Groups row for each.
		/// </summary>
		protected int[] libraryNo;
		protected string[] tagMapping;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		protected string[] headers;
		private System.Windows.Forms.ComboBox groupBox;

		protected SqlConnection sageConnection;
		protected string[] typeMappings;
		private System.Windows.Forms.ComboBox phenotypeBox;
		protected string idType;

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		public PostloadForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must come after InitializeComponent, because retrieveInformation fills groupBox. The
			// server is the SAGEDB named instance on this machine, e.g. machine LAB1 gives data
			// source LAB1\SAGEDB.
			sageConnection = new SqlConnection();
			String machine = System.Environment.MachineName;
			String source = machine+"\\SAGEDB";
			sageConnection.ConnectionString = "data source="+source+";Database=sagedb;persist security info=False;user id=sage;password=PASSWORD_PLACEHOLDER;"
				+"workstation id="+machine+";packet size=4096";
			//Setup the form
			retrieveInformation();
			IsLast = true;
		}

		protected bool addData()
		{
			try
			{
				// The connection may still be open from an earlier call, so it is opened only when
				// needed, and it is left open afterwards.
				if(sageConnection.State != ConnectionState.Open)
					sageConnection.Open();

				//Add data related to grouped libraries
				String groupText = this.groupBox.Text;
				if(groupText != null && groupText.Length >0 && !groupText.Equals("<none>"))
				{
					string command="insert into Groups values (@groupName ,";
					// Throws when LibraryNo was never set, and the catch turns that into false.
					for(int i=0; i< libraryNo.Length; i++)
					{
						StringBuilder x = new StringBuilder();
						x.Append(command);
						// Only the group name is a parameter. The library number goes into the SQL
						// text, so group "A" with libraries {3, 7} runs two inserts ending in 3)
						// and 7).
						x.Append(libraryNo[i]+")");
						SqlCommand cmd = new SqlCommand(x.ToString(), sageConnection);
						cmd.Parameters.AddWithValue("@groupName", groupText);
						cmd.ExecuteNonQuery();
					}
				}
				//Add default value for the label type
				String defaultPheno = this.phenotypeBox.Text;
				if(defaultPheno != null && defaultPheno.Length > 0 && !defaultPheno.Equals("<none>"))
				{
                    string command = "insert into RelationshipPath values(";
                    StringBuilder c = new StringBuilder();
                    c.Append(command);
                    c.Append("@idType,@phenotype,1,1)");
                    SqlCommand cmd = new SqlCommand(c.ToString(), sageConnection);
                    // A missing IdType is stored as an empty string. The two trailing 1 values are
                    // fixed.
                    cmd.Parameters.AddWithValue("@idType", IdType ?? "");
                    cmd.Parameters.AddWithValue("@phenotype", defaultPheno);
                    cmd.ExecuteNonQuery();
				}
				return true;
			}
			catch(Exception)
			{
				
				// Any failure reports false. Rows this call already inserted are not rolled back
				// here.
				return false;
			}
		}

		protected override bool performTransition()
		{
			// The form is hidden and the wizard moves on only when addData succeeded. Otherwise an
			// error box is shown and the form stays.
			if(addData())
			{
				this.Visible=false;
				return true;
			}
			else
			{
				MessageBox.Show("Unable to add information", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

	
		public String[] TypeMappings
		{
			get{return typeMappings;}
			set {this.typeMappings = value;

				if(typeMappings == null) return;
				for(int i=0; i<this.typeMappings.Length;i++)
				{
					if(typeMappings[i] !=null && typeMappings[i].Length !=0)
					{
						// Items are appended and never cleared, so setting this twice lists each
						// entry twice.
						this.phenotypeBox.Items.Add(typeMappings[i]);
						this.phenotypeBox.Text = typeMappings[i];
					}
				}
				// Added last and selected, so the default is no phenotype, replacing the last
				// mapping selected in the loop.
				this.phenotypeBox.Items.Add("<none>");
				this.phenotypeBox.Text = "<none>";
			}
		}

		public String IdType
		{
			get{return idType;}
			set {idType = value;}
		}

		public int[] LibraryNo
		{
			get{return libraryNo;}
			set {
					libraryNo = value;
				}
		}

		protected void retrieveInformation()
		{
			try
			{
				// Runs once from the constructor. The connection is closed on both paths, and
				// addData reopens it.
				sageConnection.Open();
				string select = "select distinct(groupname) from groups";
				SqlCommand cmd = new SqlCommand(select,sageConnection);
				SqlDataReader reader = cmd.ExecuteReader();
				ArrayList groupNames = new ArrayList();
				while(reader.Read())
				{
					groupNames.Add(reader.GetString(0));
				}
				this.groupBox.Items.AddRange(groupNames.ToArray());
				// On failure this is skipped, leaving groupBox empty, which addData treats as no
				// group.
				this.groupBox.Items.Add("<none>");
				this.groupBox.Text = "<none>";
				sageConnection.Close();
			}
			catch(Exception)
			{
				sageConnection.Close();
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.phenotypeBox = new System.Windows.Forms.ComboBox();
			this.groupBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.phenotypeBox,
																					 this.groupBox,
																					 this.label2,
																					 this.label1});
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 264);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Group Information";
			// 
			// phenotypeBox
			// 
			this.phenotypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.phenotypeBox.Location = new System.Drawing.Point(16, 136);
			this.phenotypeBox.Name = "phenotypeBox";
			this.phenotypeBox.Size = new System.Drawing.Size(240, 21);
			this.phenotypeBox.TabIndex = 8;
			// 
			// groupBox
			// 
			this.groupBox.Location = new System.Drawing.Point(16, 56);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(248, 21);
			this.groupBox.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Default Phenotype mapping";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "Group";
			// 
			// PostloadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(319, 338);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1});
			this.Name = "PostloadForm";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
