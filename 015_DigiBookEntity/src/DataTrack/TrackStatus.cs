namespace DigiBook.Entity.DataTrack
{
	/// <summary>
	/// Values follow the record's lifecycle order: tracking, persisted, uploaded. The member names are
	/// stored as text in data_track.track_status.
	/// </summary>
	public enum TrackStatus
	{
		/// <summary>
		/// 还在跟踪中
		/// </summary>
		INIT,
		/// <summary>
		/// 跟踪记录已持久化到数据库
		/// </summary>
		WORKING,
		/// <summary>
		/// 跟踪记录已上传至服务器
		/// </summary>
		UPLOADED,
	}
}
