/*
 * Runs a login-then-upload workflow over one MySQL connection that the constructor opens and the
 * other methods share. A login matches the typed credentials in CRMusers and then looks up the
 * user's company id in CRMpersonen, storing it in bedrijfid; if that second lookup fails, the
 * login is rejected. The upload button checks the batch folder for an index.dat and then calls
 * FTPUpload_rename twice, once per FTP settings group. Each pass reads the folder's .dat file line
 * by line, uploads and renames the image named on each row, and on the second pass also inserts a
 * journal row. Afterwards the folder can be copied to two local targets and is deleted after the
 * first target's copy.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.IO;
using System.Configuration;



namespace Upload
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Opened once in the constructor and reused by every query below; it is closed only by
        /// logout or clear_temp_table.
        /// </summary>
        MySqlConnection connection = new MySqlConnection();
        /// <summary>
        /// Company id of the logged-in user, set by GetBedrijfId during login and written as
        /// companyid by each insert in move_temp_table.
        /// </summary>
        long bedrijfid = 0;

        /// <summary>
        /// Zero-padded year, month and day plus unpadded hour, minute and second, joined into
        /// timestamp by the constructor.
        /// </summary>
        string yearnow = "";
        string monthnow = "";
        string daynow = "";
        string hournow = "";
        string minutenow = "";
        string secondnow = "";
        string timestamp = "";

        /// <summary>
        /// AppSettings returns null for a missing key, and string concatenation turns that null
        /// into an empty part of the connection string.
        /// </summary>
        string server = ConfigurationManager.AppSettings["server"];
        string uid = ConfigurationManager.AppSettings["uid"];
        string passw = ConfigurationManager.AppSettings["passw"];
        string database = ConfigurationManager.AppSettings["database"];


        /// <summary>
        /// Credentials and host for the first FTP pass, picked when FTPUpload_rename gets "axis".
        /// </summary>
        string ftp_user_axis = ConfigurationManager.AppSettings["ftp_user_axis"];
        string ftp_passw_axis = ConfigurationManager.AppSettings["ftp_passw_axis"];
        string ftp_dir_axis = ConfigurationManager.AppSettings["ftp_dir_axis"];

        /// <summary>
        /// Credentials and host for the second FTP pass, picked when FTPUpload_rename gets
        /// "vision".
        /// </summary>
        string ftp_user_vision = ConfigurationManager.AppSettings["ftp_user_vision"];
        string ftp_passw_vision = ConfigurationManager.AppSettings["ftp_passw_vision"];
        string ftp_dir_vision = ConfigurationManager.AppSettings["ftp_dir_vision"];





        /// <summary>
        /// Both values go unchanged into every FtpClient the upload creates.
        /// </summary>
        int ftp_port = 21;
        int ftp_time = 5000;
        
        private System.Windows.Forms.Panel pnlLogin;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.TextBox txtLoginPassword;
        private System.Windows.Forms.TextBox txtLoginUsername;
        private System.Windows.Forms.Label lblLoginPassword;
        private System.Windows.Forms.Label lblLoginUsername;
        private System.Windows.Forms.Label lblLoggedIn;
        private System.Windows.Forms.Panel pnlLoggedin;
        private System.Windows.Forms.Button btnLoggedInSourceSelect;
        private System.Windows.Forms.TextBox txtLoggedInSource;
        private System.Windows.Forms.Label lblLoggedInSource;
        private System.Windows.Forms.FolderBrowserDialog fbdSource;
        private System.Windows.Forms.Button btnLoggedInTarget;
        private System.Windows.Forms.TextBox txtLoggedInTarget;
        private System.Windows.Forms.Label lblLoggedInTargetFolder;
        private System.Windows.Forms.FolderBrowserDialog fbdTarget;
        private System.Windows.Forms.Button btnLoggedInUpload;
        private System.Windows.Forms.Button btnLogout;
        private System.Windows.Forms.Button btnLoggedInTarget2;
        private System.Windows.Forms.TextBox txtLoggedInTarget2;
        private System.Windows.Forms.FolderBrowserDialog fbdTarget2;
        private System.Windows.Forms.ProgressBar pbStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDeadline;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblStop;


        /// <summary>
        /// Builds the form, opens the database connection and fills in the default deadline and the
        /// timestamp.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // Each part comes from the app config fields read above, so the connection uses
            // whatever values the config holds when the form is created.
            connection.ConnectionString = "server=" + server + ";uid=" + uid + ";pwd=" + passw + ";database=" + database + ";";

            // A failed open only shows a message, so the form still loads; btnLogin_Click checks
            // the connection state before querying.
            try { connection.Open(); }
            catch (Exception e)
            {
                MessageBox.Show("Could not connect to database server\n" + e.Message);
            }


            // The default deadline is five days from today, formatted yyyy-MM-dd with manual zero
            // padding, so day 7 becomes "07".
            DateTime datenow = System.DateTime.Today.AddDays(5);

            String dtday = datenow.Day.ToString();
            String dtmonth = datenow.Month.ToString();
            String dtyear = datenow.Year.ToString();

            if (dtday.Length == 1) { dtday = "0" + dtday; }
            if (dtmonth.Length == 1) { dtmonth = "0" + dtmonth; }

            String dtdatum = dtyear + "-" + dtmonth + "-" + dtday;

            txtDeadline.Text = dtdatum;

            

            // Hour, minute and second are not padded, so 09:05:03 adds "_953" to the date part.
            yearnow = System.DateTime.Now.Year.ToString();
            monthnow = System.DateTime.Now.Month.ToString();
            daynow = System.DateTime.Now.Day.ToString();
            hournow = System.DateTime.Now.Hour.ToString();
            minutenow = System.DateTime.Now.Minute.ToString();
            secondnow = System.DateTime.Now.Second.ToString();

            if (monthnow.Length == 1)
            {
                monthnow = "0" + monthnow;
            }

            if (daynow.Length == 1)
            {
                daynow = "0" + daynow;
            }

            timestamp = yearnow + monthnow + daynow + "_" + hournow + minutenow + secondnow;


        }


        #region Login / Logout

        /// <summary>
        /// Checks the credentials, resolves the company id and then swaps the login panel for the
        /// upload panel.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {

            

            // Stops here when the constructor could not open the connection, because the commands
            // below need an open connection.
            if (connection.State != ConnectionState.Open)
            {
                MessageBox.Show("Could not connect to database server");
                return;
            }

            String username = txtLoginUsername.Text;
            String password = txtLoginPassword.Text;

            // The credentials go in as parameters and are compared with the stored columns exactly
            // as typed.
            String query = "SELECT CRMid,username,password,naam,voornaam FROM CRMusers WHERE username = @username  AND password = @password";

            MySqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = query;
            cmd.Parameters.AddWithValue("@username", username);
            cmd.Parameters.AddWithValue("@password", password);

            MySqlDataReader dataReader = cmd.ExecuteReader();

            String tempusername = "";
            String tempnaam = "";
            String tempvoornaam = "";

            long tempCRMid= 0;



            // If several rows match, the last one read wins; if none match, the temp values keep
            // their defaults and tempCRMid stays 0.
            while (dataReader.Read())
            {
                tempusername = (string)dataReader["username"];
                tempnaam = (string)dataReader["naam"];
                tempvoornaam = (string)dataReader["voornaam"];
                tempCRMid = (long)dataReader["CRMid"];
            }
            
            // The reader must be closed before GetBedrijfId runs another command on the same
            // connection.
            dataReader.Close();

            // This try/catch is what rejects a bad login. With no matching user, tempCRMid is 0,
            // and if CRMpersonen has no row for that id, casting the null scalar to long throws.
            try
            {
                GetBedrijfId(tempCRMid);
            }
            catch
            {
                MessageBox.Show("Wrong username and/or password !!!", "Login error", MessageBoxButtons.OK);
                return;
            }
      
              
            // The login panel is only hidden after bedrijfid is set, so move_temp_table always
            // runs with the company id of the logged-in user.
            pnlLogin.Visible = false;
            lblLoggedIn.Text = "Logged in: " + tempvoornaam + " " + tempnaam;
            pnlLoggedin.Visible = true;
            btnLogout.Visible = true;


        }


        #region Get bedrijfID from CRMpersonen table

        /// <summary>
        /// Stores the company id in the bedrijfid field as well as returning it; the login handler
        /// relies on the field and ignores the return value.
        /// </summary>
        private long GetBedrijfId(long CRMid)
        {
            String query = "SELECT bedrijf_id FROM CRMpersonen WHERE id = " + CRMid;
            MySqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = query;
            // The unboxing cast throws when the query finds no row or the column is NULL, and
            // callers use that exception to detect failure.
            bedrijfid = (long)cmd.ExecuteScalar(); 

            return bedrijfid;
        }


        #endregion

        /// <summary>
        /// SelectedPath is copied even when the dialog is cancelled, so a cancel leaves the box
        /// holding the dialog's previous path.
        /// </summary>
        private void btnLoggedInSourceSelect_Click(object sender, EventArgs e)
        {
            fbdSource.ShowDialog();
            txtLoggedInSource.Text = fbdSource.SelectedPath;
        }

        /// <summary>
        /// Closes the shared connection and ends the whole application rather than going back to
        /// the login panel.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            connection.Close();
            Application.Exit();
        }




        #endregion

        #region Check for valid index.dat file

        /// <summary>
        /// Returns true only when the source folder exists and directly contains exactly one entry
        /// matching "index.dat"; subfolders are not searched.
        /// </summary>
        private Boolean checkIndex()
        {
            DirectoryInfo info = new DirectoryInfo(txtLoggedInSource.Text);
            if (!info.Exists) { return false; }
            FileInfo[] fileIndex = info.GetFiles("index.dat");

            if (fileIndex.Length == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Copy to directory + upload

        /// <summary>
        /// Validates the source folder, runs both FTP passes and then copies or moves the folder
        /// locally.
        /// </summary>
        private void btnLoggedInUpload_Click(object sender, EventArgs e)
        {

            String source = txtLoggedInSource.Text;
            // An empty source counts as passing so that it reaches the "select your source folder"
            // message instead of the "no index file" one.
            Boolean indexcheck = source == "" || checkIndex();

            if (indexcheck == true)
            {

                if (source != "")
                {

                    DialogResult result = MessageBox.Show("Are you sure you want to upload this folder?", "Upload files", MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        // Any exception from either FTP pass lands in the catch below, which skips
                        // the local copies and the delete.
                        try
                        {
                            // The "axis" pass runs before the "vision" pass, and only the second
                            // one inserts journal rows and advances teller.
                            FTPUpload_rename("axis");
                            FTPUpload_rename("vision");

                            if (txtLoggedInSource.Text != "")
                            {

                                // The last path segment is the batch folder's own name, reused
                                // under each target; a path ending in a separator gives an empty
                                // last segment, so the copy goes straight into the target folder.
                                String[] fex = source.Split(new Char[] { '\\', '/' });


                                // Copy to second target folder
                                if (txtLoggedInTarget2.Text != "")
                                {
                                    // Copying to the second target happens first, because the next
                                    // step deletes the source folder.
                                    copyDirectory(txtLoggedInSource.Text, txtLoggedInTarget2.Text + "\\" + fex[fex.Length - 1]);
                                }



                                // Copy on harddrive + delete source folder
                                if (txtLoggedInTarget.Text != "")
                                {
                                    copyDirectory(txtLoggedInSource.Text, txtLoggedInTarget.Text + "\\" + fex[fex.Length - 1]);
                                    // The source is deleted only when the first target is set,
                                    // after its copy has finished without an exception.
                                    Directory.Delete(txtLoggedInSource.Text, true);
                                }

                            }


                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select your source folder", "Warning message", MessageBoxButtons.OK);
                }
            }
            else
            {
                MessageBox.Show("No index file in folder", "Warning message", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Recursively copies every file and subfolder of Src into Dst, creating folders as needed
        /// and overwriting existing files.
        /// </summary>
        public static void copyDirectory(string Src, string Dst)
        {
            String[] Files;

            // Adds a trailing separator so the entry names can be appended directly, so "D:\out"
            // becomes "D:\out\".
            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
                Dst += Path.DirectorySeparatorChar;
            if (!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);
            Files = Directory.GetFileSystemEntries(Src);

            foreach (string Element in Files)
            {
                // Sub directories
                if (Directory.Exists(Element))
                    copyDirectory(Element, Dst + Path.GetFileName(Element));
                // Files in directory
                else
                    File.Copy(Element, Dst + Path.GetFileName(Element), true);
            }
        }

        #endregion

        #region Upload files

        /// <summary>
        /// Runs one upload pass for the settings group named by place, driving the index file
        /// through the FTP client.
        /// </summary>
        private void FTPUpload_rename(string place)
        {
            string dir = "";
            string user = "";
            string passw = "";
            string path = "";
            bool visionduplicate = false;
            
            #region Log in on desired FTP
            // Any place other than "axis" or "vision" leaves the host, credentials and path empty.
            if (place == "axis")
            {
                dir = ftp_dir_axis;
                user = ftp_user_axis;
                passw = ftp_passw_axis;
                path = "AcArchive2";
                visionduplicate = false;
            }
            else
            {
                if (place == "vision")
                {
                    dir = ftp_dir_vision;
                    user = ftp_user_vision;
                    passw = ftp_passw_vision;
                    path = "bridalio/clients_invoices_temp";
                    visionduplicate = true;
                }
            
            }
            FtpClient client = new FtpClient(dir, user, passw, ftp_time, ftp_port);
            
            client.uploadpath = path;

            try
            {
                // A failed login only shows a message; the pass then goes on to ChangeDir and the
                // uploads anyway.
                client.Login();                    
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not login to the FTP server\n" + ex.Message);

            }

            client.ChangeDir(path);
            #endregion

            #region Upload files

            DirectoryInfo info = new DirectoryInfo(txtLoggedInSource.Text);
            FileInfo[] fileIndex = info.GetFiles("*.dat");

            // Counts every file directly in the folder, not just the images listed in the index.
            int aantalfiles = info.GetFiles().Length;


            pbStatus.TabIndex = 0;

            // With 10 files, Maximum is 20 and Minimum is 1, so one pass steps the bar about
            // halfway and the second pass fills it.
            pbStatus.Maximum = aantalfiles * 2;
            
            pbStatus.Minimum = 1;
            pbStatus.Step = 1;
            

            String filename = "";

            // Keeps the name of the last *.dat entry found; checkIndex only ensures that index.dat
            // is one of them.
            foreach (FileInfo file2Read in fileIndex)
            {
                filename = file2Read.Name;
            }



            // The index file is read from the source folder, and the finally block below closes it
            // and the client.
            System.IO.StreamReader file = System.IO.File.OpenText(txtLoggedInSource.Text + "\\" + filename);

            try
            {
                String line = file.ReadLine();

                int teller = 0;

                while(line != null)
                {




                    if (line != "")
                    {
                        // Quotes are removed before splitting on ';', so a quoted field such as
                        // "ABC" becomes ABC.
                        line = line.Replace("\"", "");
                        String[] fields = line.Split(new Char[] { ';' });

                        // A row needs at least five fields; index 2 is a sequence value, 3 a
                        // journal value and 4 the target file name.
                        String p1volgnummer = fields[2];
                        String p1journal = fields[3];
                        String p1bestand = fields[4];


                        // Takes eight characters starting at position 2 of the sequence field as
                        // the local image name, so "XX12345678" becomes "12345678.tif"; shorter
                        // fields throw.
                        p1volgnummer = p1volgnummer.Substring(2, 8)  + ".tif";


                        try
                        {
                            // An upload failure is reported and the loop goes on to the rename.
                            client.Upload(txtLoggedInSource.Text + "\\" + p1volgnummer, true);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("File alreay uploaded\n" + ex.Message);
                        }

                        // The uploaded file is renamed on the server to the target name from field
                        // 4, and that name is also what move_temp_table records as bestand.
                        client.RenameFile(p1volgnummer, p1bestand + ".tif", true);



                        // Only the second pass counts rows and writes journal records, so the
                        // first pass never increments teller.
                        if (visionduplicate == true)
                        {

                            teller = teller + 1;
                        
                            move_temp_table(p1journal, p1bestand);
                        }

                        pbStatus.PerformStep();

                        // With 10 files, Maximum/2 is 10, so the message appears once teller
                        // reaches 9; since teller stays 0 on the first pass, it shows there on
                        // every row only when the folder holds one file.
                        if (pbStatus.Maximum / 2 == teller + 1)
                        {
                            MessageBox.Show("Alle bestanden zijn verwerkt", "Einde verwerking", MessageBoxButtons.OK);
                        }
                    }




                    try
                    {
                        line = file.ReadLine();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            finally
            {
                file.Close();

                client.Close();
            }

            #endregion
        }
        #endregion

        private void exit_application()
        {
            Application.Exit();
        }

        /// <summary>
        /// Empties the temporary journal table, then closes the shared connection and exits the
        /// application.
        /// </summary>
        private void clear_temp_table()
        {
            String query = "DELETE FROM clientjournaaltijdelijk";
            MySqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = query;
            cmd.ExecuteNonQuery();
            
            connection.Close();
            exit_application();

        }

        #region move detail records to the temporary journal table

        /// <summary>
        /// Parses the target file name into the fields of one temporary journal row and inserts it.
        /// </summary>
        private void move_temp_table(string journal, string detail)
        {
            // detail must have at least 16 characters: positions 0–3 hold the client id, 6–7 the
            // journal code, 8–11 the period year and 12–15 the invoice number.
            string tempklantid = detail.Substring(0, 4);
            string tempjournaal = detail.Substring(6, 2);
            string tempperiode = detail.Substring(8, 4);
            string tempinvoicenrTO = detail.Substring(12, 4);
            string tempdeadline = txtDeadline.Text;

            // Leading zeros are stripped but one character is always kept, so "0042" becomes "42"
            // and "0000" becomes "0".
            while (tempklantid.Length > 1 && tempklantid.Substring(0, 1) == "0")
            {
                tempklantid = tempklantid.Substring(1, tempklantid.Length - 1);
            }

            while (tempinvoicenrTO.Length > 1 && tempinvoicenrTO.Substring(0, 1) == "0")
            {
                tempinvoicenrTO = tempinvoicenrTO.Substring(1, tempinvoicenrTO.Length - 1);
            }


            // get typeid
            String query2 = "SELECT id FROM clientsclientsjournaltypes WHERE journal_omschrijving = @journal";
            // The journal code is taken from detail, not from the journal parameter; if no type
            // matches, the cast throws and aborts the whole upload.
            MySqlCommand cmd2 = connection.CreateCommand();
            cmd2.CommandType = CommandType.Text;
            cmd2.CommandText = query2;
            cmd2.Parameters.AddWithValue("@journal", tempjournaal);
            long typeid = (long)cmd2.ExecuteScalar();

            // TODAY
            int intday = System.DateTime.Today.Day;
            int intmonth = System.DateTime.Today.Month;
            String pday = intday.ToString();
            String pmonth = intmonth.ToString();

            if (pday.Length == 1) { pday = "0" + pday; }
            if (pmonth.Length == 1) { pmonth = "0" + pmonth; }

            // The period combines the year from the file name with today's month and day, so year
            // part YYYY with March 7 gives "YYYY-03-07".
            String uploaddatum = tempperiode + "-" + pmonth + "-" + pday;

            // DEADLINE +5
            DateTime datenow = System.DateTime.Today.AddDays(5);

            String dtday = datenow.Day.ToString();
            String dtmonth = datenow.Month.ToString();
            String dtyear = datenow.Year.ToString();

            if (dtday.Length == 1) { dtday = "0" + dtday; }
            if (dtmonth.Length == 1) { dtmonth = "0" + dtmonth; }

            String dtdatum = dtyear + "-" + dtmonth + "-" + dtday;

            // A non-empty deadline box replaces the computed value; its text is stored as typed
            // and not parsed.
            if (tempdeadline != "")
            {
                dtdatum = tempdeadline;
            }

            // The looked-up type id is written to journalid, typeid gets the literal '2', and
            // inserted uses the database server's clock.
            String query = "INSERT into clientjournaaltijdelijk(companyid,klantid,journalid,period,from_invoice,to_invoice,bestand,inserted,deadline,typeid) VALUES(@companyid,@klantid,@journalid,@period,@from_invoice,@to_invoice,@bestand,now(),@deadline,'2')";
            MySqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = query;
            cmd.Parameters.AddWithValue("@companyid", bedrijfid);
            cmd.Parameters.AddWithValue("@klantid", tempklantid);
            cmd.Parameters.AddWithValue("@journalid", typeid);
            cmd.Parameters.AddWithValue("@period", uploaddatum);
            // The single invoice number from the file name is stored as both from_invoice and
            // to_invoice.
            cmd.Parameters.AddWithValue("@from_invoice", tempinvoicenrTO);
            cmd.Parameters.AddWithValue("@to_invoice", tempinvoicenrTO);
            cmd.Parameters.AddWithValue("@bestand", detail + ".tif");
            cmd.Parameters.AddWithValue("@deadline", dtdatum);
            cmd.ExecuteNonQuery();

        }




        #endregion




        /// <summary>
        /// As with the source picker, a cancelled dialog still copies the dialog's current
        /// SelectedPath into the box.
        /// </summary>
        private void btnLoggedInTarget_Click(object sender, EventArgs e)
        {
            fbdTarget.ShowDialog();
            txtLoggedInTarget.Text = fbdTarget.SelectedPath;

        }

        /// <summary>
        /// Picks the second copy target, which the upload handler fills before the first target and
        /// before the source is deleted.
        /// </summary>
        private void btnLoggedInTarget2_Click(object sender, EventArgs e)
        {
            fbdTarget2.ShowDialog();
            txtLoggedInTarget2.Text = fbdTarget2.SelectedPath;
        }


    }
}
