using System;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Trading settings of the TeltaDex and Demo flavours, written to data\teltaDexSettings.alvero.
    /// Setting a value also copies it to perFixAppSettings.
    /// </summary>
    [Serializable]
    public static class teltaDexAppSettings
    {
        // Remember to also edit teltaDexAppSettingsWrapper when adding new settings.
        static bool orderConfirmation = true;
        public static bool OrderConfirmation
        {
            get { return teltaDexAppSettings.orderConfirmation; }
            set
            {
                perFixAppSettings.OrderConfirmation = value;
                teltaDexAppSettings.orderConfirmation = value;
            }
        }
        static int defaultOrderQuantity = 100;
        public static int DefaultOrderQuantity
        {
            get { return teltaDexAppSettings.defaultOrderQuantity; }
            set
            {
                perFixAppSettings.DefaultOrderQuantity = value;
                teltaDexAppSettings.defaultOrderQuantity = value;
            }
        }

        public static void Write(SerializationWriter sw)
        {
            sw.Write(orderConfirmation);
            sw.WriteOptimized(defaultOrderQuantity);
        }
    }
}
