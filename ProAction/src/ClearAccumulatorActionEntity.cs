/*
 * Represents a clear-accumulator action: a scale identifier plus a comment. The ISerializable
 * constructor and GetObjectData store it under matching keys, and it is rendered as display text
 * and as a comma-separated serial command. Each constructor assigns through ScaleNumber, which
 * sets dirty, and then resets dirty so a new or deserialized object starts unmodified.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ProAction
{
	[Serializable]
	public class ClearAccumulatorActionEntity : EntityBase, ISerializable
	{	
		private string scaleNumber;

		public ClearAccumulatorActionEntity()
		{
			ScaleNumber = "SCALE1";
			dirty = false;
		}

		public ClearAccumulatorActionEntity(string scaleNumber, string comment)
			:base(comment)
		{
			ScaleNumber = scaleNumber;
			dirty = false;
		}

		protected ClearAccumulatorActionEntity (SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");
			// These keys must match the ones GetObjectData writes, or GetValue fails when reading
			// a stream.
			ScaleNumber = (string)info.GetValue("ScaleNumber", typeof(string));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		[Description("The scale number whose accumulator is to be cleared.")]
		[TypeConverter(typeof(ScaleNumberConverter))]
		public string ScaleNumber
		{
			get {return scaleNumber;} 
			// Any string is stored unchecked, and GetSerialCommand upper-cases it, so "scale1" is
			// sent as CLRACC,SCALE1.
			set 
			{ 
				scaleNumber = value;
				dirty = true;
			}
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			if (info == null)
				throw new System.ArgumentNullException("info");			
			
			info.AddValue("ScaleNumber", ScaleNumber);
			info.AddValue("Comment", Comment);

			// Writing the values out counts as saving them, so the dirty flag is cleared.
			dirty = false;
		}

		public override string ToString()
		{
			return( 
				"Clear Accumulator" + 
				", Scale Number: " + ScaleNumber + 
				"\r\n     Comment: " + Comment
				);
		}
		
		/// <summary>
		/// Gets the serial command to be sent to the PLC.
		/// </summary>
		public override string GetSerialCommand()
		{
			//CLRACC,SCALE1
			return( "CLRACC" + "," + ScaleNumber.ToUpper(CultureInfo.InvariantCulture));
		}
		
		/// <summary>
		/// Gets the name of this object.
		/// </summary>
		public override string Name
		{
			get {return "Clear Accum";}
		}
	}
}
