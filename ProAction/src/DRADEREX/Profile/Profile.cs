using System;

namespace DRADEREX.Profile {
	/// <summary>
	/// Indicates the type of change being made to a <see cref="Profile"/> instance.
	/// </summary>
	public enum ProfileChangeType {
		/// <summary>
		/// The Name value is being changed.
		/// </summary>
		Name,
		/// <summary>
		/// The ReadOnly value is being changed.
		/// </summary>
		ReadOnly,
		/// <summary>
		/// A Section/Entry's value is being changed.
		/// </summary>
		SetValue,
		/// <summary>
		/// An Entry is being removed from a section.
		/// </summary>
		RemoveEntry,
		/// <summary>
		/// A section is being removed from the Profile.
		/// </summary>
		RemoveSection,
		/// <summary>
		/// A miscellaneous change type is being made.
		/// </summary>
		Other
	}

	/// <summary>
	/// Represents the method that will handle the <see cref="Profile.Changed"/> event.
	/// </summary>
	public delegate void ProfileChangedHandler(object sender, ProfileChangedArgs e);
						   
	/// <summary>
	/// Represents the method that will handle the <see cref="Profile.Changing"/> event.
	/// </summary>
	public delegate void ProfileChangingHandler(object sender, ProfileChangingArgs e);

	/// <summary>
	/// Base class of a profile: a named store of settings that raises events before and after
	/// each change.
	/// </summary>
	public abstract class Profile
	{
		private string m_name;
		private bool m_readOnly;

		/// <summary>
		/// Occurs before a change is made; a handler may cancel it.
		/// </summary>
		public event ProfileChangingHandler Changing;

		/// <summary>
		/// Occurs after a change has been made.
		/// </summary>
		public event ProfileChangedHandler Changed;

		protected Profile() {}

		protected Profile(string name)
		{
			m_name = name;
		}

		protected Profile(Profile profile)
		{
			m_name = profile.m_name;
			m_readOnly = profile.m_readOnly;
		}

		/// <summary>
		/// The name of the profile; for a file-based profile, the path of its file.
		/// </summary>
		public string Name
		{
			get {return m_name;}
			set
			{
				VerifyNotReadOnly();
				if(m_name == value) return;
				if(!RaiseChangeEvent(true, ProfileChangeType.Name, null, null, value)) return;
				m_name = value;
				RaiseChangeEvent(false, ProfileChangeType.Name, null, null, value);
			}
		}

		/// <summary>
		/// While true, every change throws InvalidOperationException.
		/// </summary>
		public bool ReadOnly
		{
			get {return m_readOnly;}
			set
			{
				if(m_readOnly == value) return;
				if(!RaiseChangeEvent(true, ProfileChangeType.ReadOnly, null, null, value)) return;
				m_readOnly = value;
				RaiseChangeEvent(false, ProfileChangeType.ReadOnly, null, null, value);
			}
		}

		protected void VerifyName()
		{
			if(m_name == null || m_name.Length == 0)
				throw new InvalidOperationException("Operation not allowed because Name property is null or empty.");
		}

		protected void VerifyNotReadOnly()
		{
			if(m_readOnly)
				throw new InvalidOperationException("Operation not allowed because ReadOnly property is true.");
		}

		/// <summary>
		/// Raises Changing when changing is true, and returns false if a handler cancelled the
		/// change; otherwise raises Changed and returns true.
		/// </summary>
		protected bool RaiseChangeEvent(bool changing, ProfileChangeType changeType, string section, string entry, object value)
		{
			if(changing)
			{
				if(Changing == null) return true;
				ProfileChangingArgs e = new ProfileChangingArgs(changeType, section, entry, value);
				Changing(this, e);
				return !e.Cancel;
			}

			if(Changed != null)
				Changed(this, new ProfileChangedArgs(changeType, section, entry, value));
			return true;
		}
	}
}
