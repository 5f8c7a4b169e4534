namespace DigiBook.Entity.DataTrack
{
	/// <summary>
	/// Values follow the record's lifecycle order: tracking, persisted, uploaded.
	/// </summary>
	public enum TrackStatus
	{
		/// <summary>
		/// 还在跟踪中
		/// </summary>
		Tracking,
		/// <summary>
		/// 跟踪记录已持久化到数据库
		/// </summary>
		Tracked,
		/// <summary>
		/// 跟踪记录已上传至服务器
		/// </summary>
		Uploaded,
	}
}
