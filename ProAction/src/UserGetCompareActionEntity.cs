/*
 * Represents a macro step that fetches a compare value for a numbered condition and emits
 * "USER_GETCMP,<condition>,<type>", with the compare type offered through DBCompareTypeConverter.
 * The condition, type and comment round-trip through ISerializable. The condition is stored under
 * the key "Condition", not under the property name. The constructors reset the dirty flag after
 * their setters run.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// Summary description for
	/// USER_GETCMP
	/// </summary>
	[Serializable()]
	public class UserGetCompareActionEntity : ProAction.EntityBase, ISerializable
	{
		#region Constructors
		public UserGetCompareActionEntity() : base() 
		{ 
			this.ConditionNumber = 1;
			// Sets the field directly, so this default never goes through the setter.
			this.compareType = "WEIGHT";

			this.dirty = false;
		}

		public UserGetCompareActionEntity(int condition, String compareType, String comment)  :base(comment)
		{
			this.ConditionNumber = condition;
			this.CompareType = compareType;

			this.dirty = false;
		}

		protected UserGetCompareActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// The key is "Condition", matching GetObjectData; renaming either side alone breaks
			// loading of saved macros.
			this.ConditionNumber = (int)info.GetValue("Condition", typeof(int));
			this.CompareType = (String)info.GetValue("CompareType", typeof(String));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			this.dirty = false;
		}	
		#endregion

		#region Properties
		[Description("The condition number.")]
		public int ConditionNumber
		{
			get { return this.conditionNumber; }
			set 
			{ 
				this.conditionNumber = value;
				this.dirty = true;
			}
		}

		[Description("The type of value to get."), TypeConverter(typeof(DBCompareTypeConverter))]
		public String CompareType
		{
			get { return this.compareType; }
			set 
			{ 
				this.compareType = value;
				this.dirty = true;
			}
		}

		public override String Name
		{
			get { return "User Get Compare"; }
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

			info.AddValue("Condition", this.ConditionNumber);
			info.AddValue("CompareType", this.CompareType);
			info.AddValue("Comment", this.Comment);

			this.dirty = false;
		}

		public override string ToString()
		{
			string strReturn = "User Get Compare" + ", Condition: " + this.ConditionNumber.ToString(CultureInfo.InvariantCulture) +
				", Compare Type: " + this.CompareType +
				"\r\n" + "     Comment: " + this.Comment;

			return strReturn;
		}

		public override String GetSerialCommand()
		{
			// Condition 2 with type "WEIGHT" yields "USER_GETCMP,2,WEIGHT"; the type is sent
			// exactly as stored, with no case change and no check.
			return "USER_GETCMP," + 
				this.ConditionNumber.ToString(CultureInfo.InvariantCulture) +
				"," + this.CompareType;
		}
		#endregion

		#region Data Members
		private int conditionNumber;
		private string compareType;
		#endregion
	}
}
