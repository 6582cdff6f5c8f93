using System;
using System.IO;
using System.Xml;

namespace DRADEREX.Profile
{
	/// <summary>
	/// Holds an XmlBased profile's document in memory while the profile is buffering, so that
	/// reads and saves go to this document instead of the file.
	/// </summary>
	public class XmlBuffer
	{
		private XmlBased m_profile;
		private XmlDocument m_doc;
		internal bool m_needsFlushing;

		/// <summary>
		/// Reads the profile's file, if there is one; with lockFile the file is read with no
		/// sharing, so that no other writer can change it during the read.
		/// </summary>
		internal XmlBuffer(XmlBased profile, bool lockFile)
		{
			m_profile = profile;
			m_doc = new XmlDocument();
			if(!File.Exists(profile.Name)) return;

			using(FileStream file = new FileStream(profile.Name, FileMode.Open, FileAccess.Read,
				lockFile ? FileShare.None : FileShare.ReadWrite))
			{
				if(file.Length > 0)
					m_doc.Load(file);
			}
		}

		/// <summary>
		/// The buffered document; empty when the profile's file did not exist.
		/// </summary>
		public XmlDocument XmlDocument
		{
			get {return m_doc;}
		}

		/// <summary>
		/// Writes the buffered document to the profile's file if a save was made while buffering.
		/// </summary>
		public void Flush()
		{
			if(!m_needsFlushing) return;
			m_doc.Save(m_profile.Name);
			m_needsFlushing = false;
		}

		/// <summary>
		/// Flushes the buffer and ends the profile's buffering.
		/// </summary>
		public void Close()
		{
			Flush();
			m_profile.m_buffer = null;
		}
	}
}
