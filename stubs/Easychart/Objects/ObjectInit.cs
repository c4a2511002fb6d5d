// Stands in for Easychart.Finance.Objects.ObjectInit and ObjectCategory, the drawing tools and their groups in the draw-tools menu.
using System;
using System.Collections;

namespace Easychart.Finance.Objects
{
    /// <summary>A drawing tool: the object type, the init method that shapes it, its group and icon key.</summary>
    public class ObjectInit
    {
        public string Name;
        public Type ObjectType;
        public string InitMethod;
        public string Category;
        public string Icon;

        public ObjectInit(string name, Type objectType, string initMethod, string category, string icon)
        {
            Name = name;
            ObjectType = objectType;
            InitMethod = initMethod;
            Category = category;
            Icon = icon;
        }
    }

    public class ObjectCategory
    {
        public string CategoryName;
        /// <summary>The category's ObjectInit tools.</summary>
        public ArrayList ObjectList = new ArrayList();

        public ObjectCategory(string categoryName)
        {
            CategoryName = categoryName;
        }
    }
}
