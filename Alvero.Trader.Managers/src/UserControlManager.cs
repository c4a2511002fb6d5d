/*
 * Relays a request to create a control: AddControl raises the static CreateNewControl event with a
 * null sender, and does nothing when no handler is attached.
 */
using System;
using Alvero.Trader.Shared;

namespace Alvero.Trader.Managers
{
    public class UserControlManager
    {
        public static event EventHandler<DragObjectClass> CreateNewControl;

        static UserControlManager()
        {
            
        }

        public static void AddControl(DragObjectClass doc)
        {
            if (CreateNewControl != null)
                CreateNewControl(null, doc);
        }
    }
}
