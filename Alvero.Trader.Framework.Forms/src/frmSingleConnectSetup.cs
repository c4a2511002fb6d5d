  /*
   * Runs a six-step wizard that collects login details for each trading connection and then a
   * single-connect password. CurrentProviderCounter picks the step. SetupDisplay sets that step's
   * key and texts, then LoadProviderDetails fills the boxes for that key. btnOk_Click validates
   * the entries, calls SaveProviderCredentials and moves on. The key and UseThisProvider fields
   * are the state these methods share, so a step's display must be set up before anything is
   * saved. Skip moves on without saving, and finishing the last step raises
   * onSingleConnectSetupDone and closes the form.
   */
  using System;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.DXErrorProvider;
  using DevExpress.XtraEditors.Repository;
  using Alvero.Providers;
  using Alvero.Trader.Data;
  using Alvero.Trader.Managers;
  using Alvero.Trader.Shared;


  namespace Alvero.Trader.Framework.Forms
  {
      public partial class frmSingleConnectSetup : XtraForm
      {
          /// <summary>
          /// Raised only when the last step is finished through Next or Skip; Cancel closes the
          /// form without raising it.
          /// </summary>
          public event SingleConnectSetupDone onSingleConnectSetupDone;

          /// <summary>
          /// Current step, from 1 to ProviderCount; each value maps to one case in SetupDisplay.
          /// </summary>
          int CurrentProviderCounter = 1;
          int ProviderCount;
          /// <summary>
          /// Key of the current step: 99 is the single-connect password step, 0 is the market data
          /// step with no login, and any other value is a provider id passed to ProviderManager.
          /// </summary>
          byte key;
          /// <summary>
          /// Mirrors cbUseThisProvider and is saved along with the step's credentials.
          /// </summary>
          bool UseThisProvider = false;


          public frmSingleConnectSetup()
          {
              InitializeComponent();

              // Initialised before SetupDisplay, because its LoadProviderDetails call reads stored
              // passwords from SingleLoginManager.
              SingleLoginManager.Init();

              // Must match the last case in SetupDisplay, since reaching this count ends the
              // wizard.
              ProviderCount = 6;

              SetupDisplay();
          }

          void SetupDisplay()
          {
              cbLoginAtStartup.Visible = false;
              cbRememberPassword.Visible = false;
              // If the box was checked, unchecking it raises cbUseThisProvider_CheckStateChanged,
              // which clears UseThisProvider, so the previous step's choice does not carry over.
              cbUseThisProvider.Checked = false;

              // A trading step's key is its provider's id, 100 + its Exchange; the SSF and YX connections
              // are the SYVIRIX provider, which keeps any exchange but ALMELIO and CFX as SYVIRIX.
              switch (CurrentProviderCounter)
              {
                  case 1:
                      key = 100 + (int)Exchange.ALMELIO;
                      SetFields("Syvirix Equity Derivatives Setup (FIN)" + CurrentProviderCounter.ToString() + " of " + ProviderCount.ToString(), "FIN", "Connection for trading Index and Equity Derivative Futures");
                      break;

                  case 2:
                      key = 100 + (int)Exchange.SYVIRIX;
                      SetFields("Syvirix SSF Setup  " + CurrentProviderCounter.ToString() + " of " + ProviderCount.ToString(), "SSF", "Connection for trading Single Stock Futures");
                      break;

                  case 3:
                      key = 100 + (int)Exchange.SYVIRIX;
                      SetFields("Syvirix Agricultural Derivatives Setup  " + CurrentProviderCounter.ToString() + " of " + ProviderCount.ToString(), "AGRI", "Connection for trading  Agricultural Futures");
                      break;

                  case 4:
                      key = 100 + (int)Exchange.SYVIRIX;
                      SetFields("GardeVex Currencies Derivatives Setup  " + CurrentProviderCounter.ToString() + " of " + ProviderCount.ToString(), "YX", "Connection for trading Currency Futures");
                      break;

                  case 5:
                      // Key 0 makes LoadProviderDetails hide both text boxes and their labels.
                      key = 0;
                      SetFields("ALMELIO and Syvirix Market Data Provider  " + CurrentProviderCounter.ToString() + " of " + ProviderCount.ToString(), "MD", "Connection for Live ALMELIO Equity Prices. This provider has no login details.");
                      break;

                  case 6:
                      // Key 99 keeps the single-connect password in tbUsername, masked below,
                      // while tbPassword stays hidden.
                      key = 99;
                      SetFields("Single Connect Password Setup  " + CurrentProviderCounter.ToString() + " of " + ProviderCount.ToString(), "Single Connect", "The Single Connect Password (or Master Password) is used to automatically connect all other providers that were set up. This single connect password is created by the user.");
                      tbPassword.Visible = false;
                      labelControl1.Text = "Password";
                      labelControl2.Visible = false;
                      btnOk.Text = "Finished";

                      // Step 5 hid these in LoadProviderDetails, so they must be shown again here.
                      tbUsername.Visible = true;
                      labelControl1.Visible = true;

                      tbUsername.Properties.PasswordChar = '*';
                      cbLoginAtStartup.Visible = true;
                      cbRememberPassword.Visible = true;

                      tbPassword.Visible = false;
                      cbUseThisProvider.Visible = false;

                      // Setting the boxes here also raises their CheckStateChanged handlers, which
                      // then write the same values back to the settings.
                      SetupCheckBoxes();
                      break;

              }

              // Runs after the switch because it depends on the key chosen there.
              LoadProviderDetails();
          }

          void SetFields(string title, string loginTitle, string description)
          {
              lbTitle.Text = title;

              lbDesc.Text = description;
          }

          /// <summary>
          /// Stores the current step's entries by key. For a provider step nothing is written
          /// unless both boxes hold text. When they do, the user name and password go into the
          /// provider object, the password and use flag go to SingleLoginManager, and then the
          /// provider is updated.
          /// </summary>
          void SaveProviderCredentials()
          {
              if (key == 99)
              {
                  // The single-connect password is saved with its state flag set to false.
                  SingleLoginManager.SaveProviderPasswordAndState(key, tbUsername.Text, false);
              }
              else if (key == 0)
              {
                  SingleLoginManager.SaveProviderPasswordAndState(key, tbPassword.Text, UseThisProvider);
              }
              else
              {
                  if ((tbUsername.Text.Length > 0) && (tbPassword.Text.Length > 0))
                  {
                      IProvider provider = ProviderManager.GetProvider(key);
                      provider.UserName = tbUsername.Text;
                      provider.Password = tbPassword.Text;
                      SingleLoginManager.SaveProviderPasswordAndState(key, tbPassword.Text, UseThisProvider);
                      ProviderManager.UpdateProvider(provider);
                  }
              }
          }

          /// <summary>
          /// Fills the boxes for the current key, or hides them on the market data step.
          /// </summary>
          void LoadProviderDetails()
          {
              if (key == 99)
              {
                  tbUsername.Text = SingleLoginManager.LoadProviderPassword(key);
              }
              else if (key == 0)
              {
                  tbUsername.Visible = false;
                  tbPassword.Visible = false;
                  labelControl1.Visible = false;
                  labelControl2.Visible = false;
              }
              else
              {
                  // A missing provider or an empty user name clears the box, so text from the
                  // previous step is not left showing.
                  bool isLoaded = false;
                  IProvider provider = ProviderManager.GetProvider(key);
                  if (provider != null)
                  {
                      if (provider.UserName.Length > 0)
                      {
                          tbUsername.Text = provider.UserName;
                          isLoaded = true;
                      }
                  }

                  if (!isLoaded)
                      tbUsername.Text = string.Empty;

                  // Setting the text from code does not raise tbPassword_KeyUp, so the use box
                  // stays unchecked until the user types in the password box.
                  tbPassword.Text = SingleLoginManager.LoadProviderPassword(key);
              }
          }

          /// <summary>
          /// Example: on step 2, a user name with an empty password shows the warning and the
          /// wizard stays on that step. On step 5 (key 0), saving always goes ahead.
          /// </summary>
          void btnOk_Click(object sender, EventArgs e)
          {
              bool allowSave = false;

              // On the master password step tbPassword is hidden, so only tbUsername, the master
              // password, is checked there.
              if (key != 0 )
              {
                  if (tbUsername.Text.Length < 1 || (key != 99 && tbPassword.Text.Length < 1))
                  {
                      allowSave = false;
                      XtraMessageBox.Show("This Connection Requires a Username and Password.\n\r\n\rIf you do not have a Username and Password for this connection,\n\rplease uncheck the \"Use This Connection\" checkbox before clicking \"Next\"", "Warning: Empty Data");
                  }
                  else
                  {
                      allowSave = true;
                  }
              }
              else
              {   
                  allowSave = true;
              }

              if (allowSave)
              {
                  SaveProviderCredentials();

                  // On the last step the master password is saved before this check; the check above
                  // has already refused an empty one.
                  if (CurrentProviderCounter == ProviderCount)
                  {
                      if (tbUsername.Text.Length > 0)
                      {
                          if (onSingleConnectSetupDone != null)
                              onSingleConnectSetupDone();

                          this.Close();
                      }
                      else
                      {
                          XtraMessageBox.Show("Single Login Password can not be empty");
                      }
                  }
                  else
                  {
                      // Moves to the next step; SetupDisplay loads that step's stored details.
                      CurrentProviderCounter += 1;
                      SetupDisplay();
                  }
              }
          }

          /// <summary>
          /// Moves on like Next but without validating or saving, so on the last step the typed
          /// single-connect password is not saved.
          /// </summary>
          void btnSkip_Click(object sender, EventArgs e)
          {
              if (CurrentProviderCounter == ProviderCount)
              {
                  if (onSingleConnectSetupDone != null)
                      onSingleConnectSetupDone();

                  this.Close();
              }
              else
              {
                  CurrentProviderCounter += 1;
                  SetupDisplay();
              }
          }

          private void btnCancel_Click(object sender, EventArgs e)
          {
              // Sets the first-setup flag to true and closes without raising
              // onSingleConnectSetupDone.
              DefaultAppSettings.ProversFirstSetup = true;
              this.Close();
          }

          /// <summary>
          /// Shows the stored connect-at-startup and remember-password settings. Any exception
          /// while reading them is swallowed, leaving the boxes as they were.
          /// </summary>
          void SetupCheckBoxes()
          {
              try
              {
                  if (DefaultAppSettings.ConnectAtStartup)
                  {
                      cbLoginAtStartup.Checked = true;
                  }

                  if (DefaultAppSettings.RememberSingleLoginPassword)
                  {
                      cbRememberPassword.Checked = true;
                  }

              }
              catch (Exception ex)
              {
              }
          }

          private void cbRememberPassword_CheckStateChanged(object sender, EventArgs e)
          {
              // Writes the setting only when it differs from the box.
              if (cbRememberPassword.Checked)
              {
                  if (!DefaultAppSettings.RememberSingleLoginPassword)
                  {
                      DefaultAppSettings.RememberSingleLoginPassword = true;
                  }
              }
              else
              {
                  if (DefaultAppSettings.RememberSingleLoginPassword)
                  {
                      DefaultAppSettings.RememberSingleLoginPassword = false;
                  }
              }
          }

          private void cbLoginAtStartup_CheckStateChanged(object sender, EventArgs e)
          {
              // Same pattern as cbRememberPassword_CheckStateChanged: writes the setting only when
              // it differs from the box.
              if (cbLoginAtStartup.Checked)
              {
                  if (!DefaultAppSettings.ConnectAtStartup)
                  {
                      DefaultAppSettings.ConnectAtStartup = true;
                  }
              }
              else
              {
                  if (DefaultAppSettings.ConnectAtStartup)
                  {
                      DefaultAppSettings.ConnectAtStartup = false;
                  }
              }
          }

          private void cbUseThisProvider_CheckStateChanged(object sender, EventArgs e)
          {
              if (cbUseThisProvider.Checked)
              {
                  UseThisProvider = true;
              }
              else
              {
                  UseThisProvider = false;
              }
          }

          /// <summary>
          /// After a key press in the password box, checks cbUseThisProvider once both boxes hold
          /// text and unchecks it when either is empty. That change in turn updates
          /// UseThisProvider.
          /// </summary>
          private void tbPassword_KeyUp(object sender, KeyEventArgs e)
          {
              if ((tbUsername.Text.Length > 0) && (tbPassword.Text.Length > 0))
              {
                  cbUseThisProvider.CheckState = CheckState.Checked;
              }
              else
              {
                  if (cbUseThisProvider.Checked)
                  {
                      cbUseThisProvider.CheckState = CheckState.Unchecked; 
                  }
              }
          }
      }
  }
