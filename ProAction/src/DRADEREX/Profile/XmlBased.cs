/*
 * Abstract profile that reads and writes its data as an XmlDocument, either straight from the file
 * at Name or through a shared XmlBuffer. After Buffer is called, reads come from the buffer's
 * document, and Save only flags the buffer for flushing instead of writing the file.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;

namespace DRADEREX.Profile
{
	public abstract class XmlBased : Profile
	{
		internal XmlBuffer				m_buffer;
		private Encoding				m_encoding = Encoding.UTF8;

		protected XmlBased() {}
		protected XmlBased(string fileName) : base(fileName) {}
		protected XmlBased(XmlBased profile) : base(profile) {m_encoding = profile.Encoding;}

		protected XmlDocument GetXmlDocument()
		{
			if(m_buffer != null) return m_buffer.XmlDocument;

			VerifyName();
			// A missing file gives null rather than an error, so callers must handle a null
			// document.
			if(!File.Exists(Name)) return null;

			XmlDocument doc = new XmlDocument();
			doc.Load(Name);
			return doc;
		}
	
		protected void Save(XmlDocument doc)
		{
			// While buffering, doc is not written here; the buffer is only marked as needing a
			// flush.
			if(m_buffer != null)
				m_buffer.m_needsFlushing = true;
			else
				doc.Save(Name);
		}

		public XmlBuffer Buffer(bool lockFile)
		{	
			// Only the first call creates the buffer, so later lockFile arguments have no effect
			// while one exists.
			if(m_buffer == null) 
				m_buffer = new XmlBuffer(this, lockFile);

			return m_buffer;
		}

		public XmlBuffer Buffer()
		{	
			return Buffer(true);
		}

		public bool Buffering
		{	
			get {return m_buffer != null;}
		}

		public Encoding Encoding
		{
			get {return m_encoding;}
			set
			{
				VerifyNotReadOnly();
				//set it only if it doesn't match
				if(m_encoding == value) return;
				//get the event and be sure they don't cancel it
				if(!RaiseChangeEvent(true, ProfileChangeType.Other, null, "Encoding", value)) return;
				m_encoding = value;
				//notify those interested of the new value
				RaiseChangeEvent(false, ProfileChangeType.Other, null, "Encoding", value);
			}
		}
	}
}
