namespace DRADEREX.Profile
{
	#region Events

	/// <summary>
	/// The event argument passed during ProfileChanging events.
	/// </summary>
	public class ProfileChangingArgs : ProfileChangedArgs
	{
		#region Private Data

		/// <summary>
		/// Defaults to false, so the change goes ahead unless a handler sets it.
		/// </summary>
		private bool m_cancel;

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Constructor for the change event arguments.
		/// </summary>
		/// <param name="changeType">The type of change.</param>
		/// <param name="section">The section being changed.</param>
		/// <param name="entry">The entry in the section being changed.</param>
		/// <param name="value">The changed value.</param>
		public ProfileChangingArgs(ProfileChangeType changeType, string section, string entry, object value) :
			base(changeType, section, entry, value)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Set true to cancel the event.
		/// </summary>
		public bool Cancel
		{
			get { return m_cancel; }
			set { m_cancel = value; }
		}

		#endregion
	}

	#endregion
}
