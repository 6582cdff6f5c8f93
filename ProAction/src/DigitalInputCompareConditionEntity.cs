/*
 * Describes a condition that holds when a digital input, addressed by slot (0–14) and position
 * (1–24), matches a target state, rendered as "DIGIN,SLOT<s>,BIT<n>,<STATE>". TargetState is
 * chosen through RelayStateConverter and stored as given. The Slot and RelayNumber setters throw
 * ApplicationException on out-of-range values, which also applies during deserialization. Each
 * constructor clears dirty after assigning.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class DigitalInputCompareConditionEntity:EntityBase, ISerializable 
	{
		#region Properties
		private int slot;
		private int relayNumber;
		private string targetState;

		[DescriptionAttribute("The slot number that contains the relay. 0 - 14.")]
		public int Slot{  get{  return slot; }  set{  if(value < 0 || value > 14) throw new ApplicationException("Invalid Slot Number. Must be 0 - 14.");  slot = value; dirty = true; }  }
		
		/// <summary>
		/// The range check precedes the assignment, so a rejected number leaves the old value and
		/// dirty as they were.
		/// </summary>
		[DescriptionAttribute("The relay position within the slot. 1 - 24.")]
		public int RelayNumber{  get{  return relayNumber; }  set{  if(value < 1 || value >24) throw new ApplicationException("Invalid Input Number. Must be 1 - 24.");  relayNumber = value;  dirty = true; }  }
		
		[DescriptionAttribute("The compared input state.")]
		[TypeConverter(typeof(RelayStateConverter))]
		public string TargetState{  get{  return targetState;  }  set{  targetState = value;  dirty = true; }  }
		#endregion
		
		#region Constructors
		public DigitalInputCompareConditionEntity():base() 
		{
			// This writes relayNumber directly and leaves slot at the int default of 0; both
			// values are inside their ranges.
			relayNumber = 1;
			TargetState = "ON";
			dirty = false;			
		}
		
		public DigitalInputCompareConditionEntity(int slot, int relayNumber, string targetState, string comment):base(comment)
		{
			Slot = slot;
			RelayNumber = relayNumber;
			TargetState = targetState;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected DigitalInputCompareConditionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			Slot = (int)info.GetValue("Slot", typeof(int));
			RelayNumber = (int)info.GetValue("RelayNumber", typeof(int));
			// TargetState is restored without any check, so whatever string was stored is
			// accepted.
			TargetState = (string)info.GetValue("TargetState", typeof(string));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("Slot", Slot);
			info.AddValue("RelayNumber", RelayNumber);
			info.AddValue("TargetState", TargetState);
			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "Digital Input Compare, Slot: " + Slot.ToString( CultureInfo.InvariantCulture ) + ", Relay Number: " + RelayNumber.ToString( CultureInfo.InvariantCulture ) + ", Target State: " +TargetState + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// TargetState is upper-cased here, so "on" still sends ON; slot 2, input 5 gives
			// "DIGIN,SLOT2,BIT5,ON". A null TargetState throws at this point.
			return "DIGIN,SLOT" + Slot.ToString( CultureInfo.InvariantCulture ) + ",BIT" + RelayNumber.ToString( CultureInfo.InvariantCulture ) + "," + TargetState.ToUpper(); 
		}		

		public override string Name
		{
			get { return "Digital Input Compare";	}
		}
		#endregion
		#endregion
	}
}
