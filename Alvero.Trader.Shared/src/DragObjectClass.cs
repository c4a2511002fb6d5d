/*
 * Carries the data for one drag-and-drop operation. It records what kind of thing is being
 * dragged, the control type it stands for and the payload object handed to the drop target. It can
 * also hold optional category and control names with image index strings for display. It has no
 * logic of its own; each of the three constructors fills a different subset and leaves the rest
 * null or at the enum's zero value.
 */
namespace Alvero.Trader.Shared
{
    /// <summary>
    /// The debugger steps over these accessors and constructors instead of stopping inside them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public class DragObjectClass
    {
        // Drag this control type to some where. 
        // This could be a Tab page or a ControlHost...
        private DragObjectTypes dragObjectType;
        public DragObjectTypes DragObjectType
        {
            get
            {
                return dragObjectType;
            }
            set
            {
                dragObjectType = value;
            }
        }
        // If this gets dropped within a grid. This will have 
        // the control to add to the container.(ControlHost)
        private object dragObject;
        public object DragObject
        {
            get
            {
                return dragObject;
            }
            set
            {
                dragObject = value;
            }
        }
        // This could be of Text, document, Price...
        private ControlTypes controlType;
        public ControlTypes ControlType
        {
            get
            {
                return controlType;
            }

            set
            {
                controlType = value;
            }
        }
        // This is a Tag we pass with the object...
        private object checkState;
        /// <summary>
        /// Free-form tag carried alongside the payload; nothing in this class reads it.
        /// </summary>
        public object CheckState
        {
            get
            {
                return checkState;
            }
            set
            {
                checkState = value;
            }
        }
        /// <summary>
        /// The image indexes are kept as strings, so callers must parse them wherever an image list
        /// needs an int.
        /// </summary>
        private string category, categoryImageIndex, categorySelectedImageIndex, 
            controlName, controlImageIndex, controlSelectedImageIndex;
        public string Category
        {
            get { return category; }
            set { category = value; }
        }
        public string CategoryImageIndex
        {
            get { return categoryImageIndex; }
            set { categoryImageIndex = value; }
        }
        public string CategorySelectedImageIndex
        {
            get { return categorySelectedImageIndex; }
            set { categorySelectedImageIndex = value; }
        }
        public string ControlName
        {
            get { return controlName; }
            set { controlName = value; }
        }
        public string ControlImageIndex
        {
            get { return controlImageIndex; }
            set { controlImageIndex = value; }
        }
        public string ControlSelectedImageIndex
        {
            get { return controlSelectedImageIndex; }
            set { controlSelectedImageIndex = value; }
        }

        /// <summary>
        /// Leaves every field unset; callers assign the properties afterwards.
        /// </summary>
        public DragObjectClass()
        {
        }

        /// <summary>
        /// Used when the payload is an existing object; the category, name and image fields stay
        /// null.
        /// </summary>
        public DragObjectClass(DragObjectTypes dragObjType, ControlTypes controlType, object dragObj)
        {
            this.dragObjectType = dragObjType;
            this.controlType = controlType;
            this.dragObject = dragObj;
        }

        public DragObjectClass(string category, string categoryImageIndex, string categorySelectedImageIndex,
            string controlName, string controlImageIndex, string controlSelectedImageIndex, 
            DragObjectTypes dragObjType, ControlTypes controlType)
        {
            this.category = category;
            this.categoryImageIndex = categoryImageIndex;
            this.categorySelectedImageIndex = categorySelectedImageIndex;
            this.controlName = controlName;
            this.controlImageIndex = controlImageIndex;
            this.controlSelectedImageIndex = controlSelectedImageIndex;
            this.dragObjectType = dragObjType;
            this.controlType = controlType;
            // In this form the payload is the control name string itself, so a drop target reading
            // DragObject receives text rather than a control instance.
            this.dragObject = controlName;
        }
    }
}
