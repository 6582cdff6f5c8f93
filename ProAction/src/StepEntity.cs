/*
 * Models one step of the sequential process. A step has a name and enabled and pausable flags, and
 * holds four lists of entities: its conditions, plus the actions taken when they are true, when
 * they are false, and when the step pauses. The step's name is kept in the inherited Comment, so
 * it shares the 70-character limit. Serialization stores the name under the key Name together with
 * the flags and the four lists, and PCEEFile saves and loads whole lists of steps this way.
 * GetSerialCommand turns a step into SP. setting lines that list numbered slots for its entities.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace ProAction
{
    /// <summary>
    /// Defines a step in the sequential process.
    /// Serializable and Provides a serialization constructor. Augments the Dirty flag in the base class.
    /// </summary>
    [Serializable]
    public class StepEntity : EntityBase, ISerializable
    {
        private bool enabled;
        private bool pausable;

        /// <summary>
        /// Lists start empty, so a new step can be printed or sent straight away.
        /// </summary>
        private List<EntityBase> conditionsList = new List<EntityBase>();
        private List<EntityBase> trueActionsList = new List<EntityBase>();
        private List<EntityBase> falseActionsList = new List<EntityBase>();
        private List<EntityBase> pauseActionsList = new List<EntityBase>();


        public StepEntity()
        {
            // Each setter marks the step dirty, so dirty is cleared after the assignments.
            Enabled = Pausable = false;
            dirty = false;
        }

        /// <summary>
        /// The name is passed to the base Comment, so a name over 70 characters throws
        /// ApplicationException.
        /// </summary>
        public StepEntity(string name, bool enabled, bool pausable) : base(name)
        {
            Enabled = enabled;
            Pausable = pausable;
            dirty = false;
        }

        // This constructor is needed because this class
        // implements ISerializable. ISerializable lets the
        // object control its own serialization and deserialization.
        protected StepEntity(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // Restore the object state with the data from the serialization stream.
            // always remember to serialize and de-serialize comment
            Comment = (string)info.GetValue("Name", typeof(string));
            // The name above is read from the key Name, not Comment, matching what GetObjectData
            // writes.
            Enabled = (bool)info.GetValue("Enabled", typeof(bool));
            Pausable = (bool)info.GetValue("Pausable", typeof(bool));
            // Each list is replaced wholesale by the deserialized one. The file binder limits its
            // elements to this assembly's entity types.
            ConditionList = (List<EntityBase>)info.GetValue("ConditionList", typeof(List<EntityBase>));
            TrueActionList = (List<EntityBase>)info.GetValue("TrueActionList", typeof(List<EntityBase>));
            FalseActionList = (List<EntityBase>)info.GetValue("FalseActionList", typeof(List<EntityBase>));
            PauseActionList = (List<EntityBase>)info.GetValue("PauseActionList", typeof(List<EntityBase>));

            // Cleared last because each restoring setter above sets dirty to true.
            dirty = false;
        }


        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
                dirty = true;
            }
        }

        public bool Pausable
        {
            get
            {
                return pausable;
            }
            set
            {
                pausable = value;
                dirty = true;
            }
        }

        /// <summary>
        /// Only assigning a new list marks the step dirty. Adding to or removing from the returned
        /// list leaves the flag unchanged.
        /// </summary>
        public List<EntityBase> ConditionList
        {
            get
            {
                return conditionsList;
            }
            set
            {
                conditionsList = value;
                dirty = true;
            }
        }

        public List<EntityBase> TrueActionList
        {
            get
            {
                return trueActionsList;
            }
            set
            {
                trueActionsList = value;
                dirty = true;
            }
        }

        public List<EntityBase> FalseActionList
        {
            get
            {
                return falseActionsList;
            }
            set
            {
                falseActionsList = value;
                dirty = true;
            }
        }

        public List<EntityBase> PauseActionList
        {
            get
            {
                return pauseActionsList;
            }
            set
            {
                pauseActionsList = value;
                dirty = true;
            }
        }

        // Need to specifically ask for data. These values are not automatically
        // persisted to the stream.
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Make sure to serialize every value used in the deserialization constructor
			info.AddValue("Name",Comment);
            // These keys must pair with the deserialization constructor. The lists are written as
            // List of EntityBase, so each element's type must itself be serializable.
            info.AddValue("Enabled", Enabled);
            info.AddValue("Pausable", Pausable);
			info.AddValue("ConditionList", ConditionList);
			info.AddValue("TrueActionList", TrueActionList);
			info.AddValue("FalseActionList", FalseActionList);
            info.AddValue("PauseActionList", PauseActionList);
            // Writing the step out counts as saving it, so the flag is cleared.
            dirty = false;

        }

        public override string ToString()
        {
			// Builds a readable listing: a header with the name and both flags, then four titled
			// sections. Each entity's own ToString goes on its own line, and a blank line follows
			// each section.
			StringBuilder info = new StringBuilder();

            info.Append("STEP: " + Comment + " ");
            if(enabled)
            {
                info.Append("(Enabled, ");
            }
            else
            {
                info.Append("(Not Enabled, ");
            }
            if(pausable)
            {
                info.Append("Pausable)");
            }
            else
            {
                info.Append("Not Pausable)");
            }

            info.Append("\r\n\r\n");
            info.Append("CONDITIONS:");
			info.Append("\r\n");
            // An empty list still prints its title followed by a blank line.
            foreach(EntityBase entity in ConditionList)
            {
				info.Append(entity.ToString());
				info.Append("\r\n");
            }
			info.Append("\r\n");


			info.Append("TRUE ACTIONS:");
			info.Append("\r\n");
            foreach(EntityBase entity in TrueActionList)
            {
				info.Append(entity.ToString());
				info.Append("\r\n");
            }
			info.Append("\r\n");


			info.Append("FALSE ACTIONS:");
			info.Append("\r\n");
            foreach(EntityBase entity in FalseActionList)
            {
                info.Append(entity.ToString());
                info.Append("\r\n");
            }
			info.Append("\r\n");

            info.Append("PAUSE ACTIONS:");
            info.Append("\r\n");
            foreach (EntityBase entity in PauseActionList)
            {
                info.Append(entity.ToString());
                info.Append("\r\n");
            }
            info.Append("\r\n");

            return info.ToString();
        }

        /// <summary>
        /// startIndex is passed by ref and rises by one per entity, through the conditions, true,
        /// false and pause actions in that order. Passing the same variable for each step in turn
        /// therefore gives consecutive, non-overlapping numbers. For an enabled, non-pausable step
        /// 2 with startIndex 5, two conditions and one true action, the lines are
        /// SP.ENABLED#2=TRUE, SP.PAUSABLE#2=FALSE, SP.CONDLIST#2=5,6 and SP.TRUELIST#2=7, and
        /// startIndex leaves as 8. This is an overload, not an override, so the inherited
        /// parameterless GetSerialCommand still returns an empty string for a step.
        /// </summary>
        public string GetSerialCommand(int stepNumber, ref int startIndex)
        {
            string conditionsCmd = "SP.CONDLIST#" + stepNumber.ToString();
            string trueListCmd = "SP.TRUELIST#" + stepNumber.ToString();
            string falseListCmd = "SP.FALSELIST#" + stepNumber.ToString();
            string pauseListCmd = "SP.PAUSELIST#" + stepNumber.ToString();

            StringBuilder info = new StringBuilder();

            // Preface with Enabled/Pausable Commands
            info.Append("SP.ENABLED#" + stepNumber.ToString() + "=" + enabled.ToString().ToUpper(CultureInfo.InvariantCulture) + "\r\n");
            // bool.ToString gives True or False, which is upper-cased here to TRUE or FALSE.
            info.Append("SP.PAUSABLE#" + stepNumber.ToString() + "=" + pausable.ToString().ToUpper(CultureInfo.InvariantCulture) + "\r\n"); 

            // Conditions
            for(int i = 0; i<ConditionList.Count; i++)
            {
                // An = in the command means an index is already present, so later indices are
                // joined with commas.
                if(conditionsCmd.Contains("="))
                {
                    conditionsCmd = conditionsCmd + "," + startIndex.ToString();
                }
                else
                {
                    conditionsCmd = conditionsCmd + "=" + startIndex.ToString();
                }

                startIndex++;
            }

            // True Actions
            for(int i = 0; i<TrueActionList.Count; i++)
            {
                if(trueListCmd.Contains("="))
                {
                    trueListCmd = trueListCmd + "," + startIndex.ToString();
                }
                else
                {
                    trueListCmd = trueListCmd + "=" + startIndex.ToString();
                }

                startIndex++;
            }
            

            // False Actions
            for(int i = 0; i<FalseActionList.Count; i++)
            {
                if(falseListCmd.Contains("="))
                {
                    falseListCmd = falseListCmd + "," + startIndex.ToString();
                }
                else
                {
                    falseListCmd = falseListCmd + "=" + startIndex.ToString();
                }

                startIndex++;
            }

            // Pause Actions
            for (int i = 0; i < PauseActionList.Count; i++)
            {
                if (pauseListCmd.Contains("="))
                {
                    pauseListCmd = pauseListCmd + "," + startIndex.ToString();
                }
                else
                {
                    pauseListCmd = pauseListCmd + "=" + startIndex.ToString();
                }

                startIndex++;
            }

            // A list with no entities never gains an =, so its line is left out entirely.
            if(conditionsCmd.Contains("="))
            {
                info.Append(conditionsCmd + "\r\n");
            }
            if(trueListCmd.Contains("="))
            {
                info.Append(trueListCmd + "\r\n");
            }
            if(falseListCmd.Contains("="))
            {
                info.Append(falseListCmd + "\r\n");
            }
            if (pauseListCmd.Contains("="))
            {
                info.Append(pauseListCmd + "\r\n");
            }

            return info.ToString();
        }

        public override string Name
        {
            get
            {
                return "Step Entity";
            }
        }
    }
}
