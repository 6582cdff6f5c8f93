/*
 * Describes a condition on whether a user key, numbered 1–32, is pressed, rendered as
 * "USERKEY,<n>". The KeyNumber setter throws ApplicationException outside that range, so
 * construction and deserialization reject bad numbers too. Each constructor clears dirty
 * afterwards.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class UserKeyCompareConditionEntity:EntityBase, ISerializable 
	{
		#region Properties
		private int keyNumber;
		
		/// <summary>
		/// The range is checked before assignment, so a rejected value leaves keyNumber and dirty
		/// unchanged.
		/// </summary>
		[DescriptionAttribute("The key number to check to see if it's pressed.")]
		public int KeyNumber{  get{  return keyNumber; }  set{  if(value < 1 || value > 32) throw new ApplicationException("Invalid User Key. Must be 1 - 32.");  keyNumber = value; dirty = true; }  }
		#endregion
		
		#region Constructors
		public UserKeyCompareConditionEntity():base() 
		{
			KeyNumber = 1;
			
			dirty = false;			
		}
		
		public UserKeyCompareConditionEntity(int keyNumber, string comment):base(comment)
		{
			KeyNumber = keyNumber;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected UserKeyCompareConditionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// A stored key outside 1–32 makes deserialization fail with the setter's
			// ApplicationException.
			KeyNumber = (int)info.GetValue("KeyNumber", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("KeyNumber", KeyNumber);
			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "User Key Compare, Key Number: " + KeyNumber.ToString( CultureInfo.InvariantCulture ) + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// Key 32 gives "USERKEY,32"; invariant culture keeps the digits plain.
			return "USERKEY," + KeyNumber.ToString( CultureInfo.InvariantCulture ); 
		}		

		public override string Name
		{
			get { return "User Key Compare";	}
		}
		#endregion
		#endregion
	}
}
