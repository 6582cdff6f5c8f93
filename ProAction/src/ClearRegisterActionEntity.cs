/*
 * Represents a clear-register action: a register number plus a comment. It is serialized through
 * the ISerializable constructor and GetObjectData, and rendered as display text and a REG_CLR
 * serial command. Constructors assign through RegisterNumber, so the 1–256 check always runs, and
 * then reset dirty so the object starts unmodified.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ProAction
{
	[Serializable]
	public class ClearRegisterActionEntity : EntityBase, ISerializable
	{	
		private int registerNumber;

		public ClearRegisterActionEntity()
		{
			RegisterNumber = 1;
			dirty = false;
		}

		public ClearRegisterActionEntity(int registerNumber, string comment)
			:base(comment)
		{
			RegisterNumber = registerNumber;
			dirty = false;
		}

		protected ClearRegisterActionEntity (SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");
			// Deserialization goes through the property, so a stored number outside 1–256 makes
			// this constructor throw ApplicationException.
			RegisterNumber = (int)info.GetValue("RegisterNumber", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		[Description("The register number to clear (reset to a value of 0).")]
		public int RegisterNumber
		{
			get {return registerNumber;} 
			set 
			{ 
				// The range is inclusive: 1 and 256 pass, while 0 or 257 throw before the field or
				// the dirty flag changes.
				if(value < 1 || value > 256) 
					throw new System.ApplicationException("Invalid Register Number. Must be 1 - 256");
				registerNumber = value;
				dirty = true;
			}
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			if (info == null)
				throw new System.ArgumentNullException("info");
			
			info.AddValue("RegisterNumber", RegisterNumber);
			info.AddValue("Comment", Comment);

			// Clearing dirty after writing marks the current values as saved.
			dirty = false;
		}		

		public override string ToString()
		{
			return( 
				"Clear Register" + 
				", Register Number: " + RegisterNumber.ToString() + 
				"\r\n     Comment: " + Comment
				);
		}
		
		/// <summary>
		/// Gets the serial command to be sent to the PLC.
		/// </summary>
		public override string GetSerialCommand()
		{
			//REG_CLR,3
			return( "REG_CLR" +  "," + RegisterNumber.ToString(CultureInfo.InvariantCulture));
		}
		
		/// <summary>
		/// Gets the name of this object.
		/// </summary>
		public override string Name
		{
			get {return "Clear Register";}
		}		
	}
}
