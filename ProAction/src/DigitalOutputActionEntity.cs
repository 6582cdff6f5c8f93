/*
 * Represents a macro step that sets one relay, addressed by slot and relay position, to a state
 * such as "ON", rendered as a command like "DIGOUT,SLOT0,BIT1,ON". The Slot and RelayNumber
 * setters reject out-of-range values with ApplicationException, so constructors and
 * deserialization fail on bad input instead of storing it. State is free text offered through
 * RelayStateConverter and is upper-cased only when the command is built. All four values
 * round-trip through ISerializable, and the constructors reset the dirty flag their setters raise.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// Summary description for DigitalOutputActionEntity.
	/// </summary>
	[Serializable]
	public class DigitalOutputActionEntity : ProAction.EntityBase, ISerializable
	{
		#region Constructors
		public DigitalOutputActionEntity() : base() 
		{ 
			this.Slot = 0;
			this.RelayNumber = 1;
			this.State = "ON";

			this.dirty = false;
		}	

		public DigitalOutputActionEntity(int slot, int relayNumber, String state, String comment) :  base(comment)
		{ 
			this.Slot = slot;
			this.RelayNumber = relayNumber;
			this.State =  state;

			this.dirty = false;
		}	

		protected DigitalOutputActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// These reads go through the validating setters, so stored data with a slot outside 0
			// - 14 or a relay outside 1 - 24 aborts deserialization with ApplicationException.
			this.Slot = (int)info.GetValue("Slot", typeof(int));
			this.RelayNumber = (int)info.GetValue("RelayNumber", typeof(int));
			this.State = (String)info.GetValue("State", typeof(string));
			this.Comment = (String)info.GetValue("Comment", typeof(string));

			this.dirty = false;
		}	
		#endregion

		#region Properties
		[Description("The slot number that contains the relay. 0 - 14.")]
		public int Slot
		{
			get { return this.slot; }
			set 
			{ 
				// Accepts 0 through 14 inclusive; for example, 15 throws and leaves the previous
				// slot and the dirty flag unchanged.
				if (value < 0 || value > 14)
				{
					throw new System.ApplicationException("Invalid Slot Number. Must be 0 - 14.");
				}
				else
				{
					this.slot = value; 
					this.dirty = true;
				}
			}
		}

		[Description("The relay position within the slot. 1 - 24.")]
		public int RelayNumber
		{
			get { return this.relayNumber; }
			set 
			{ 
				// Valid positions are 1 through 24; 0 or 25 throws without changing the stored
				// relay.
				if (value >= 1 && value <= 24)
				{
					this.relayNumber = value;
					this.dirty = true;
				}
				else
				{
					throw new System.ApplicationException("Invalid Input Number. Must be 1 - 24.");
				}

			}
		}

		[Description("The state to set the digital output to."), TypeConverter(typeof(RelayStateConverter))]
		public String State
		{
			get { return this.state; }
			set 
			{ 
				this.state = value;
				this.dirty = true;
			}
		}

		public override String Name
		{
			get { return "Digital Output"; }
		}

		#endregion

		#region Methods
		/// <summary>
		/// This is used during serialization to capture the object data.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new System.ArgumentNullException("info");

			info.AddValue("Slot", this.Slot);
			info.AddValue("RelayNumber", this.RelayNumber);
			info.AddValue("State", this.State);
			info.AddValue("Comment", this.Comment);

			this.dirty = false;
		}
		


		public override string ToString()
		{
			string strReturn = "Digital Output, Slot: " + this.Slot.ToString(CultureInfo.InvariantCulture) +
												", Relay Number: " + this.RelayNumber.ToString(CultureInfo.InvariantCulture) +
												", State: " + this.State +
												"\r\n     Comment: " + this.Comment;

			return strReturn;
		}

		public override String GetSerialCommand()
		{
			// With slot 3, relay 12 and state "on" this yields "DIGOUT,SLOT3,BIT12,ON"; a null
			// State throws here.
			return "DIGOUT,SLOT" + this.Slot.ToString(CultureInfo.InvariantCulture) + ",BIT" +
				this.RelayNumber.ToString(CultureInfo.InvariantCulture) +
				"," + this.State.ToUpper(CultureInfo.InvariantCulture);
		}
		#endregion

		#region Data Members
		private int slot;
		private int relayNumber;
		private string state;
		#endregion
	}
}
