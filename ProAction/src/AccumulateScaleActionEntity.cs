using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ProAction
{
	[Serializable]
	public class AccumulateScaleActionEntity : EntityBase, ISerializable
	{	
		/// <summary>
		/// Holds a scale name such as "SCALE1", not a numeric index.
		/// </summary>
		private string scaleNumber;

		public AccumulateScaleActionEntity()
		{
			ScaleNumber = "SCALE1";
			dirty = false;
		}

		public AccumulateScaleActionEntity(string scaleNumber, string comment)
			:base(comment)
		{
			ScaleNumber = scaleNumber;
			dirty = false;
		}

		protected AccumulateScaleActionEntity (SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");
			// Keys must match GetObjectData; renaming either breaks loading stored entities.
			ScaleNumber = (string)info.GetValue("ScaleNumber", typeof(string));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		[Description("The scale number whose weight is to be added to its accumulator.")]
		[TypeConverter(typeof(ScaleNumberConverter))]
		public string ScaleNumber
		{
			get {return scaleNumber;} 
			set 
			{ 
				// Not validated. Null makes GetSerialCommand throw on ToUpper, and an empty value
				// sends "ACCUM,".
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

			dirty = false;
		}

		/// <summary>
		/// Keeps the stored case and only the serial command uppercases, so "scale2" is shown as
		/// typed but sent as "ACCUM,SCALE2".
		/// </summary>
		public override string ToString()
		{
			return( 
				"Accumulate Scale" + 
				", Scale Number: " + ScaleNumber + 
				"\r\n     Comment: " + Comment
				);
		}
		
		/// <summary>
		/// Gets the serial command to be sent to the PLC.
		/// </summary>
		public override string GetSerialCommand()
		{
			//ACCUM,SCALE1
			return( "ACCUM" + "," + ScaleNumber.ToUpper(CultureInfo.InvariantCulture));
		}
		
		/// <summary>
		/// Gets the name of this object.
		/// </summary>
		public override string Name
		{
			get {return "Accumulate Scale";}
		}
	}
}
