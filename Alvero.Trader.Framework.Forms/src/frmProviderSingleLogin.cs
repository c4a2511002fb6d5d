/*
 * Shows a login form that unlocks a passphrase-encrypted settings file of per-provider
 * credentials. After a successful unlock it either passes the decoded list to subscribers of
 * onProviderSingleLogin or lets the user edit the records and re-encrypt them. The plaintext has
 * the form "serial|user,pass,id,flag|...". It is encrypted with Triple DES, using the MD5 hash of
 * the passphrase as the key, and stored as Base64 in a hidden file under the startup folder. Every
 * operation re-reads the file, decrypts it with a passphrase and treats the "Bad Data." result as
 * a wrong passphrase. It then requires the first field to equal the license serial number before
 * it uses any provider record. The form switches between a compact height of 239 and an expanded
 * height of 471 that shows the provider editors, and the expanded field records which one is
 * current.
 */
namespace Alvero.Trader.Framework.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Security.Cryptography;
    using System.Text;
    using System.IO;
    using Alvero.Trader.Framework.Controls;
    using Alvero.Trader.Shared;
    using Alvero.Trader.Managers;
    using Alvero.Providers;

    public class frmProviderSingleLogin : DevExpress.XtraEditors.XtraForm
    {
        #region Private Fields
        /// <summary>
        /// True only while the form is at its expanded height with the provider editors visible;
        /// btnConnectAll_Click saves the editors first only when this is true.
        /// </summary>
        private bool expanded;
        private DevExpress.XtraEditors.SimpleButton btnConnectAll;
        private DevExpress.XtraEditors.TextEdit tbPassword;
        private DevExpress.XtraEditors.GroupControl gbOptions;
        private DevExpress.XtraEditors.LabelControl lbPasswSingleLogin;
        private DevExpress.XtraEditors.SimpleButton btnOptions;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnChangePassw;
        private DevExpress.XtraEditors.XtraScrollableControl sbControl;
        private DevExpress.XtraEditors.SimpleButton btnSaveSettings;
        private DevExpress.XtraEditors.LabelControl lbErrorMess;
        private DevExpress.XtraEditors.LabelControl lbDefaultPassw;
        private string filePath = Application.StartupPath + @"\dirofile.dft";
        /// <summary>
        /// Holds the Base64 text from the most recent ReadFile. Nearly every method reloads it
        /// before decrypting, so it does not carry meaning between calls.
        /// </summary>
        private string EncrypedString = string.Empty;
        /// <summary>
        /// Records the passphrase in tbPassword at the moment CreateProviderSettings succeeds, and
        /// the new passphrase after a successful change. SaveSettings encrypts with this value, not
        /// with whatever is in the text box at save time.
        /// </summary>
        private string passUsedToOpenSettings = string.Empty;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Public Fields
        /// <summary>
        /// Raised by DoLogin with the decoded provider records just before the form closes.
        /// </summary>
        public event ProviderSingleLogin onProviderSingleLogin;
        #endregion
        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because CheckTheFile touches lbDefaultPassw and may
        /// fill sbControl. The 397x239 size hides gbOptions, which the designer places at y 216.
        /// </summary>
        public frmProviderSingleLogin()
        {
            this.InitializeComponent();
            this.Size = new System.Drawing.Size(  397, 239 );
            this.expanded = false;

            this.filePath = Application.StartupPath + @"\dirofile.dft";

            // Either checks whether the default passphrase still opens an existing file, or
            // creates a default file and fills the editors.
            this.CheckTheFile();

            this.lbErrorMess.Text = "";

            this.tbPassword.KeyDown += new KeyEventHandler( this.tbPassword_KeyDown );
            return;
        }
        /// <summary>
        /// Lets Enter in the passphrase box log in the same way as the Login button, except that it
        /// never saves editor changes first.
        /// </summary>
        void tbPassword_KeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Enter )
            {
                var singleLoginList = CreateSingleLoginList();
                // An empty list means the file was empty, the passphrase or serial was rejected
                // (the error label is already set), or no record parsed, so the form stays open.
                if( singleLoginList.Count > 0 )
                {
                    this.DoLogin( singleLoginList );
                }
            }
            return;
        }
        /// <summary>
        /// Closes the form even when nothing is subscribed to onProviderSingleLogin.
        /// </summary>
        private void DoLogin( List<SingleLoginTelnedor> slList )
        {
            if( this.onProviderSingleLogin != null )
            {
                this.onProviderSingleLogin.Invoke( slList );
            }

            this.Close();
            return;
        }
        /// <summary>
        /// Decrypts the file with the typed passphrase and turns each provider segment into a
        /// SingleLoginTelnedor. Along the way it passes the passphrase to SingleLoginManager under
        /// id 99 with state false, clears DefaultAppSettings.ProversFirstSetup, and saves each
        /// parsed record's password and state.
        /// </summary>
        private List<SingleLoginTelnedor> CreateSingleLoginList()
        {
            var retList = new List<SingleLoginTelnedor>();
            this.EncrypedString = this.ReadFile();
            if( this.EncrypedString != string.Empty )
            {
                string decrString = this.DecryptString( this.EncrypedString, this.tbPassword.Text );
                // DecryptString returns the "Bad Data." marker when decryption raises a
                // CryptographicException, which is what a wrong passphrase normally produces
                // through the padding check.
                if( !decrString.Contains( "Bad Data." ) )
                {
                    string[] strToRead = decrString.Split( char.Parse( "|" ) );
                    // Segment 0 must equal this installation's serial number, so a file that
                    // decrypts but was written for another license is rejected.
                    if( strToRead[ 0 ] == LicenseManagerV2.SerialNumber )
                    {
                        this.lbErrorMess.Text = "";


                        for( int i = 0; i < strToRead.Length; i++ )
                        {
                            SingleLoginTelnedor sld = null;
                            try
                            {
                                if( i != 0 )
                                {
                                    string[] splitToArr = strToRead[ i ].Split( char.Parse( "," ) );

                                    // Every pass reads fields 0 to 3 of the same record, so sld is
                                    // built from them. For example "bob,pw,3,1" gives username
                                    // bob, provider 3 and use true. A record with fewer than four
                                    // fields, or with a non-numeric id, throws here and leaves sld
                                    // null.
                                    for( int j = 0; j < splitToArr.Length; j++ )
                                    {
                                        try
                                        {
                                            string username = splitToArr[ 0 ];
                                            string password = splitToArr[ 1 ];
                                            // Convert.ToByte throws for text that is not a number
                                            // from 0 to 255.
                                            byte providerID = Convert.ToByte( splitToArr[ 2 ] );
                                            // Provider 0 always logs in with the license serial
                                            // number as its username, whatever name the file
                                            // holds.
                                            if( providerID == 0 )
                                            {
                                                username = LicenseManagerV2.SerialNumber;
                                            }
                                            bool use = true;
                                            // Only the exact text "1" enables a provider; "0",
                                            // "true" or anything else disables it.
                                            if( splitToArr[ 3 ] != "1" )
                                            {
                                                use = false;
                                            }
                               
                                            sld = new SingleLoginTelnedor( username, password, providerID, use );
                                        }
                                        catch { }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // Segment 0 is the serial, not a provider record, so this
                                        // branch only stores the passphrase that just opened the
                                        // file.
                                        SingleLoginManager.SaveProviderPasswordAndState( 99, this.tbPassword.Text, false );
                                        DefaultAppSettings.ProversFirstSetup = false;
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                                // Only records that parsed are returned and persisted. A failure
                                // while saving one is swallowed, so the record still goes into the
                                // list.
                                if( sld != null )
                                {
                                    retList.Add( sld );
                                try
                                {

                                    SingleLoginManager.SaveProviderPasswordAndState( Convert.ToByte( sld.ProviderID ), sld.Password, sld.UseProvider );

                                }
                                catch( Exception )
                                {
                                }
                                }
                        }
                    }
                    else
                    {
                        // Collapses the form so the error label is visible in compact view.
                        this.lbErrorMess.Text = "Serial Number Missmatch";
                        this.Size = new System.Drawing.Size( 397, 239 );
                        this.expanded = false;
                    }
                }
                else
                {
                    this.lbErrorMess.Text = "Incorrect Password";
                    this.Size = new System.Drawing.Size( 397, 239 );
                    this.expanded = false;
                }
            }
            // Returns an empty list on an empty file, a wrong passphrase, a serial mismatch or
            // when no record parses.
            return retList;
        }

        /// <summary>
        /// Rebuilds one ProviderSingleLoginEdit per provider record inside sbControl. With
        /// defaultPass it decrypts with the default passphrase 123456 and shows every provider
        /// unchecked, as used for a freshly created file.
        /// </summary>
        private void CreateProviderSettings( bool defaultPass )
        {
            this.EncrypedString = this.ReadFile();
            if( this.EncrypedString != string.Empty )
            {
                string decrString = string.Empty;

                if( defaultPass )
                {
                    decrString = this.DecryptString( this.EncrypedString, "123456" );
                }
                else
                {
                    decrString = this.DecryptString( this.EncrypedString, this.tbPassword.Text );
                }

                if( !decrString.Contains( "Bad Data." ) )
                {
                    string[] strToRead = decrString.Split( char.Parse( "|" ) );
                    if( strToRead[ 0 ] == LicenseManagerV2.SerialNumber )
                    {
                        this.lbErrorMess.Text = "";
                        // Saves the passphrase that opened these editors so SaveSettings
                        // re-encrypts with the same key.
                        this.passUsedToOpenSettings = this.tbPassword.Text;

                        // Starts at -100 so the first editor lands at y 0 and later ones at 100,
                        // 200 and so on.
                        int locationTopIndex = -100;
                        // Clearing first stops a second opening of the settings from stacking
                        // duplicate editors.
                        this.sbControl.Controls.Clear();

                        for( int i = 0; i < strToRead.Length; i++ )
                        {
                            try
                            {
                                if( i != 0 )
                                {
                                    string[] splitToArr = strToRead[ i ].Split( char.Parse( "," ) );
                                    ProviderSingleLoginEdit pslE = new ProviderSingleLoginEdit();

                                    for( int j = 0; j < splitToArr.Length; j++ )
                                    {
                                        pslE.Username = splitToArr[ 0 ];
                                        pslE.Password = splitToArr[ 1 ];
                                        if( splitToArr[ 3 ] == "1" )
                                        {
                                            pslE.UseThisProvider = true;
                                        }
                                        else
                                        {
                                            pslE.UseThisProvider = false;
                                        }
                                        // In default mode the stored flags are ignored, so every
                                        // provider starts unchecked.
                                        if( defaultPass )
                                        {
                                            pslE.UseThisProvider = false;
                                        }

                                        byte providerID = Convert.ToByte( splitToArr[ 2 ] );

                                        // An id that ProviderManager does not know leaves the name
                                        // and id as the editor sets them, but the editor is still
                                        // added to the panel.
                                        if( ProviderManager.Providers.ContainsKey( providerID ) )
                                        {
                                            pslE.ProviderName = ProviderManager.Providers[ providerID ].ShortName;
                                            pslE.ProviderId = Convert.ToInt32( providerID );
                                            if( providerID == 0 )
                                            {
                                                // Provider 0 gets its username from the serial
                                                // number at login, so its username and password
                                                // fields are locked.
                                                pslE.DisableUserPass();
                                            }
                                        }
                                    }
                                    // A record that throws before this point is skipped without
                                    // advancing the offset, so no gap is left in the stack.
                                    locationTopIndex += 100;
                                    pslE.Location = new Point( 0, locationTopIndex );
                                    this.sbControl.Controls.Add( pslE );
                                    pslE.onSingleLoginEditProviderSettings += new SingleLoginEditProviderSettings( p_onSingleLoginEditProviderSettings );
                                }

                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        this.lbErrorMess.Text = "Serial Number Missmatch";
                        this.Size = new System.Drawing.Size( 397, 239 );
                        this.expanded = false;
                    }
                }
                else
                {
                    this.lbErrorMess.Text = "Incorrect Password";
                    this.Size = new System.Drawing.Size( 397, 239 );
                    this.expanded = false;
                }
            }
            return;
        }

        /// <summary>
        /// Opens the provider's own settings form without blocking, owned by this form; the int id
        /// from the editor is narrowed to byte for the lookup.
        /// </summary>
        void p_onSingleLoginEditProviderSettings( int providerId )
        {
            IProvider p = ProviderManager.GetProvider( (byte)providerId );
            frmProviderSettings frm = new frmProviderSettings( p );
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show( this );
            return;
        }
        
        /// <summary>
        /// Rebuilds the plaintext from the editors in panel order, using the same layout the
        /// parsers expect. For example serial S with one unchecked editor bob/x/2 gives
        /// "S|bob,x,2,0". The file is overwritten and SaveFile's result is not checked.
        /// </summary>
        private void SaveSettings()
        {
            string saveString = LicenseManagerV2.SerialNumber;

            foreach( Control c in this.sbControl.Controls )
            {
                ProviderSingleLoginEdit p = c as ProviderSingleLoginEdit;
                string isUsed = "1";
                if( !p.UseThisProvider )
                {
                    isUsed = "0";
                }
                saveString = saveString + "|" + p.Username + "," + p.Password + "," + p.ProviderId.ToString() + "," + isUsed;
            }
            string encryStr = this.EncryptString( saveString, this.passUsedToOpenSettings );
            this.SaveFile( encryStr );
            return;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Shows the default-passphrase hint only while 123456 still opens the file; a missing file
        /// is created with that passphrase.
        /// </summary>
        private void CheckTheFile()
        {
            if( File.Exists( filePath ) )
            {
                this.EncrypedString = this.ReadFile();
                string retC = this.isPasswordCorrect( "123456" );
                if( retC != "OK" )
                {
                    this.lbDefaultPassw.Visible = false;
                }
            }
            else
            {
                this.CreateDefaultEncryptedFile();
            }

            return;
        }

        
        /// <summary>
        /// Overwrites any existing file with all single-login providers unchecked, encrypted with
        /// 123456. It then re-reads the file and fills the editors in default mode. Used at
        /// start-up when the file is missing and on a password reset.
        /// </summary>
        private void CreateDefaultEncryptedFile()
        {
            string saveString = this.CreateDefaulString();
            string encryStr = this.EncryptString( saveString, "123456" );
            this.SaveFile( encryStr );
            this.lbDefaultPassw.Visible = true;
            this.EncrypedString = this.ReadFile();
            this.CreateProviderSettings( true );
            return;
        }
        
        /// <summary>
        /// Returns "OK", "Serial Number Missmatch" or "Incorrect Password", and an empty string
        /// when the file is empty; it only checks the passphrase and changes no state.
        /// </summary>
        private string isPasswordCorrect( string passw )
        {
            string retStr = "";

            this.EncrypedString = this.ReadFile();
            if( this.EncrypedString != string.Empty )
            {
                string decrString = this.DecryptString( this.EncrypedString, passw );
                if( !decrString.Contains( "Bad Data." ) )
                {
                    string[] strToRead = decrString.Split( char.Parse( "|" ) );
                    if( strToRead[ 0 ] == LicenseManagerV2.SerialNumber )
                    {
                        retStr = "OK";
                    }
                    else
                    {
                        retStr = "Serial Number Missmatch";
                    }
                }
                else
                {
                    retStr = "Incorrect Password";
                }
            }
            return retStr;
        }

        /// <summary>
        /// Returns the whole file text, or null (not an empty string) when the file cannot be
        /// opened or read.
        /// </summary>
        private string ReadFile()
        {
            string retRead = string.Empty;
            try
            {
                using( FileStream fs = new FileStream( this.filePath, FileMode.Open, FileAccess.Read ) )
                {
                    using( StreamReader sr = new StreamReader( fs ) )
                    {
                        retRead = sr.ReadToEnd();
                    }
                }
            }
            catch
            {
                return null;
            }
            return retRead;
        }
        
        /// <summary>
        /// Builds the default plaintext from every single-login provider ProviderManager reports,
        /// each with the flag 0.
        /// </summary>
        private string CreateDefaulString()
        {
            string retStr = LicenseManagerV2.SerialNumber;

            var plist = ProviderManager.GetAllSingleLoginProviders();

            foreach( var sl in plist )
            {

                retStr = retStr + "|" + sl.UserName + "," + sl.Password + "," + sl.ProviderID.ToString() + ",0";

            }

            return retStr;
        }
        /// <summary>
        /// Returns true after writing the file and marking it hidden, and false if any step throws.
        /// </summary>
        private bool SaveFile( string encryptedstring )
        {
            try
            {
                // Hidden is cleared first because opening a hidden file with FileMode.Create
                // fails.
                if( File.Exists( this.filePath ) )
                    File.SetAttributes( this.filePath, FileAttributes.Normal );

                using( FileStream fs = new FileStream( this.filePath, FileMode.Create, FileAccess.Write ) )
                {
                    using( StreamWriter sw = new StreamWriter( fs ) )
                    {
                        sw.Write( encryptedstring );
                    }
                }
                File.SetAttributes( this.filePath, FileAttributes.Hidden );
            }
            catch( Exception ex )
            {
                string wtf = ex.Message;
                return false;
            }
            return true;
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Hashes the UTF-8 passphrase with MD5 to get a 16-byte key, which Triple DES uses as a
        /// two-key key. It encrypts the UTF-8 message in ECB mode with PKCS7 padding. ECB uses no
        /// IV, so the passphrase alone is enough to decrypt.
        /// </summary>
        public string EncryptString( string Message, string Passphrase )
        {
            byte[] Results;

            System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();

            MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();

            byte[] TDESKey = HashProvider.ComputeHash( UTF8.GetBytes( Passphrase ) );

            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            TDESAlgorithm.Key = TDESKey;
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            byte[] DataToEncrypt = UTF8.GetBytes( Message );

            try
            {
                ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
                Results = Encryptor.TransformFinalBlock( DataToEncrypt, 0, DataToEncrypt.Length );
            }
            finally
            {
                // Runs in finally so both providers are cleared even when the transform throws.
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }

            return Convert.ToBase64String( Results );
        }

        /// <summary>
        /// Derives the same key as EncryptString. A CryptographicException, usually from a wrong
        /// passphrase failing the padding check, becomes "Bad Data."; any other exception inside
        /// the try returns its own message. Invalid Base64 throws from FromBase64String, before the
        /// try, to the caller.
        /// </summary>
        public string DecryptString( string Message, string Passphrase )
        {
            byte[] Results;

            System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();

            MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();

            byte[] TDESKey = HashProvider.ComputeHash( UTF8.GetBytes( Passphrase ) );

            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            TDESAlgorithm.Key = TDESKey;
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            byte[] DataToDecrypt = Convert.FromBase64String( Message );

            try
            {
                ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                Results = Decryptor.TransformFinalBlock( DataToDecrypt, 0, DataToDecrypt.Length );
            }
            catch( Exception xE ) { string mess = xE.Message; return xE is CryptographicException ? "Bad Data." : mess; }
            finally
            {
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }

            return UTF8.GetString( Results );
        }

        /// <summary>
        /// When the editors are open they are saved and the form collapsed before the list is
        /// built, so login uses the edited flags and credentials.
        /// </summary>
        private void btnConnectAll_Click( object sender, EventArgs e )
        {
            if( this.expanded )
            {
                this.SaveSettings();
                this.Size = new System.Drawing.Size( 397, 239 );
                this.expanded = false;
            }

            var singleLoginList = CreateSingleLoginList();

            if( singleLoginList.Count > 0 )
            {
                this.DoLogin( singleLoginList );
            }

            return;
        }
        /// <summary>
        /// Closes without raising onProviderSingleLogin.
        /// </summary>
        private void btnCancel_Click( object sender, EventArgs e )
        {
            this.lbErrorMess.Text = "";
            this.Close();
        }
        /// <summary>
        /// Collapses the form, then opens the change-password dialog modally. Its two events call
        /// back into this form, which rewrites the file.
        /// </summary>
        private void btnChangePassw_Click( object sender, EventArgs e )
        {
            this.lbErrorMess.Text = "";
            this.Size = new System.Drawing.Size( 397, 239 );
            this.expanded = false;

            frmChangeSingleLoginPassw frm = new frmChangeSingleLoginPassw();

            frm.onChangeSingleLoginPassw += new ChangeSingleLoginPassw( f_onChangeSingleLoginPassw );
            frm.onResetSingleLoginPassw += new ResetSingleLoginPassw( f_onResetSingleLoginPassw );

            frm.ShowDialog();

            return;
        }

        /// <summary>
        /// Recreates the default file and puts 123456 in the passphrase box so the next login works
        /// straight away; any exception is swallowed.
        /// </summary>
        void f_onResetSingleLoginPassw()
        {
            try
            {
                this.CreateDefaultEncryptedFile();

                this.tbPassword.Text = "123456";
            }
            catch( Exception x )
            {
                string mess = x.Message;
            }
            return;
        }

        /// <summary>
        /// Applies the checks in order: the new passphrase matches its confirmation, the current
        /// passphrase decrypts the file, the serial matches, and the new passphrase is at least 3
        /// characters. For example "abc" is accepted and "ab" is rejected as too short.
        /// </summary>
        void f_onChangeSingleLoginPassw( string currentP, string newP, string newPC )
        {
            if( newP == newPC )
            {
                this.EncrypedString = this.ReadFile();
                if( this.EncrypedString != string.Empty )
                {
                    string decrString = this.DecryptString( this.EncrypedString, currentP );
                    if( !decrString.Contains( "Bad Data." ) )
                    {
                        string[] strToRead = decrString.Split( char.Parse( "|" ) );
                        if( strToRead[ 0 ] == LicenseManagerV2.SerialNumber )
                        {
                            this.lbErrorMess.Text = "";
                            this.lbDefaultPassw.Visible = false;
                            if( newP.Length >= 3 )
                            {
                                // Re-encrypts the decrypted plaintext unchanged, so every provider
                                // record survives the change.
                                string encryStr = this.EncryptString( decrString, newP );
                                bool retOK = this.SaveFile( encryStr );
                                if( retOK )
                                {
                                    this.tbPassword.Text = newP;
                                    // Keeps later SaveSettings calls on the new key; otherwise
                                    // they would write with the old passphrase.
                                    this.passUsedToOpenSettings = newP;
                                    MessageBox.Show( "Password Changed Successfully" );
                                }
                                else
                                {
                                    MessageBox.Show( "Password Could Not Be Changed" );
                                }
                            }
                            else
                            {
                                MessageBox.Show( "New Password Too Short, has to be atleast 3 characters" );
                                this.lbErrorMess.Text = "New Password Too Short";
                            }
                        }
                        else
                        {
                            this.lbErrorMess.Text = "Serial Number Missmatch";
                        }
                    }
                    else
                    {
                        MessageBox.Show( "Incorrect Current Password" );
                        this.lbErrorMess.Text = "Incorrect Current Password";
                    }
                }
            }
            else
            {
                this.lbErrorMess.Text = "New/Confirm Password Missmatch";
            }

           
            return;
        }
     
        /// <summary>
        /// Expands or collapses the editor panel, but only after the typed passphrase opens the
        /// file. Each expansion rebuilds the editors from the file, discarding unsaved edits.
        /// </summary>
        private void btnOptions_Click( object sender, EventArgs e )
        {
            string retP = this.isPasswordCorrect( this.tbPassword.Text );

            if( retP == "OK" )
            {
                if( this.expanded )
                {
                    this.Size = new System.Drawing.Size( 397, 239 );
                    this.expanded = false;

                }
                else
                {
                    this.Size = new System.Drawing.Size( 397, 471 );
                    this.expanded = true;
                    this.CreateProviderSettings( false );
                }
            }
            else
            {
                MessageBox.Show( "Incorrect Password" );
            }

            return;

        }



        /// <summary>
        /// Writes the editors back to the file and returns the form to compact view.
        /// </summary>
        private void btnSaveSettings_Click( object sender, EventArgs e )
        {
            this.SaveSettings();
            this.Size = new System.Drawing.Size( 397, 239 );
            this.expanded = false;
        }
        #endregion







        #region Designer Code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnConnectAll = new DevExpress.XtraEditors.SimpleButton();
            this.tbPassword = new DevExpress.XtraEditors.TextEdit();
            this.gbOptions = new DevExpress.XtraEditors.GroupControl();
            this.btnSaveSettings = new DevExpress.XtraEditors.SimpleButton();
            this.sbControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.lbPasswSingleLogin = new DevExpress.XtraEditors.LabelControl();
            this.btnOptions = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnChangePassw = new DevExpress.XtraEditors.SimpleButton();
            this.lbErrorMess = new DevExpress.XtraEditors.LabelControl();
            this.lbDefaultPassw = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            ( (System.ComponentModel.ISupportInitialize)( this.tbPassword.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.gbOptions ) ).BeginInit();
            this.gbOptions.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureEdit1.Properties ) ).BeginInit();
            this.SuspendLayout();
            // 
            // btnConnectAll
            // 
            this.btnConnectAll.Location = new System.Drawing.Point( 172, 141 );
            this.btnConnectAll.Name = "btnConnectAll";
            this.btnConnectAll.Size = new System.Drawing.Size( 75, 28 );
            this.btnConnectAll.TabIndex = 1;
            this.btnConnectAll.Text = "Login";
            this.btnConnectAll.Click += new System.EventHandler( this.btnConnectAll_Click );
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point( 174, 100 );
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Properties.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size( 154, 20 );
            this.tbPassword.TabIndex = 0;
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add( this.btnSaveSettings );
            this.gbOptions.Controls.Add( this.sbControl );
            this.gbOptions.Location = new System.Drawing.Point( -2, 216 );
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size( 394, 232 );
            this.gbOptions.TabIndex = 2;
            this.gbOptions.Text = "Provider Settings";
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.Location = new System.Drawing.Point( 0, 211 );
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size( 393, 21 );
            this.btnSaveSettings.TabIndex = 1;
            this.btnSaveSettings.Text = "Save Provider Settings";
            this.btnSaveSettings.Click += new System.EventHandler( this.btnSaveSettings_Click );
            // 
            // sbControl
            // 
            this.sbControl.Location = new System.Drawing.Point( 0, 23 );
            this.sbControl.Name = "sbControl";
            this.sbControl.Size = new System.Drawing.Size( 393, 185 );
            this.sbControl.TabIndex = 0;
            // 
            // lbPasswSingleLogin
            // 
            this.lbPasswSingleLogin.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lbPasswSingleLogin.Location = new System.Drawing.Point( 53, 103 );
            this.lbPasswSingleLogin.Name = "lbPasswSingleLogin";
            this.lbPasswSingleLogin.Size = new System.Drawing.Size( 109, 13 );
            this.lbPasswSingleLogin.TabIndex = 3;
            this.lbPasswSingleLogin.Text = "Single Login Password:";
            // 
            // btnOptions
            // 
            this.btnOptions.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.btnOptions.Appearance.Options.UseFont = true;
            this.btnOptions.Location = new System.Drawing.Point( 281, 182 );
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size( 98, 28 );
            this.btnOptions.TabIndex = 4;
            this.btnOptions.Text = "Settings...";
            this.btnOptions.Click += new System.EventHandler( this.btnOptions_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point( 253, 141 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 28 );
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // btnChangePassw
            // 
            this.btnChangePassw.Location = new System.Drawing.Point( 12, 182 );
            this.btnChangePassw.Name = "btnChangePassw";
            this.btnChangePassw.Size = new System.Drawing.Size( 98, 28 );
            this.btnChangePassw.TabIndex = 7;
            this.btnChangePassw.Text = "Change Password";
            this.btnChangePassw.Click += new System.EventHandler( this.btnChangePassw_Click );
            // 
            // lbErrorMess
            // 
            this.lbErrorMess.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            this.lbErrorMess.Appearance.Options.UseForeColor = true;
            this.lbErrorMess.Location = new System.Drawing.Point( 134, 197 );
            this.lbErrorMess.Name = "lbErrorMess";
            this.lbErrorMess.Size = new System.Drawing.Size( 0, 13 );
            this.lbErrorMess.TabIndex = 8;
            // 
            // lbDefaultPassw
            // 
            this.lbDefaultPassw.Location = new System.Drawing.Point( 183, 122 );
            this.lbDefaultPassw.Name = "lbDefaultPassw";
            this.lbDefaultPassw.Size = new System.Drawing.Size( 133, 13 );
            this.lbDefaultPassw.TabIndex = 9;
            this.lbDefaultPassw.Text = "Default Password is 123456";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::Alvero.Trader.Framework.Forms.Properties.Resources.Login;
            this.pictureEdit1.Location = new System.Drawing.Point( -2, 0 );
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding( 4 );
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size( 393, 78 );
            this.pictureEdit1.TabIndex = 5;
            // 
            // frmProviderSingleLogin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size( 391, 447 );
            this.ControlBox = false;
            this.Controls.Add( this.lbDefaultPassw );
            this.Controls.Add( this.lbErrorMess );
            this.Controls.Add( this.btnChangePassw );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.pictureEdit1 );
            this.Controls.Add( this.btnOptions );
            this.Controls.Add( this.lbPasswSingleLogin );
            this.Controls.Add( this.gbOptions );
            this.Controls.Add( this.tbPassword );
            this.Controls.Add( this.btnConnectAll );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmProviderSingleLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Single Login";
            ( (System.ComponentModel.ISupportInitialize)( this.tbPassword.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.gbOptions ) ).EndInit();
            this.gbOptions.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureEdit1.Properties ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
