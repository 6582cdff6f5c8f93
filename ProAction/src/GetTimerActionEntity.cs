/*
 * Holds the timer number of a get-timer action, rejects numbers outside 1 to 32, and renders it as
 * display text or as a serial command. The property setter sets the dirty flag. Constructors and
 * the deserialization constructor clear dirty again after assigning, and GetObjectData clears it
 * after writing the TimerNumber and Comment entries that the deserialization constructor reads
 * back.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Globalization;

namespace ProAction
{
	/// <summary>
	/// This class represents a GetTimer action.
	/// </summary>
	[Serializable()]
	public class GetTimerActionEntity : EntityBase, ISerializable
	{
		#region Declarations
		private int timerNumber;
		#endregion

		#region Constructors
		public GetTimerActionEntity()
		{
			// Default timer 1 is the lowest value the setter accepts.
			TimerNumber = 1;
			dirty = false;
		}

		public GetTimerActionEntity(int timerNumber,
									string comment)
									: base(comment)
		{
			TimerNumber = timerNumber;
			dirty = false;
		}
		#endregion

		#region Serialization/Deserialization

		//Deserialization constructor
		protected GetTimerActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			// A serialized value outside 1 to 32 makes deserialization throw from the setter.
			TimerNumber = (int)info.GetValue("TimerNumber", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));

			dirty = false;
		}

		#endregion

		#region Properties
		[Description("The timer number whose duration to read.")]
		public int TimerNumber
		{
			get{
				return timerNumber;
			}
			set{
			    // Both bounds are inclusive, so 32 is accepted and 0 or 33 throw before the field
			    // changes.
			    if((value < 1) || (value > 32))
				{
					throw new ApplicationException("Invalid Timer Number. Must be 1 - 32");
				}
				timerNumber = value;
				dirty = true;
			}
		}
		#endregion

		#region ISerializable Members

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			info.AddValue("TimerNumber", TimerNumber);
			info.AddValue("Comment", Comment);

			dirty = false;
		}

		#endregion

		#region Helper Methods
		public override string ToString() { 
			return "Get Timer" + ", Timer Number: " + TimerNumber.ToString(CultureInfo.InvariantCulture) +
				   "\r\n     Comment: " + Comment;
		}

		public override string GetSerialCommand()
		{
			// For TimerNumber 7 this gives "GETTIMER,7".
			return "GETTIMER," + TimerNumber.ToString(CultureInfo.InvariantCulture);
		}
		#endregion
		
		public override string Name
		{
			get
			{
				return "Get Timer";
			}
		}


	}
}
