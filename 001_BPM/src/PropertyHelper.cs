/*
 * Builds two fixed property lists once and caches them in static fields shared by every caller.
 * UserProperties is filled with named, typed entries, each carrying a level number.
 * MemberProperties is derived from it by prefixing every user entry with "m_" and appending three
 * address and time entries, so its first read also builds UserProperties if that has not happened
 * yet. Once built, each property hands back the same collection instance on every later call, so
 * any change a caller makes to it is seen by all other callers.
 */
using System.Web.SessionState;
using BPM;
using BPM.Resources;

namespace BPM
{
    public class PropertyHelper
    {
        /// <summary>
        /// Cached result of MemberProperties; it stays null until the first read.
        /// </summary>
        protected static BPMPropertyCollection _memberProperties;
        protected static BPMPropertyCollection _userProperties;
        public static BPMPropertyCollection MemberProperties
        {
            get
            {
                // The null check has no lock, so two threads on first access can each build a
                // separate collection; the field is set only once its collection is full.
                if (_memberProperties == null)
                {
                    UIStrings uiTxt = new UIStrings();

                    BPMPropertyCollection properties = new BPMPropertyCollection();
                    // Copies each name with an "m_" prefix and keeps its type and level, so
                    // "userID" of type string at level 1 becomes "m_userID", string, level 1.
                    foreach (PropertyItem p in UserProperties)
                    {
                        properties.Add(new PropertyItem("m_" + p.PropertyName, p.PropertyType, p.Level));
                    }
                    properties.Add(new PropertyItem("addInIP", typeof(string), 1));
                    properties.Add(new PropertyItem("addInLocalTime", typeof(string), 1));
                    properties.Add(new PropertyItem("addInGreenwich", typeof(string), 1));
                    _memberProperties = properties;
                }
                return _memberProperties;
            }
        }

        public static BPMPropertyCollection UserProperties
        {
            get
            {
                // Uses the same unlocked lazy build as MemberProperties: the list is built once,
                // then reused.
                if (_userProperties == null)
                {
                    UIStrings uiTxt = new UIStrings();
                    BPMPropertyCollection properties = new BPMPropertyCollection();
                    
                    properties.Add(new PropertyItem("userID", typeof(string), 1));
                    properties.Add(new PropertyItem("activeState", typeof(int), 3));
                    properties.Add(new PropertyItem("executionID", typeof(string), 1));
                    properties.Add(new PropertyItem("executionStakeholderID", typeof(int), 3));
                    properties.Add(new PropertyItem("objectID", typeof(string), 3));
                    properties.Add(new PropertyItem("executionStakeholderName", typeof(string), 1));

                    properties.Add(new PropertyItem("modelExecutionStakeholderID", typeof(string), 1));
                    properties.Add(new PropertyItem("modelObjectID", typeof(string), 2));
                    properties.Add(new PropertyItem("modelExecutionStakeholderName", typeof(string), 1));
                    properties.Add(new PropertyItem("modelDimensionID", typeof(string), 2));

                    properties.Add(new PropertyItem("currentDimensionID", typeof(string), 3));
                    properties.Add(new PropertyItem("currentDimensionName", typeof(string), 1));

                    properties.Add(new PropertyItem("currentObjectTypeID", typeof(string), 1));
                    properties.Add(new PropertyItem("currentObjectID", typeof(string), 2));
                    // This entry's name embeds a UI resource string that is looked up only when
                    // the list is first built and is not recomputed afterwards.
                    properties.Add(new PropertyItem("_" + uiTxt["Property_ExecutionStakeholder"] + "(BPM_ExecutionStakeholder)", typeof(string), 1));
                    _userProperties = properties;
                }

                return _userProperties;
            }
        }
    }
}
