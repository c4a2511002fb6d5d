using System;
using System.Collections.Generic;
using System.Linq;
using Alvero.Trader.Shared;
using Alvero.Trader.Managers;

namespace Alvero.Trader.Framework.Forms
{
    /// <summary>
    /// Represents the method that will handle double click events sent from  
    /// a WatchlistWindow or from a ChartProfileWindow  
    /// </summary>
    /// <param name="sender">Object from which event emanates</param>
    public delegate void FormDoubleClickEventDelegate(DragObjectClass sender);

    /// <summary>
    /// Represents the method that will handle all events from SettingsForm 
    /// </summary>
    public delegate void SettingsFormEventDelegate(object sender);

    /// <summary>
    /// Represents the method that will handle all events from InputForm 
    /// </summary>
    public delegate void InputFormEventDelegate(object sender);

    /// <summary>
    /// Represents the method that will handle SingleConnectSetupDone 
    /// </summary>
    public delegate void SingleConnectSetupDone();

    /// <summary>
    /// Represents the method that will handle SingleConnectAllProviders 
    /// </summary>
    public delegate void SingleConnectAllProviders(List<SingleLoginTelnedor> slList);

    /// <summary>
    /// Represents the method that will handle SvcSingleLoginProvider 
    /// </summary>
    public delegate void ProviderSingleLogin(List<SingleLoginTelnedor> slList);

    /// <summary>
    /// Represents the method that will handle ChangePassw event 
    /// </summary>
    public delegate void ChangeSingleLoginPassw(string currentP, string newP, string newPC);

    /// <summary>
    /// Represents the method that will handle SingleConnectRequestSettings 
    /// </summary>
    public delegate void SingleConnectRequestSettings();

    /// <summary>
    /// Represents the method that will handle ResetPassword  
    /// </summary>
    public delegate void ResetSingleLoginPassw();
}
