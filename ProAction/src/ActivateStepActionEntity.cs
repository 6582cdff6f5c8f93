/*
 * Describes a step-activation action whose only setting, StepNumber, becomes the serial command
 * "ACTIVATE,<n>". Each constructor assigns through the setters, which raise dirty, and then clears
 * dirty, so a new or freshly loaded object starts unmodified. GetObjectData writes the same keys
 * that the protected constructor reads back.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class ActivateStepActionEntity : EntityBase, ISerializable 
	{
		#region Properties
		private int stepNumber;
		
		/// <summary>
		/// There is no range check, so any int, including zero or a negative number, is accepted
		/// and marked dirty.
		/// </summary>
		[DescriptionAttribute("The step number to activate.")]
		public int StepNumber{  get{  return stepNumber; }  set{ stepNumber = value; dirty = true; }  }
		#endregion
		
		#region Constructors
		public ActivateStepActionEntity():base() 
		{
			StepNumber = 1;

			dirty = false;			
		}
		
		public ActivateStepActionEntity(int stepNumber, string comment):base(comment)
		{
			StepNumber = stepNumber;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected ActivateStepActionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// StepNumber is read before Comment; if either key is missing, GetValue throws and the
			// object is not built.
			StepNumber = (int)info.GetValue("StepNumber", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("StepNumber", StepNumber);
			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "Activate Step, Step Number: " + StepNumber.ToString() + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// Invariant culture keeps locale separators out of the number; StepNumber 12 gives
			// "ACTIVATE,12".
			return "ACTIVATE," + StepNumber.ToString( CultureInfo.InvariantCulture ); 
		}		

		public override string Name
		{
			get { return "Activate Step";	}
		}
		#endregion
		#endregion
	}
}
