/*
 * Drives the reporting home window the way the built program runs it, through its command keys and
 * its tree. Home.Open copies the template and the two helper programs into the main and working
 * folders and makes the working folder current before the window is built; Dispose restores the
 * earlier current directory. EnterAnswering starts a WinForms timer that posts Answer once to
 * whatever form is newest, so the modal dialogs that a tree entry opens get filled in and closed.
 * Answer records each form's type name in _seen and a report's row count in _reportRows, and the
 * tests assert on those. The tests change the process-wide current directory, so the xUnit
 * collection keeps them from running in parallel with other tests in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using PriroTro;
using Xunit;

namespace Tests.PriroTro
{
    /// <summary>
    /// The home window as PriroTro.exe opens it for demo firm 001: from a working folder REPORTS
    /// under the main folder PKDRUG5, with the templates and the programs it starts where it
    /// looks for them. Keys go to the tree as a user presses them; a timer answers the dialogs.
    /// </summary>
    [Collection("WorkingDirectory")]
    public class HomeTests : IDisposable
    {
        /// <summary>
        /// The mail program goes into MainFolder and the other copies go into WorkFolder, and the
        /// last theory looks for each program's log in the matching folder.
        /// </summary>
        internal static readonly string MainFolder = Path.Combine(Path.GetTempPath(), "PriroTroTests", "PKDRUG5");
        internal static readonly string WorkFolder = Path.Combine(MainFolder, "REPORTS");
        /// <summary>
        /// Field initializers run in the order written, so this captures the directory before
        /// Home.Open on the next line changes it.
        /// </summary>
        private readonly string _before = Directory.GetCurrentDirectory();
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh window and fresh
        /// copies of the files.
        /// </summary>
        private readonly Home _home = Home.Open();
        private readonly List<string> _seen = new List<string>();
        /// <summary>
        /// The timer looks at the newest form on every tick, so without this set the same dialog
        /// would have Answer posted to it again on each tick.
        /// </summary>
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        /// <summary>
        /// Stays 0 unless a report viewer was seen with at least one grid row.
        /// </summary>
        private int _reportRows;
        private string _saveAs;

        /// <summary>
        /// The subclass exists to reach the protected ProcessCmdKey and the private key handler.
        /// Its constructor is private, so the window can only be built through Open, after the
        /// folders are set up.
        /// </summary>
        internal class Home : ALTAVEXReportingHomeUI
        {
            private Home() : base("001") { }

            internal static Home Open()
            {
                // CodeBase is a file URI, and LocalPath turns it into a path to the test output
                // folder.
                string output = Path.GetDirectoryName(new Uri(typeof(Home).Assembly.CodeBase).LocalPath);
                Directory.CreateDirectory(WorkFolder);
                File.Copy(Path.Combine(output, "GSTR2.xlsx"), Path.Combine(WorkFolder, "GSTR2.xlsx"), true);
                File.Copy(Path.Combine(output, "PKSGSTMatch.exe"), Path.Combine(WorkFolder, "PKSGSTMatch.exe"), true);
                File.Copy(Path.Combine(output, "ALTAVEXMail.exe"), Path.Combine(MainFolder, "ALTAVEXMail.exe"), true);
                // The current directory is set before the base constructor runs, so the window is
                // built with the working folder current, as when it is started from there.
                Directory.SetCurrentDirectory(WorkFolder);
                return new Home();
            }

            /// <summary>
            /// Sends the keys through the command-key path with an empty Message and returns
            /// whether that path handled them.
            /// </summary>
            internal bool Press(Keys keys)
            {
                Message msg = new Message();
                return ProcessCmdKey(ref msg, keys);
            }

            /// <summary>
            /// Searches all descendants. Single throws if the name is missing or appears more than
            /// once.
            /// </summary>
            internal T Find<T>(string name) where T : Control => (T)Controls.Find(name, true).Single();

            /// <summary>
            /// Selects the leaf with this Tag and presses Enter on it.
            /// </summary>
            internal void Enter(string tag)
            {
                TreeView tree = Find<TreeView>("treeView1");
                // Convert.ToString turns a null Tag into an empty string, so untagged nodes never
                // match a real tag. First throws when no node has the tag.
                tree.SelectedNode = Leaves(tree.Nodes).First(n => Convert.ToString(n.Tag) == tag);
                // The handler is private to the base class, so it is invoked by reflection, with
                // the tree as sender and Return as the key.
                typeof(ALTAVEXReportingHomeUI).GetMethod("treeView1_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { tree, new KeyEventArgs(Keys.Return) });
            }

            /// <summary>
            /// Yields every node depth-first, parent before children, including nodes that have
            /// children of their own.
            /// </summary>
            private static IEnumerable<TreeNode> Leaves(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Leaves(n.Nodes)));
        }

        public void Dispose()
        {
            _home.Dispose();
            Directory.SetCurrentDirectory(_before);
        }

        /// <summary>
        /// Reads a public static field of TelvoNia.Firm as compiled into the PriroTro assembly. The
        /// value is returned boxed.
        /// </summary>
        internal static object FirmValue(string name) => typeof(ALTAVEXReportingHomeUI).Assembly.GetType("TelvoNia.Firm").GetField(name).GetValue(null);

        private static T Find<T>(Control parent) where T : Control
        {
            // Checks the direct children first, then searches each child's subtree in order, and
            // returns null if nothing matches.
            return parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// What a user answers: May 2021 in the period dialog, _saveAs in the save dialog; a report
        /// with rows is counted and closed, a message box noted and closed.
        /// </summary>
        private void Answer(Form form)
        {
            // The name is recorded before any branch runs, so forms with no matching branch still
            // show up in _seen.
            _seen.Add(form.GetType().Name);
            if (form is SelectPeriodUI)
            {
                ((DateTimePicker)form.Controls.Find("dateTimePicker_fromDate", true)[0]).Value = new DateTime(2021, 5, 1);
                ((DateTimePicker)form.Controls.Find("dateTimePicker_toDate", true)[0]).Value = new DateTime(2021, 5, 31);
                ((Button)form.AcceptButton).PerformClick();
            }
            else if (form.GetType().Name == "DialogForm")
            {
                // The one editable combo box holds the file name. Single throws if there is none
                // or more than one.
                form.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = _saveAs;
                ((Button)form.AcceptButton).PerformClick();
            }
            else if (form is ReportViewerUI)
            {
                // With no grid, the lifted comparison is false, so this falls to the else branch.
                // Removing the form from _answered lets a later tick try again once rows have
                // loaded.
                if (Find<DataGridView>(form)?.RowCount > 0)
                {
                    _reportRows = Find<DataGridView>(form).RowCount;
                    form.Close();
                }
                else
                    _answered.Remove(form);
            }
            else if (form.GetType().Name == "MessageBoxForm")
                form.Close();
        }

        private void EnterAnswering(string tag)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                // Each answer is posted, so that the dialog it opens does not hold up the timer.
                timer.Tick += (s, e) =>
                {
                    // Last is the most recently opened form, usually the dialog that is currently
                    // modal.
                    Form form = Application.OpenForms.Cast<Form>().Last();
                    // Add returns false for a form already handled, so each form gets exactly one
                    // posted Answer unless it is removed again.
                    if (_answered.Add(form))
                        form.BeginInvoke(new Action(() => Answer(form)));
                };
                // The timer is started first because Enter blocks while its modal dialogs run.
                // Ticks are delivered by the dialogs' own message loops.
                timer.Start();
                _home.Enter(tag);
            }
        }

        [Fact]
        public void OpensForTheDemoFirmWithItsNameYearGstinAndPos()
        {
            Assert.Equal("SUNRISE MEDICOS", _home.Find<Label>("label_firmName").Text);
            Assert.Equal("2021-2022", _home.Find<Label>("label_firmYear").Text);
            Assert.Equal("GSTIN: 24AAGFS1234K1ZB", _home.Find<Label>("label_firmGSTIN").Text);
            Assert.Equal("24-GUJARAT", FirmValue("FirmPOS"));
        }

        [Fact]
        public void CtrlEFlipsTheEstimateIndicatorAndBack()
        {
            // The starting value is kept so the two presses can be checked as a flip away from it
            // and back to it.
            bool estimate = (bool)FirmValue("FirmEstimate");
            _home.Press(Keys.Control | Keys.E);
            Assert.Equal("E", _home.Find<Label>("label_estimateIndicator").Text);
            Assert.Equal(!estimate, FirmValue("FirmEstimate"));
            _home.Press(Keys.Control | Keys.E);
            Assert.Equal(".", _home.Find<Label>("label_estimateIndicator").Text);
            Assert.Equal(estimate, FirmValue("FirmEstimate"));
        }

        [Fact]
        public void EnterOnGstr2LeafExportsTheChosenPeriodIntoTheChosenFile()
        {
            _saveAs = Path.Combine(WorkFolder, "GSTR2_May.xlsx");
            // Deleting the file first means the workbook opened below can only be one this run
            // wrote.
            File.Delete(_saveAs);
            EnterAnswering("GSTR2_Excel_Tool");
            // Only the order of the first two distinct forms is checked. Any forms after them are
            // ignored.
            Assert.Equal(new[] { "SelectPeriodUI", "DialogForm" }, _seen.Distinct().Take(2));
            // Row index 4, cell 2 of sheet b2b is where the test expects the May bill GPD/188 to
            // land.
            using (FileStream stream = File.OpenRead(_saveAs))
                Assert.Equal("GPD/188", new XSSFWorkbook(stream).GetSheet("b2b").GetRow(4).GetCell(2).StringCellValue);
        }

        [Fact]
        public void EnterOnReportLeafOpensItsReport()
        {
            EnterAnswering("CreditNote_NoteWise");
            Assert.True(_reportRows > 0);
            // A message box during the report would mean the report reported a problem instead of
            // showing rows.
            Assert.DoesNotContain("MessageBoxForm", _seen);
        }

        [Fact]
        public void UnknownFirmCodeEndsTheProgramQuietlyOnceTheMessageIsClosed()
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                // Each message box is closed, and its title is recorded, so the entry point can
                // return.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => { _seen.Add(f.Text); f.Close(); });
                timer.Start();
                // Main takes a string array, so the array is wrapped as the single argument. The
                // test passes when the call returns.
                typeof(ALTAVEXReportingHomeUI).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "999" } });
            }
            // Exactly one message box is expected before the program ends.
            Assert.Single(_seen);
            // The firm 001 statics and settings again, for the tests that follow.
            Home.Open().Dispose();
        }

        [Theory]
        [InlineData("Email", false, "ALTAVEXMail.log", "1")]
        [InlineData("MatchGSTR2", true, "PKSGSTMatch.log", "001")]
        public void EmailAndMatchStartTheirProgramWithItsArgument(string tag, bool inWorkFolder, string log, string argument)
        {
            string file = Path.Combine(inWorkFolder ? WorkFolder : MainFolder, log);
            // The old log is deleted so that only a log written by the program started here can
            // satisfy the wait.
            File.Delete(file);
            _home.Enter(tag);
            // Polls up to 100 times at 200 ms, about 20 seconds, for the started program to write
            // its log.
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                Thread.Sleep(200);
            // The log is expected to hold the working folder and the argument joined by "|", for
            // example WorkFolder|001 for the match program.
            Assert.Equal(WorkFolder + "|" + argument, File.ReadAllText(file).Trim());
        }
    }
}
