/*
 * Exercises the main window and its wizards through real WinForms controls, plus the crash-report
 * sender against a local receiver process. ClientFixture prepares one kennel data file in a
 * temporary folder, adjusts the settings and starts the application once for the whole class. Each
 * UI test builds a Main window, finds controls by walking the control tree, raises their handlers
 * and pumps messages with Application.DoEvents before asserting. The static ApplicationController,
 * DataController and DataStore state is shared by every test, so tests cancel whatever wizard they
 * open and tolerate dogs left behind by earlier tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Client;
using DalmeTia.KennelKeeper.DataModel;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// Starts the program's classes once on a data file that has a kennel name, so the main
    /// window opens on the home screen.
    /// </summary>
    public class ClientFixture : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format is 32 hex digits with no hyphens, giving each fixture its own
        /// folder; Dispose deletes it afterwards.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "kk-client-" + Guid.NewGuid().ToString("N"));

        public ClientFixture()
        {
            Directory.CreateDirectory(Folder);
            string dataFile = Path.Combine(Folder, "kennel.kkp");
            // Created as the program creates a data file, with the tables of the templates it loads.
            typeof(ApplicationController).GetField("_trafficAdvisor", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new WizardTrafficAdvisor());
            // The data file lives in the fixture's own empty folder, so the tests start from a new
            // kennel file rather than an existing one.
            ApplicationController.LoadDataFile(dataFile);
            // Every data change goes between BeginNewVersion and CommitCurrentVersion; CreateDog
            // and the to-do test use the same pair.
            DataController.EntityController.BeginNewVersion();
            DataStore.KennelInformation.KennelName.Value = "Test Kennel";
            DataController.EntityController.CommitCurrentVersion();

            // The Settings class is looked up by its full name in the business-logic assembly and
            // changed by reflection, before StartApplication runs.
            Type settingsType = typeof(ApplicationController).Assembly.GetType("DalmeTia.KennelKeeper.BusinessLogic.Properties.Settings");
            object settings = settingsType.GetProperty("Default").GetValue(null, null);
            settingsType.GetProperty("UpgradeRequired").SetValue(settings, false, null);
            settingsType.GetProperty("DefaultDataFile").SetValue(settings, dataFile, null);

            // The License constructor shown always throws InvalidLicenseException, so no licence
            // is ever accepted here.
            ApplicationController.LoadLicense();
            WizardTrafficAdvisor trafficAdvisor = new WizardTrafficAdvisor();
            // This advisor is a new instance, separate from the one put into _trafficAdvisor by
            // reflection above.
            ApplicationController.StartApplication(trafficAdvisor);
        }

        public void Dispose()
        {
            // Only IOException is swallowed, for a folder that cannot be removed; any other
            // exception from Delete still propagates.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The named collection groups these tests with any other class marked "DataStore", so none of
    /// them run side by side on the shared static data.
    /// </summary>
    [Collection("DataStore")]
    public class ClientTests : IClassFixture<ClientFixture>
    {
        private readonly ClientFixture _fixture;

        public ClientTests(ClientFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Walks depth-first, yielding each control before its descendants, so results keep the
        /// order of each Controls collection; the expected task labels below rely on that order.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// DoEvents after Show lets the queued window messages be handled before a test looks at
        /// the controls.
        /// </summary>
        private static Main ShowMain()
        {
            Main main = new Main(new PreviewControl());
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// OnClick is protected, so it is invoked by reflection; this raises the control's Click
        /// handlers without any mouse messages, and DoEvents then handles what they queued.
        /// </summary>
        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// The dog is committed in its own version; any later change to it needs a new Begin/Commit
        /// pair, as the to-do test does.
        /// </summary>
        private static Dog CreateDog(string name)
        {
            DataController.EntityController.BeginNewVersion();
            Dog dog = DataStore.Dogs.CreateEntity();
            dog.RegisteredName.Value = name;
            dog.LastAccessed.Value = DateTime.Now;
            DataController.EntityController.CommitCurrentVersion();
            return dog;
        }

        [Fact]
        public void StartShowsEveryTaskOfTheHomeScreen()
        {
            using (Main main = ShowMain())
            {
                // Each group heading comes before its task links, matching the depth-first order
                // in which All returns the task list's labels.
                string[] expected = {
                    "Dogs", "Add a new dog", "Edit a dog", "Delete a dog",
                    "People", "Add a new person", "Edit a person", "Delete a person",
                    "Website", "Update the website", "Change the website template", "Edit website style/layout", "Configure upload settings",
                    "Pictures", "Add a picture", "Delete a picture",
                    "Kennel", "Edit kennel information",
                    "News", "Add a new news entry", "Edit a news entry", "Delete a news entry",
                    "Dog Categories", "Add a new category", "Edit a category", "Delete a category" };
                TaskListUI taskList = All(main).OfType<TaskListUI>().Single();
                Assert.Equal(expected, All(taskList).OfType<Label>().Select(l => l.Text).ToArray());
                Assert.Single(All(main).OfType<RecentDogsUI>());
                Assert.Single(All(main).OfType<TipsUI>());
                Assert.Single(All(main).OfType<ToDoUI>());
                Assert.Empty(All(main).OfType<WizardUI>());
            }
        }

        [Fact]
        public void AddingADogGoesThroughTheWizardScreenAndBackToRecentDogs()
        {
            using (Main main = ShowMain())
            {
                // Opening the wizard swaps the task list for the wizard outline and UI, and the
                // wizard UI's accept button becomes the form's AcceptButton.
                Click(All(main).OfType<LinkLabel>().Single(l => l.Text == "Add a new dog"));

                AddDogWizard wizard = Assert.IsType<AddDogWizard>(ApplicationController.WizardController.ActiveWizard);
                Assert.Empty(All(main).OfType<TaskListUI>());
                Assert.Single(All(main).OfType<WizardOutline>());
                WizardUI wizardUI = All(main).OfType<WizardUI>().Single();
                Assert.Same(wizardUI.AcceptButton, main.AcceptButton);

                wizard.Dog.RegisteredName.Value = "Rex of the Test Kennel";
                wizard.Dog.Gender.Value = Dog.DogGender.Male;
                // Finish must be enabled once the registered name and gender are set; PerformClick
                // works only on an enabled, visible button.
                Button finish = All(wizardUI).OfType<Button>().Single(b => b.Text == "Finish");
                Assert.True(finish.Enabled);
                finish.PerformClick();
                Application.DoEvents();

                // After finishing, no wizard remains, the old wizard UI is disposed rather than
                // just removed, and the new dog's name shows as a recent-dog link.
                Assert.Equal(0, ApplicationController.WizardController.Wizards.Count);
                Assert.Empty(All(main).OfType<WizardUI>());
                Assert.True(wizardUI.IsDisposed);
                RecentDogsUI recentDogs = All(main).OfType<RecentDogsUI>().Single();
                Assert.Contains(All(recentDogs).OfType<LinkLabel>(), l => l.Text.Contains("Rex of the Test Kennel"));
            }
        }

        [Fact]
        public void MouseClickOnALinkThatOpensAWizardReplacesTheStepSafely()
        {
            using (Main main = ShowMain())
            {
                Click(All(main).OfType<LinkLabel>().Single(l => l.Text == "Add a new dog"));
                AddDogWizard wizard = Assert.IsType<AddDogWizard>(ApplicationController.WizardController.ActiveWizard);
                wizard.Dog.RegisteredName.Value = "Rex";
                wizard.Dog.Gender.Value = Dog.DogGender.Male;
                // Steps are advanced through the controller directly rather than by buttons; the
                // loop depends on an OwnerChildListWizardStep being reachable from the first step.
                while (!(ApplicationController.WizardController.ActiveStep is OwnerChildListWizardStep))
                {
                    ApplicationController.WizardController.NextClicked();
                }
                Application.DoEvents();
                LinkLabel addOwner = All(main).OfType<LinkLabel>().Single(l => l.Name == "AddBindableLinkLabel");

                // The mouse comes up on the link after its click has opened the next wizard.
                MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, addOwner.Width / 2, addOwner.Height / 2, 0);
                // Mouse down, click, mouse up: the click opens SelectOwnerWizard and disposes the
                // link, so OnMouseUp then runs on a disposed control and must not throw.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(addOwner, new object[] { mouse });
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(addOwner, new object[] { mouse });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(addOwner, new object[] { mouse });
                Application.DoEvents();

                Assert.IsType<SelectOwnerWizard>(ApplicationController.WizardController.ActiveWizard);
                Assert.True(addOwner.IsDisposed);
                // Cancelled twice: first the owner wizard, then the add-dog wizard beneath it, so
                // the next test starts with no wizard open.
                ApplicationController.WizardController.CancelClicked(true);
                ApplicationController.WizardController.CancelClicked(true);
                Application.DoEvents();
            }
        }

        [Fact]
        public void UploadSettingsShowEveryFieldInTheMainWindow()
        {
            using (Main main = ShowMain())
            {
                Click(All(main).OfType<LinkLabel>().Single(l => l.Text == "Configure upload settings"));
                // The indexer finds only a direct child with that name and returns null if there
                // is none.
                Control settings = All(main).OfType<UploadSettingsWizardBody>().Single().Controls["SettingsBindableGroupBox"];
                Rectangle shown = settings.RectangleToScreen(settings.ClientRectangle);
                // Exactly six fields have names starting with "Ftp"; each one's screen rectangle
                // must lie fully inside the group box's client area, so none is clipped, and a
                // failure names the field.
                Control[] fields = All(settings).Where(c => c.Name.StartsWith("Ftp")).ToArray();
                Assert.Equal(6, fields.Length);
                Assert.All(fields, field => Assert.True(shown.Contains(field.RectangleToScreen(field.ClientRectangle)), field.Name));
                // Leaves no wizard open for the tests that follow.
                ApplicationController.WizardController.CancelClicked(true);
                Application.DoEvents();
            }
        }

        [Fact]
        public void MainWindowOpenedOnARunningWizardTakesItsButtons()
        {
            // As after StartApplication has opened the data-file or start-up wizard.
            ApplicationController.WizardController.ShowWizard(delegate() { return new EditKennelInformationWizard(); });
            // The wizard was already running before this window existed, so Main must take over
            // its Accept and Cancel buttons when built; cancelling then restores the task list and
            // clears AcceptButton.
            using (Main main = ShowMain())
            {
                WizardUI wizardUI = All(main).OfType<WizardUI>().Single();
                Assert.Same(wizardUI.AcceptButton, main.AcceptButton);
                Assert.Same(wizardUI.CancelButton, main.CancelButton);

                ((Button)main.CancelButton).PerformClick();
                Application.DoEvents();
                Assert.Single(All(main).OfType<TaskListUI>());
                Assert.Null(main.AcceptButton);
            }
        }

        [Fact]
        public void ToDoOfADogShowsInTheToDoPanelAndOpensItsWizard()
        {
            // The to-do fields are set in a second version, after the dog has been created and
            // committed.
            Dog dog = CreateDog("Bella");
            DataController.EntityController.BeginNewVersion();
            dog.ToDoTimeStamp.Value = DateTime.Now;
            dog.ToDoNote.Value = "Add the breeder";
            DataController.EntityController.CommitCurrentVersion();

            using (Main main = ShowMain())
            {
                ToDoUI toDoUI = All(main).OfType<ToDoUI>().Single();
                // Other to-do items may exist from earlier tests, so the item is picked by a
                // descendant whose text is this dog's display name.
                ToDoItem item = All(toDoUI).OfType<ToDoItem>().Single(i => All(i).Any(c => c.Text == dog.GetDisplayName()));
                Assert.Contains(All(item), c => c.Text == "Add the breeder");

                Click(All(item).OfType<LinkLabel>().Single());
                Assert.IsType<ToDoWizard>(ApplicationController.WizardController.ActiveWizard);
                Assert.Single(All(main).OfType<WizardUI>());

                // Finds the single button captioned "Cancel" anywhere in the window, which is the
                // wizard's button.
                All(main).OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
                Application.DoEvents();
                Assert.Equal(0, ApplicationController.WizardController.Wizards.Count);
                Assert.Single(All(main).OfType<TaskListUI>());
            }
        }

        [Fact]
        public void RecentDogsDisposesEveryOldLinkWhenRebuilt()
        {
            Dog first = CreateDog("Alpha");
            CreateDog("Beta");
            // The panel is built on its own, outside a Main window; earlier tests may have added
            // dogs, so only a lower bound of two links is checked.
            using (RecentDogsUI recentDogs = new RecentDogsUI())
            {
                List<Control> oldLinks = All(recentDogs).OfType<LinkLabel>().Cast<Control>().ToList();
                Assert.True(oldLinks.Count >= 2);

                // Committing a rename makes the panel rebuild, and each link it had before must be
                // disposed, not merely removed.
                DataController.EntityController.BeginNewVersion();
                first.RegisteredName.Value = "Alpha II";
                DataController.EntityController.CommitCurrentVersion();

                Assert.All(oldLinks, l => Assert.True(l.IsDisposed));
            }
        }

        /// <summary>
        /// Climbs from the test binary folder until a parent holds "stubs"; if none does,
        /// GetDirectoryName finally returns null and Path.Combine throws. Port 0 lets the OS choose
        /// a free port, and the third space-separated word of the receiver's first output line is
        /// used as that port.
        /// </summary>
        private static Process StartReceiver(string reportFile, out string url)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "stubs")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            }
            ProcessStartInfo startInfo = new ProcessStartInfo("python3", "\"" + Path.Combine(folder, "stubs/CrashReportReceiver/crash_report_receiver.py") + "\" --port 0 --file \"" + reportFile + "\"");
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            Process receiver = Process.Start(startInfo);
            url = "http://127.0.0.1:" + receiver.StandardOutput.ReadLine().Split(' ')[2] + "/scoutSubmit.asp";
            return receiver;
        }

        /// <summary>
        /// The private static URL field is pointed at the receiver before the private submit method
        /// is invoked by reflection.
        /// </summary>
        private static string Submit(string url, string description, string extra, string email)
        {
            Type handler = typeof(UnhandledExceptionHandler);
            handler.GetField("FogBugzUrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, url);
            try
            {
                return (string)handler.GetMethod("SubmitExceptionReportToFogBugz", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { description, extra, email, "default message" });
            }
            catch (TargetInvocationException e)
            {
                // Unwrapping TargetInvocationException lets callers and Assert.Throws see the
                // method's own exception type.
                throw e.InnerException;
            }
        }

        [Fact]
        public void CrashReportDetailsListAFractionalPropertyValueOfTheException()
        {
            try
            {
                // ArgumentOutOfRangeException keeps 2.5 as its ActualValue property, which the
                // details text must list.
                throw new ArgumentOutOfRangeException("weight", 2.5, "Too light");
            }
            catch (ArgumentOutOfRangeException e)
            {
                string details = (string)typeof(UnhandledExceptionHandler).GetMethod("GetExceptionDetails", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { e });
                // Concatenation formats 2.5 with the current culture, giving "2,5" where the
                // decimal separator is a comma, so the check follows whatever culture the details
                // use.
                Assert.Contains("ActualValue=" + 2.5 + Environment.NewLine, details);
            }
        }

        [Fact]
        public void CrashReportReachesTheReceiverAndItsErrorAnswerFails()
        {
            // The report file sits in the fixture folder and is removed with it in Dispose.
            string reportFile = Path.Combine(_fixture.Folder, "reports.txt");
            string url;
            Process receiver = StartReceiver(reportFile, out url);
            try
            {
                // The extra text holds newlines, "&" and "%", and the assertions below check that
                // they reach the report unchanged.
                string answer = Submit(url, "NullReferenceException (Main.Run) V1.0.0.0", "Stacktrace:\nat Main.Run()\n& 100% sure", "user@example.org");

                Assert.Equal("Thank you. Your error report was received.", answer);
                string report = File.ReadAllText(reportFile);
                Assert.Contains("Description: NullReferenceException (Main.Run) V1.0.0.0", report);
                Assert.Contains("Extra: Stacktrace:\nat Main.Run()\n& 100% sure", report);
                Assert.Contains("Email: user@example.org", report);
            }
            finally
            {
                // Killed in finally so the receiver process never outlives the test, even when an
                // assertion fails.
                receiver.Kill();
            }

            // A folder where the report file should be: the receiver answers <Error>.
            receiver = StartReceiver(_fixture.Folder, out url);
            try
            {
                // The submit call must turn the receiver's error answer into an
                // InvalidOperationException whose message starts as checked.
                InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => Submit(url, "Crash", "", ""));
                Assert.StartsWith("The report could not be stored", e.Message);
            }
            finally
            {
                receiver.Kill();
            }
        }
    }
}
