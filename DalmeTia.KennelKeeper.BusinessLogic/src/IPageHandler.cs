using System;
using System.IO;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// One page of the website, as the preview shows it and as it is generated for upload.
	/// </summary>
	public interface IPageHandler
	{
		DisplayWebPageResult DisplayWebPage();
		void UnRegisterEvents();
		void Update();
		void SetEntity(IEntity entity);
		IEntity GetEntity();
		void QueryInfo(QueryInfoData queryInfo);
		string UploadFileName { get; }
		bool Equals(IPageHandler iPageHandler);
		bool ForceUpdate();
		void InitializeUpload();
		string FinalizeUpload(FileStreamType streamType, Stream stream);
	}
}
