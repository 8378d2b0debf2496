/*
 * Drives Form1 through its controls, against a MySQL database and FTP servers that keep their
 * files under the .servers folder beside servers.sh. Each test gets a fresh shown form and its own
 * temporary folder, both removed in Dispose. Answering clicks every box the form opens and records
 * its caption, so tests can assert which boxes appeared. Rows are written and read over
 * short-lived connections built from the app settings, while the form's private connection and
 * dialogs are reached by reflection. Most tests start with LogIn, which adds a new user each time
 * so tests do not share accounts.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Upload.Tests
{
    // Drives Form1 as a user would, against the servers that servers.sh starts.
    public class FormTests : IDisposable
    {
        /// <summary>
        /// Uploads are checked by reading the servers' files straight from disk here.
        /// </summary>
        static readonly string FtpRoot = Path.Combine(FindRoot(), ".servers");
        /// <summary>
        /// Holds the FTP host and credentials and the MySQL keys that Open reads.
        /// </summary>
        static readonly NameValueCollection Settings = ConfigurationManager.AppSettings;

        readonly Form1 form = new Form1();
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so parallel test instances never
        /// share a folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "upload-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captions of every box Answering clicked, in the order they appeared.
        /// </summary>
        readonly List<string> captions = new List<string>();

        public FormTests()
        {
            Directory.CreateDirectory(dir);
            // PerformClick does nothing on controls that cannot be selected, which includes those
            // on a form never shown.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            // Recursive, so batches and target folders made by a test go with it.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Start_OpensDatabaseAndSetsDeadlineFiveDaysAhead()
        {
            Assert.Equal(ConnectionState.Open, Connection().State);
            // Expected as today plus five days in yyyy-MM-dd.
            Assert.Equal(DateTime.Today.AddDays(5).ToString("yyyy-MM-dd"), Control<TextBox>("txtDeadline").Text);
        }

        [Fact]
        public void Login_WithUserAndCompany_ShowsUploadPanel()
        {
            LogIn();

            Assert.True(Control<Panel>("pnlLoggedin").Visible);
            Assert.False(Control<Panel>("pnlLogin").Visible);
            Assert.Equal("Logged in: Anna Peeters", Control<Label>("lblLoggedIn").Text);
        }

        [Fact]
        public void Login_WithWrongPassword_ShowsLoginErrorAndStays()
        {
            LogIn("wrong");

            // Exactly one box must appear, with this caption.
            Assert.Equal(new[] { "Login error" }, captions);
            Assert.True(Control<Panel>("pnlLogin").Visible);
            Assert.False(Control<Panel>("pnlLoggedin").Visible);
        }

        [Fact]
        public void SelectFolderButtons_PutTheChosenFolderInTheirBoxes()
        {
            LogIn();
            foreach (var pick in new[] { new[] { "btnLoggedInSourceSelect", "fbdSource", "txtLoggedInSource" },
                                         new[] { "btnLoggedInTarget", "fbdTarget", "txtLoggedInTarget" },
                                         new[] { "btnLoggedInTarget2", "fbdTarget2", "txtLoggedInTarget2" } })
            {
                // Each pick gets a folder named after its own text box, so a path landing in the
                // wrong box fails the check.
                string chosen = Directory.CreateDirectory(Path.Combine(dir, pick[2])).FullName;
                // The private dialog's SelectedPath is preset so the click finds this path.
                Field<FolderBrowserDialog>(pick[1]).SelectedPath = chosen;

                Answering(() => Control<Button>(pick[0]).PerformClick());

                Assert.Equal(chosen, Control<TextBox>(pick[2]).Text);
            }
        }

        [Fact]
        public void Logout_ClosesTheConnection()
        {
            LogIn();

            Control<Button>("btnLogout").PerformClick();
            Application.DoEvents(); // takes the quit message that Application.Exit posts, as a run loop would

            Assert.Equal(ConnectionState.Closed, Connection().State);
        }

        [Fact]
        public void Upload_SendsBatchToBothServersJournalsItAndMovesIt()
        {
            // Removes earlier 'ZT' types so the one inserted next is the only match for the
            // journal lookup.
            Sql("DELETE FROM clientsclientsjournaltypes WHERE journal_omschrijving = 'ZT'");
            long typeId = Sql("INSERT INTO clientsclientsjournaltypes (journal_omschrijving) VALUES ('ZT')");
            long company = LogIn();
            // Two details give scans 00000001.tif and 00000002.tif, which must arrive remotely
            // under the detail names plus .tif.
            string batch = Batch("batch1", "0042__ZT20260101", "0042__ZT20260102");
            string[] scans = { File.ReadAllText(Path.Combine(batch, "00000001.tif")), File.ReadAllText(Path.Combine(batch, "00000002.tif")) };
            Control<TextBox>("txtLoggedInTarget").Text = Directory.CreateDirectory(Path.Combine(dir, "target")).FullName;
            Control<TextBox>("txtLoggedInTarget2").Text = Directory.CreateDirectory(Path.Combine(dir, "target2")).FullName;

            Answering(() => Control<Button>("btnLoggedInUpload").PerformClick());

            Assert.Equal("Upload files", captions[0]);
            Assert.DoesNotContain("", captions);
            // Both FTP targets must receive each scan with its exact content.
            foreach (string folder in new[] { "ftp-archive/AcArchive2", "ftp-portal/bridalio/clients_invoices_temp" })
            {
                Assert.Equal(scans[0], File.ReadAllText(Path.Combine(FtpRoot, folder, "0042__ZT20260101.tif")));
                Assert.Equal(scans[1], File.ReadAllText(Path.Combine(FtpRoot, folder, "0042__ZT20260102.tif")));
            }
            DataTable rows = Rows("SELECT klantid, journalid, deadline, bestand FROM clientjournaaltijdelijk WHERE companyid = @p0 ORDER BY bestand", company);
            Assert.Equal(2, rows.Rows.Count);
            foreach (DataRow row in rows.Rows)
            {
                // The details start with 0042 and the stored value must be "42".
                Assert.Equal("42", row["klantid"]);
                Assert.Equal(typeId, row["journalid"]);
                Assert.Equal(Control<TextBox>("txtDeadline").Text, ((DateTime)row["deadline"]).ToString("yyyy-MM-dd"));
            }
            // Rows are ordered by file name, so the second row belongs to the second detail.
            Assert.Equal("0042__ZT20260102.tif", rows.Rows[1]["bestand"]);
            // The batch folder must be copied into both targets and then removed from the source.
            Assert.True(File.Exists(Path.Combine(dir, "target", "batch1", "index.dat")));
            Assert.True(File.Exists(Path.Combine(dir, "target2", "batch1", "00000002.tif")));
            Assert.False(Directory.Exists(batch));
        }

        [Fact]
        public void Upload_WithoutSourceOrIndexFile_WarnsAndSendsNothing()
        {
            LogIn();
            // Three failures in turn: no source, a folder that does not exist, then a batch
            // without index.dat; each must give one warning.
            Answering(() => Control<Button>("btnLoggedInUpload").PerformClick()); // no source chosen
            Control<TextBox>("txtLoggedInSource").Text = Path.Combine(dir, "missing");
            Answering(() => Control<Button>("btnLoggedInUpload").PerformClick());
            string batch = Batch("batch2", "0042__ZT20269999");
            File.Delete(Path.Combine(batch, "index.dat"));

            Answering(() => Control<Button>("btnLoggedInUpload").PerformClick());

            Assert.Equal(new[] { "Warning message", "Warning message", "Warning message" }, captions);
            // Neither the raw scan name nor the detail name may reach the archive.
            Assert.False(File.Exists(Path.Combine(FtpRoot, "ftp-archive/AcArchive2/00000001.tif")));
            Assert.False(File.Exists(Path.Combine(FtpRoot, "ftp-archive/AcArchive2/0042__ZT20269999.tif")));
            Assert.True(File.Exists(Path.Combine(batch, "00000001.tif")));
        }

        [Fact]
        public void FtpClient_ResumesAShorterFileAndRefusesWrongLoginOrMissingFolder()
        {
            string local = Path.Combine(dir, "resume.tif");
            string remote = Path.Combine(FtpRoot, "ftp-archive/AcArchive2/resume.tif");
            File.WriteAllText(local, "0123456789");
            // The remote copy differs in content from the local start, so "ABCDE56789" proves only
            // the tail after offset 5 was sent.
            File.WriteAllText(remote, "ABCDE");
            // 5000 ms for both timeouts, port 21.
            FtpClient client = new FtpClient(Settings["ftp_dir_axis"], Settings["ftp_user_axis"], Settings["ftp_passw_axis"], 5000, 21);

            client.Login();
            client.ChangeDir("AcArchive2");
            client.Upload(local, true);
            client.Close();

            Assert.Equal("ABCDE56789", File.ReadAllText(remote));
            // After Close the client opens a new connection, and the missing folder throws.
            Assert.Throws<WebException>(() => client.ChangeDir("missing"));
            // A wrong password fails already at Login.
            Assert.Throws<WebException>(() => new FtpClient(Settings["ftp_dir_axis"], Settings["ftp_user_axis"], "wrong", 5000, 21).Login());
        }

        // Adds Anna Peeters with password "secret" and her company, then logs in through the form
        // with the password typed; returns the company id.
        long LogIn(string typed = "secret")
        {
            // A new name per call keeps tests from finding each other's users.
            string username = "u" + Guid.NewGuid().ToString("N");
            long id = Sql("INSERT INTO CRMusers (username, password, naam, voornaam) VALUES (@p0, @p1, @p2, @p3)", username, "secret", "Peeters", "Anna");
            // The person row uses the user id and a company id 1000000 higher, so user 7 belongs
            // to company 1000007; LogIn returns that company id.
            Sql("INSERT INTO CRMpersonen (id, bedrijf_id) VALUES (@p0, @p1)", id, id + 1000000);
            Control<TextBox>("txtLoginUsername").Text = username;
            Control<TextBox>("txtLoginPassword").Text = typed;
            Button login = Control<Button>("btnLogin");
            Answering(() => { form.ActiveControl = login; login.PerformClick(); }); // a mouse click focuses the button first
            return id + 1000000;
        }

        // A batch folder with index.dat naming one scan per detail, and those scans.
        string Batch(string name, params string[] details)
        {
            string batch = Directory.CreateDirectory(Path.Combine(dir, "source", name)).FullName;
            var lines = new List<string>();
            for (int i = 0; i < details.Length; i++)
            {
                // One line per detail, five quoted fields split by semicolons; detail d at i=0
                // gives "A";"B";"XX00000001";"ZT";"d".
                lines.Add("\"A\";\"B\";\"XX0000000" + (i + 1) + "\";\"ZT\";\"" + details[i] + "\"");
                // A fresh GUID per scan makes each file's content unique for the later
                // comparisons.
                File.WriteAllText(Path.Combine(batch, "0000000" + (i + 1) + ".tif"), Guid.NewGuid().ToString());
            }
            File.WriteAllLines(Path.Combine(batch, "index.dat"), lines);
            // Points the form at this batch as its upload source.
            Control<TextBox>("txtLoggedInSource").Text = batch;
            return batch;
        }

        // Runs an action while a timer answers each box or dialog it opens, Yes where there is one, else OK.
        void Answering(Action action)
        {
            // A box can still be open on the next tick after its click, so each is answered only
            // once.
            var answered = new HashSet<Form>();
            // A forms timer ticks on the UI thread, which keeps running while the action waits in
            // a modal box's message loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Copied first, since clicking a button closes forms and changes OpenForms during
                // the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Skips the form under test, hidden forms and boxes already answered.
                    if (box == form || !box.Visible || !answered.Add(box)) continue;
                    captions.Add(box.Text);
                    (FindButton(box, "Yes") ?? FindButton(box, "OK")).PerformClick();
                }
            };
            timer.Start();
            // The timer is disposed even when the action throws.
            try { action(); }
            finally { timer.Dispose(); }
        }

        static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                // Depth-first through nested controls; the first button whose text matches exactly
                // wins.
                Button found = c is Button && c.Text == text ? (Button)c : FindButton(c, text);
                if (found != null) return found;
            }
            return null;
        }

        T Control<T>(string name) where T : Control
        {
            // Searches all nested controls; Single throws on zero or several matches, so a
            // misnamed control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        T Field<T>(string name)
        {
            // Reads a private instance field by name; an unknown name gives null from GetField and
            // an exception on GetValue.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        MySqlConnection Connection()
        {
            return Field<MySqlConnection>("connection");
        }

        static MySqlConnection Open()
        {
            // Built from the settings keys server, uid, passw and database.
            var c = new MySqlConnection("server=" + Settings["server"] + ";uid=" + Settings["uid"] + ";pwd=" + Settings["passw"] + ";database=" + Settings["database"] + ";");
            c.Open();
            return c;
        }

        static MySqlCommand Command(MySqlConnection c, string sql, object[] values)
        {
            var cmd = new MySqlCommand(sql, c);
            // Values bind in order to @p0, @p1 and so on, so the second value fills @p1.
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        // Runs one statement; returns the id it inserted.
        static long Sql(string sql, params object[] values)
        {
            using (var c = Open())
            {
                var cmd = Command(c, sql, values);
                cmd.ExecuteNonQuery();
                // Callers use this only after an INSERT.
                return cmd.LastInsertedId;
            }
        }

        static DataTable Rows(string sql, params object[] values)
        {
            using (var c = Open())
            {
                var table = new DataTable();
                // The adapter loads every row and column the query returns into the table.
                new MySqlDataAdapter(Command(c, sql, values)).Fill(table);
                return table;
            }
        }

        static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "servers.sh"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }
    }
}
