using System;

namespace DRADEREX.Profile
{
	/// <summary>
	/// The event argument passed during ProfileChanged events.
	/// </summary>
	public class ProfileChangedArgs : EventArgs
	{
		#region Private Data

		private readonly ProfileChangeType m_changeType;
		private readonly string m_section;
		private readonly string m_entry;
		private readonly object m_value;

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Constructor for the change event arguments.
		/// </summary>
		/// <param name="changeType">The type of change.</param>
		/// <param name="section">The section being changed.</param>
		/// <param name="entry">The entry in the section being changed.</param>
		/// <param name="value">The changed value.</param>
		public ProfileChangedArgs(ProfileChangeType changeType, string section, string entry, object value)
		{
			// Values are stored as given, with no null checks; Section, Entry and Value may be
			// null.
			m_changeType = changeType;
			m_section = section;
			m_entry = entry;
			m_value = value;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The type of change indicated by these event arguments.
		/// </summary>
		public ProfileChangeType ChangeType
		{
			get { return m_changeType; }
		}

		/// <summary>
		/// The section being changed.
		/// </summary>
		public string Section
		{
			get { return m_section; }
		}

		/// <summary>
		/// The entry in the section being changed.
		/// </summary>
		public string Entry
		{
			get { return m_entry; }
		}

		/// <summary>
		/// The changed value.
		/// </summary>
		public object Value
		{
			get { return m_value; }
		}

		#endregion
	}
}
