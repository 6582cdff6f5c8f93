/*
 * Represents a deactivate-step action: a step number plus a comment. It is persisted through the
 * ISerializable constructor and GetObjectData, and rendered as display text and a DEACTIVATE
 * serial command. Constructors and deserialization assign through StepNumber, which sets dirty,
 * and then clear dirty so the object starts unmodified.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ProAction
{
	[Serializable]
	public class DeactivateStepActionEntity : EntityBase, ISerializable
	{	
		private int stepNumber;

		public DeactivateStepActionEntity()
		{
			StepNumber = 1;
			dirty = false;
		}

		public DeactivateStepActionEntity(int stepNumber, string comment)
			:base(comment)
		{
			StepNumber = stepNumber;
			dirty = false;
		}

		protected DeactivateStepActionEntity (SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");
			// These keys must match the ones GetObjectData writes, or reading the stream fails.
			StepNumber = (int)info.GetValue("StepNumber", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		[Description("The step number to deactivate.")]
		public int StepNumber
		{
			get {return stepNumber;} 
			set 
			{ 
				// Any int, including zero or negative values, is accepted and goes straight into
				// the serial command; for example, 5 gives DEACTIVATE,5.
				stepNumber = value;
				dirty = true;
			}
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			info.AddValue("StepNumber", StepNumber);
			info.AddValue("Comment", Comment);

			// Clearing dirty after writing marks the current values as saved.
			dirty = false;
		}

		public override string ToString()
		{
			return( 
				"Deactivate Step" + 
				", Step Number: " + StepNumber.ToString(CultureInfo.InvariantCulture) + 
				"\r\n     Comment: " + Comment
			);
		}
		
		/// <summary>
		/// Gets the serial command to be sent to the PLC.
		/// </summary>
		public override string GetSerialCommand()
		{
			//DEACTIVATE,5
			return( "DEACTIVATE" +  "," + StepNumber.ToString(CultureInfo.InvariantCulture));
		}
		
		/// <summary>
		/// Gets the name of this object.
		/// </summary>
		public override string Name
		{
			get {return "Deactivate Step";}
		}
	}
}
