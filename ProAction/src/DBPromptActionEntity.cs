/*
 * Holds the slot, index and field number of a database-prompt action and turns them into display
 * text or a comma-separated serial command. Every property setter sets the shared dirty flag, so
 * each constructor assigns through the properties first and clears dirty as its last step. The
 * deserialization constructor reads the same four names that GetObjectData writes, and
 * GetObjectData also clears dirty once the values are written.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Globalization;

namespace ProAction
{
	/// <summary>
	/// This class represents a DBPrompt action.
	/// </summary>
	[Serializable()]
	public class DBPromptActionEntity  : EntityBase, ISerializable
	{
		#region Declarations
		private int slot;
		private int index;
		private int field;
		#endregion

		#region Constructors

		/// <summary>
		/// The defaults are Slot 0, Index 2 and Field 1; a Field of 1 is inside the 1 to 20 range,
		/// so the setter accepts it without throwing.
		/// </summary>
		public DBPromptActionEntity()
		{
			Slot = 0;
			Index = 2;
			Field = 1;
			// This must come after the property assignments, because each setter has just set
			// dirty to true.
			dirty = false;
		}

		/// <summary>
		/// A field value outside 1 to 20 throws from the Field setter, so construction fails before
		/// dirty is cleared.
		/// </summary>
		public DBPromptActionEntity(int slot, int index, int field, string comment)
			:base(comment)
		{
			Slot = slot;
			Index = index;
			Field = field;
			dirty = false;
		}

		#endregion

		#region Serialization/Deserialization

		//Deserialization constructor
		protected DBPromptActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			// These keys must match the names that GetObjectData adds, or GetValue throws for the
			// missing entry.
			Slot = (int)info.GetValue("Slot", typeof(int));
			Index = (int)info.GetValue("Index", typeof(int));
			Field = (int)info.GetValue("Field", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));

			dirty = false;
		}

		#endregion

		#region Properties
		
		[Description("The slot for the database.")]
		public int Slot
		{
			get{
				return slot;
			}
			set{
				slot = value;
				dirty = true;
			}
		}

		[Description("The database index.")]
		public int Index
		{
			get{
				return index;
			}
			set{
				index = value;
				dirty = true;
			}
		}

		[Description("The database field number. (1 - 20)")]
		public int Field
		{
			get{
				return field;
			}
			set{
				// The check is inclusive at both ends; when it throws, the stored field keeps its
				// previous value and dirty is left unchanged.
				if(value < 1 || value > 20)
				{
					throw new ApplicationException("The Field Number must be 1 - 20.");
				}
				field = value;
				dirty = true;
			}
		}

		#endregion

		#region ISerializable Members

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			info.AddValue("Slot", Slot);
			info.AddValue("Index", Index);
			info.AddValue("Field", Field);
			info.AddValue("Comment", Comment);

			dirty = false;
		}

		#endregion

		#region Helper Methods

		public override string ToString() { 
			return "DB Prompt" + ", Slot: " + Slot.ToString(CultureInfo.InvariantCulture) +
			       ", Index: " + Index.ToString(CultureInfo.InvariantCulture) + ", Field: " + 
				   Field.ToString(CultureInfo.InvariantCulture) + 
				   "\r\n     Comment: " + Comment;
		}

		public override string GetSerialCommand()
		{
			// Only the slot number carries the SLOT prefix; for example, Slot 3, Index 2 and Field
			// 5 produce "DB_PROMPT,SLOT3,2,5".
			return "DB_PROMPT,SLOT" + Slot.ToString(CultureInfo.InvariantCulture) + "," +
				   Index.ToString(CultureInfo.InvariantCulture) +  "," + 
				   Field.ToString(CultureInfo.InvariantCulture); 
		}

		#endregion

		public override string Name
		{
			get
			{
				return "DB Prompt";
			}
		}

	}
}
