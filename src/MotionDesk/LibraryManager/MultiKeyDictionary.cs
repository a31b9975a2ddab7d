/*
 * Holds an attribute set together with a flag marking it updated.
 */
using torneTec.AttributeManagement;

namespace torneTec.MotionDesk.LibraryManager
{
    public class MultiKeyDictionary
    {
        public IAttributeSet AttributeSet { get; set; }

        public bool UpdateFlag { get; set; }
    }


}
