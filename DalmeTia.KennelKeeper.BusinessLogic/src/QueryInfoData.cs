using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// This class is used to wrap query information (type and data).
	/// Fields can only be set via the constructor, to avoid query thrashing.
	/// </summary>
	public class QueryInfoData
	{
		/// <summary>Constructor</summary>
		public QueryInfoData(QueryType qt, string qd, Boolean upload) { _queryType = qt; _queryData = qd; _isUploadMode = upload; }
		/// <summary>Type accessor</summary>
		public QueryType Type { get { return _queryType; } }
		/// <summary>Data accessor</summary>
		public string Query { get { return _queryData; } }
		/// <summary>Uploading (true) or querying (false) accessor</summary>
		public Boolean UploadMode { get { return _isUploadMode; } set { _isUploadMode = value; } }

		/// <summary>Query type</summary>
		private QueryType _queryType;
		/// <summary>Query Representation (ex: "_url")</summary>
		private string _queryData;
		/// <summary>true if uploading, false if querying</summary>
		private Boolean _isUploadMode;
	}
}
