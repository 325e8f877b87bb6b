using System;
using System.IO;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Base of every page handler: the page reaches the preview through updateWeb, and for upload
	/// the page shown between InitializeUpload and FinalizeUpload is written out.
	/// </summary>
	public abstract class DefaultPageHandler : IPageHandler
	{
		protected TemplateDataChanged updateWeb;

		protected DefaultPageHandler()
		{
			updateWeb = TemplateDataChanged.getInstance();
		}

		protected DefaultPageHandler(IWizard wizard)
			: this()
		{
		}

		public abstract DisplayWebPageResult DisplayWebPage();
		public abstract void UnRegisterEvents();
		public abstract void Update();
		public abstract void SetEntity(IEntity entity);
		public abstract IEntity GetEntity();
		public abstract string UploadFileName { get; }
		public abstract bool Equals(IPageHandler iPageHandler);
		public abstract bool ForceUpdate();

		public virtual void QueryInfo(QueryInfoData queryInfo)
		{
		}

		public void InitializeUpload()
		{
			updateWeb.FileGenerationStart();
		}

		/// <summary>
		/// Writes the generated page to stream and returns the name it is uploaded under.
		/// </summary>
		public string FinalizeUpload(FileStreamType streamType, Stream stream)
		{
			updateWeb.FileGenerationEnd(streamType, stream);
			return UploadFileName;
		}
	}
}
