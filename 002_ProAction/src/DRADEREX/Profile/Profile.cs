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
}
