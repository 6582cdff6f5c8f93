/*
 * Describes a condition on scale motion: Source picks the scale and Trip picks the state that
 * makes the condition true. Each is chosen through its own converter and stored as a plain string
 * without checks. GetSerialCommand upper-cases both with invariant culture to build
 * "MOTION,<source>,<trip>". The constructors assign through the setters and then clear dirty, and
 * GetObjectData writes the keys that the protected constructor reads.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class MotionCompareConditionEntity:EntityBase, ISerializable 
	{
		#region Properties
		private string source;
		private string trip;

		[DescriptionAttribute("The source scale to use for determining motion.")]
		[TypeConverter(typeof(ScaleNumberConverter))]
		public string Source{  get{  return source; }  set{  source = value; dirty = true; }  }
		
		[DescriptionAttribute("The state for which this condition becomes true.")]
		[TypeConverter(typeof(MotionTripConverter))]
		public string Trip{  get{  return trip;  }  set{  trip = value;  dirty = true; }  }
		#endregion
		
		#region Constructors
		public MotionCompareConditionEntity():base() 
		{
			// The defaults SCALE1 and MOTION are already upper case, so the serial text matches
			// them exactly.
			Source = "SCALE1";
			Trip = "MOTION";
			dirty = false;			
		}
		
		public MotionCompareConditionEntity(string source, string trip, string comment):base(comment)
		{
			Source = source;
			Trip = trip;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected MotionCompareConditionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			Source = (string)info.GetValue("Source", typeof(string));
			Trip = (string)info.GetValue("Trip", typeof(string));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("Source", Source);
			info.AddValue("Trip", Trip);
			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "Motion Compare, Source: " + Source + ", Trip: " + Trip + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// Invariant culture keeps the casing independent of locale; "scale1" and "motion" give
			// "MOTION,SCALE1,MOTION". A null Source or Trip throws here, while ToString would
			// print it as empty.
			return "MOTION," + Source.ToUpper(CultureInfo.InvariantCulture) + "," + Trip.ToUpper(CultureInfo.InvariantCulture); 
		}		

		public override string Name
		{
			get { return "Motion Compare";	}
		}
		#endregion
		#endregion
	}
}
