using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Upload;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Generates the website and uploads it on a background thread, reporting each stage through
	/// the bound progress task list.
	/// </summary>
	public class UpdateWebsiteProgressWizardStep : WizardStep
	{
		/// <summary>
		/// The Kennel Keeper public FTP server.
		/// The FTP settings are not constants, because they may be overridden in the FTP Settings dialog.
		/// However, the site builder FTP settings actually are constants.
		/// </summary>
		private const string _dalmeTiaFtpServer = "ftp.upload-host.example";
		private const string _dalmeTiaFtpRootDirectory = "/public_html/";
		private const bool _dalmeTiaFtpUsePassive = false;
		private const bool _dalmeTiaFtpEnableSsl = false;

		private BindableProgressTaskListSettings _taskListSettings;
		private BindableField<bool> _isValid;

		private System.Threading.Thread _updateThread;
		private bool _cancelled;
		private System.Threading.AutoResetEvent _resumeEvent;

		private UpdateWebsiteProgressWizardBody _wizardBody;

		/// <summary>
		/// Values are indexes into the task list and must stay in the same order as the tasks added
		/// in the constructor.
		/// </summary>
		private enum Task
		{
			GenerateWebPages = 0,
			GetListOfFilesCurrentlyOnWebServer = 1,
			CleanUpPreviouslyInterruptedUpdate = 2,
			DetermineWhichFilesNeedToBeUpdated = 3,
			UploadFiles = 4,
			CommitChanges = 5
		}

		public UpdateWebsiteProgressWizardStep()
		{
			#region Create list of tasks

			List<BindableProgressTaskSettings> taskList = new List<BindableProgressTaskSettings>();

			taskList.Add(new BindableProgressTaskSettings(
				new BindableField<string>("Generate web pages"),
				new BindableField<ProgressTaskState>(ProgressTaskState.NotStarted),
				new BindableField<double>(0.0)));

			taskList.Add(new BindableProgressTaskSettings(
				new BindableField<string>("Get list of files currently on web server"),
				new BindableField<ProgressTaskState>(ProgressTaskState.NotStarted),
				new BindableField<double>(0.0)));

			taskList.Add(new BindableProgressTaskSettings(
				new BindableField<string>("Clean up previously interrupted update (if necessary)"),
				new BindableField<ProgressTaskState>(ProgressTaskState.NotStarted),
				new BindableField<double>(0.0)));

			taskList.Add(new BindableProgressTaskSettings(
				new BindableField<string>("Determine which files need to be updated"),
				new BindableField<ProgressTaskState>(ProgressTaskState.NotStarted),
				new BindableField<double>(0.0)));

			taskList.Add(new BindableProgressTaskSettings(
				new BindableField<string>("Upload files"),
				new BindableField<ProgressTaskState>(ProgressTaskState.NotStarted),
				new BindableField<double>(0.0)));

			taskList.Add(new BindableProgressTaskSettings(
				new BindableField<string>("Commit changes"),
				new BindableField<ProgressTaskState>(ProgressTaskState.NotStarted),
				new BindableField<double>(0.0)));

			_taskListSettings = new BindableProgressTaskListSettings(taskList);

			#endregion

			// This stays false until the commit completes, which keeps the wizard from moving on.
			_isValid = new BindableField<bool>(false);

			_resumeEvent = new System.Threading.AutoResetEvent(false);

			// The update starts as soon as the step is constructed, not when its body is shown.
			_updateThread = new System.Threading.Thread(PerformUpdate);
			_updateThread.IsBackground = true;
			_updateThread.Start();
		}

		/// <summary>
		/// Gets the title for this wizard step.
		/// </summary>
		public override string Title
		{
			get { return "Update website"; }
		}

		public override WizardBody GetWizardBody()
		{
			_wizardBody = new UpdateWebsiteProgressWizardBody();
			_wizardBody.BindableProgressTaskList.Bind(_taskListSettings);
			return _wizardBody;
		}

		public override BindableField<bool> IsValid
		{
			get { return _isValid; }
		}

		/// <summary>
		/// Called when the cancel button is pressed, to show the pause screen.
		/// </summary>
		public void CancelInitiated()
		{
			_taskListSettings.Paused.Value = true;
		}

		/// <summary>
		/// Called when the cancel screen is replaced with the progress screen due to hitting OK, to unpause the upload.
		/// </summary>
		public void CancelRejected()
		{
			_taskListSettings.Paused.Value = false;

			// Paused is cleared before the event is set, so the released thread does not wait
			// again on its next progress report.
			_resumeEvent.Set();
		}

		/// <summary>
		/// Called when the update is cancelled, to cancel the update.
		/// </summary>
		public void Cancelled()
		{
			// If the main thread was paused, unpause it so that it can bail.
			_cancelled = true;
			// The cancel flag is set before the waiting thread is woken, so it sees the
			// cancellation as soon as it resumes.
			if (_taskListSettings.Paused.Value)
			{
				_taskListSettings.Paused.Value = false;
				_resumeEvent.Set();
			}
			if (_updateThread.IsAlive)
			{
				// This gives the update thread a short chance to finish, so the cancelling screen
				// appears only when it is still busy.
				System.Threading.Thread.Sleep(300);
			}
			// If the main thread is still running, show the cancelling screen while it is still bailing.
			if (_updateThread.IsAlive)
			{
				CancellingScreen.ShowDialog(_updateThread);
			}
		}

		public ProgressTaskState CommitProgressTaskState
		{
			// Callers can check this to tell whether the commit finished, for example after a
			// cancellation.
			get { return _taskListSettings.TaskSettings[(int)Task.CommitChanges].State.Value; }
		}

		#region Perform Update

		private void PerformUpdate()
		{
			Uploader uploader = new Uploader();

			_taskListSettings.TaskSettings[(int)Task.GenerateWebPages].State.Value = ProgressTaskState.InProgress;

			ITemplate template = ApplicationController.GetTemplateForTemplateData(DataStore.WebSiteSettings.SelectedTemplate.Child);

			// Generate the site HTML content
			List<UploadFileInfo> filesToUpload = null;
			System.Threading.Thread generateWebsiteThread = new System.Threading.Thread
			   (delegate()
			   {
					filesToUpload = template.GenerateWebsiteForUpload(
						delegate(double progress)
						{
							// While paused, generation blocks here until CancelRejected or
							// Cancelled sets the resume event. A false return after cancellation
							// stops generation.
							if (_taskListSettings.Paused.Value)
							{
								_resumeEvent.WaitOne();
							}
							if (_cancelled)
							{
								return false;
							}
							_taskListSettings.TaskSettings[(int)Task.GenerateWebPages].Progress.Value = progress;
							return true;
						});
			   });
			generateWebsiteThread.IsBackground = true;
			// Generation runs on its own single-threaded apartment thread. Join blocks the update
			// thread, so upload never starts before generation ends.
			generateWebsiteThread.SetApartmentState(System.Threading.ApartmentState.STA);
			generateWebsiteThread.Start();
			generateWebsiteThread.Join();

			if (_cancelled)
			{
				// The list is null when generation stopped before returning. Streams that were
				// already opened are still closed.
				if (filesToUpload != null)
				{
					foreach (UploadFileInfo uploadFileInfo in filesToUpload)
					{
						uploadFileInfo.fileStream.Close();
					}
				}
				return;
			}

			UploadSettings uploadSettings = DataStore.UploadSettings;

			// Create a list of FileInfo wrappers.
			List<DalmeTia.KennelKeeper.Upload.FileInfo> files =
				filesToUpload.ConvertAll<DalmeTia.KennelKeeper.Upload.FileInfo>(
					delegate(UploadFileInfo uploadFileInfo)
					{ return new DalmeTia.KennelKeeper.Upload.FileInfo(uploadFileInfo.fileName, uploadFileInfo.fileStream); });

			// Generating the web pages is complete.
			_taskListSettings.TaskSettings[(int)Task.GenerateWebPages].State.Value = ProgressTaskState.Complete;

			// Upload the web pages
			try
			{
				// Use the FTP server controlled by DalmeTia, if that's what the user selected.
				if (DataStore.UploadSettings.HostType.Value == UploadSettings.UploadHostType.DalmeTiaFtpServer)
				{
					uploader.Upload(files,
						_dalmeTiaFtpServer,
						ApplicationController.License.FtpUserName,
						ApplicationController.License.FtpPassword,
						_dalmeTiaFtpRootDirectory,
						_dalmeTiaFtpUsePassive, _dalmeTiaFtpEnableSsl, UploadProgress);
				}
				else
				{
					// User-entered root directories are normalised, e.g. "public_html" becomes
					// "/public_html/". A null value throws here.
					uploader.Upload(files,
						uploadSettings.FtpServer.Value,
						uploadSettings.FtpUserName.Value,
						uploadSettings.FtpPassword.Value,
						FixRootDirectory(uploadSettings.FtpRootDirectory.Value),
						uploadSettings.FtpUsePassive.Value, uploadSettings.FtpEnableSsl.Value, UploadProgress);
				}

				// If the user cancelled, bail without going to the next wizard step.
				if (!_cancelled)
				{
					// Commit is done
					_taskListSettings.TaskSettings[(int)Task.CommitChanges].State.Value = ProgressTaskState.Complete;

					// If the commit was successful, set this wizard step to valid.
					_isValid.Value = true;

					// Call the following on the UI thread (since we're in a background thread).
					_wizardBody.Invoke(new MethodInvoker(OnGoToReplacementWizard));
				}
			}
			catch (FtpException e)
			{
				// If the user cancelled, don't show any error.
				if (!_cancelled)
				{
					// If the FTP thread encountered an exception, get the current running upload task and
					// update it so that it says that it's in error.
					bool commitInProgress = false;
					// UploadProgress keeps one task InProgress at a time, so the first one found
					// is the step that failed.
					for (int i = 0; i < _taskListSettings.TaskSettings.Count; ++i)
					{
						BindableProgressTaskSettings settings = _taskListSettings.TaskSettings[i];

						if (settings.State.Value == ProgressTaskState.InProgress)
						{
							settings.State.Value = ProgressTaskState.Error;
							// Only a failure during commit can leave the server partly changed;
							// earlier failures leave it as it was.
							if (i == (int)Task.CommitChanges)
							{
								commitInProgress = true;
							}
							break;
						}
					}

					// Show the error to the user.  Indicate what consequences it has (if it occurred during the commit phase,
					// the updated might be partially complete, so it needs redone.  If it occurred before that, then the extra files on the
					// server don't do any harm).
					string message = "The website update failed. The following error was encountered." + Environment.NewLine +
									Environment.NewLine + e.Message + Environment.NewLine + Environment.NewLine;
					if (commitInProgress)
					{
						message += "The error occurred while committing the changes. As a result, the website may be in an inconsistent state. It is recommended that you re-attempt the update.";
					}
					else
					{
						message += "Your website remains in its original state. No changes were applied.";
					}
					OnShowMessage(new ShowMessageEventArgs("Update failed", message, MessageBoxButtons.OK, MessageBoxIcon.Error));
				}
			}

			// Reached after success or an FtpException. Any other exception skips this, and the
			// streams stay open.
			foreach (UploadFileInfo uploadFileInfo in filesToUpload)
			{
				uploadFileInfo.fileStream.Close();
			}
		}

		private bool UploadProgress(UploadTask uploadTask, double progress)
		{
			// Same pause and cancel handling as the generation callback, applied to each upload
			// progress report.
			if (_taskListSettings.Paused.Value)
			{
				_resumeEvent.WaitOne();
			}
			if (_cancelled)
			{
				return false;
			}

			Task task;
			switch (uploadTask)
			{
				case UploadTask.GetListOfFilesCurrentlyOnWebServer:
					task = Task.GetListOfFilesCurrentlyOnWebServer;
					break;
				case UploadTask.CleanUpPreviouslyInterruptedUpdate:
					task = Task.CleanUpPreviouslyInterruptedUpdate;
					break;
				case UploadTask.DetermineWhichFilesNeedToBeUpdated:
					task = Task.DetermineWhichFilesNeedToBeUpdated;
					break;
				case UploadTask.UploadFiles:
					task = Task.UploadFiles;
					break;
				case UploadTask.CommitChanges:
					task = Task.CommitChanges;
					break;
				default:
					task = Task.CommitChanges;
					break;
			}

			// The task enum doubles as the index into the task list, so "task - 1" is the step
			// before the one being reported, which is marked Complete as the next one starts.
			// GenerateWebPages is never mapped here, so the index is at least 0. Any unknown
			// upload task is treated as the commit step.
			_taskListSettings.TaskSettings[(int)task - 1].State.Value = ProgressTaskState.Complete;
			_taskListSettings.TaskSettings[(int)task].State.Value = ProgressTaskState.InProgress;
			_taskListSettings.TaskSettings[(int)task].Progress.Value = progress;
			return true;
		}

		/// <summary>
		/// Ensures that the given site path has a slash at each end.
		/// </summary>
		private string FixRootDirectory(string rootDirectory)
		{
			string examinedRootDirectory = rootDirectory;
			if (!examinedRootDirectory.StartsWith("/"))
			{
				examinedRootDirectory = "/" + examinedRootDirectory;
			}
			if (!examinedRootDirectory.EndsWith("/"))
			{
				examinedRootDirectory = examinedRootDirectory + "/";
			}
			return examinedRootDirectory;
		}
		#endregion
	}
}
