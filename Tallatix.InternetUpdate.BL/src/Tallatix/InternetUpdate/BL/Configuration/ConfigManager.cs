/*
 * Keeps the update manager's settings in one XML document read from a config file under the
 * machine-wide application data folder, and exposes them through a lazily created singleton.
 * Getters call OpenConfigFile, which re-reads the file only when its SHA-256 hash differs from the
 * one last loaded. A getter that finds no node adds it with its default in memory. Setters change
 * only the in-memory document. WriteXML persists it through SecureSave2, which saves via '.tmp'
 * and '.new' files so that PrepareSecureLoad can recover a save that stopped before its final
 * rename.
 */
using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Tallatix.Components.LxWebAccess;
using Tallatix.InternetUpdate.BL.ErrorHandling;
using Tallatix.InternetUpdate.BL.INet;
using Tallatix.InternetUpdate.BL.Properties;
using Tallatix.Lisa.Interfaces;
using LxInfoService.General;
using NLog;

namespace Tallatix.InternetUpdate.BL.Configuration
{
  public sealed class ConfigManager : IConfigManager
  {
    /// <summary>
    /// Eight hours in seconds: 8 × 60 × 60 = 28800. It is used as the WaitForExitSeconds fallback
    /// and in the default document built by LoadDefaultValues.
    /// </summary>
    private const int WaitForExitSecondsDefault = 8 * 60 * 60;
    
    #region Singleton

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Lazy&lt;T&gt; in its default thread-safety mode runs the constructor at most once. If the
    /// constructor throws, for example a LisaException when the config file cannot be created, that
    /// exception is cached and rethrown on every later access to Instance.
    /// </summary>
    private static readonly Lazy<ConfigManager> lazy = new Lazy<ConfigManager>( () => new ConfigManager() );

    public static IConfigManager Instance
    {
      get { return lazy.Value; }
    }

    #endregion

    /// <summary>
    /// Name of the named mutex whose existence IsTallatixSetupRunning checks.
    /// </summary>
    private readonly string SetupMutexName = ResourcesEx.SetupMutexName;
    /// <summary>
    /// Hash of the file content last loaded into _preferencesXml; OpenConfigFile skips reloading
    /// while the file on disk still hashes to this. A computed hash is 64 hex characters, so it
    /// cannot match this initial value, and the first call always loads.
    /// </summary>
    private string _loadedConfigFileHash = string.Empty;

    /// <summary>
    /// Order matters here: FullConfigFileName and _preferencesXml must exist before OpenConfigFile
    /// reads the file. An exception from OpenConfigFile or CreateWebAccess propagates out of the
    /// constructor.
    /// </summary>
    private ConfigManager()
    {
      string progData = System.Environment.GetFolderPath( System.Environment.SpecialFolder.CommonApplicationData );
      string infoservice = ResourcesEx.ConfigFileSubPath;
      FullConfigFileName = System.IO.Path.Combine( progData, infoservice );

      // The anonymized name appears in the warnings logged by the property getters and setters.
      _anonymizedConfigFileName = TallatixPathAnonymizer.Anonymize( FullConfigFileName );

      //Configuration öffnen und in XmlDocument einlesen

      _preferencesXml = new XmlDocument();
      OpenConfigFile();

      CreateWebAccess();
    }

    public string FullConfigFileName { get; }

    /// <summary>
    /// OptionsFormClosedWithOk, IsAutoStart, BrandLess, ShutdownOnComplete, ProductUpdateMode and
    /// ForceRelease live only in memory and are never written to the config file.
    /// </summary>
    public bool OptionsFormClosedWithOk { get; set; }

    public bool Initialized { get; private set; }

    public bool IsAutoStart { get; set; }

    public bool BrandLess { get; set; }

    public bool ShutdownOnComplete { get; set; }

    /// <summary>
    /// Every read is logged at debug level.
    /// </summary>
    public bool ProductUpdateMode
    {
      get
      {
        Logger.Debug(string.Format("Return of: ProductUpdateMode is: {0}", _productUpdateMode));
        return _productUpdateMode;
      }
      set { _productUpdateMode = value; }
    }

    

    /// <summary>
    /// The registry is read on every access. Only the exact string "1" turns test mode on; any
    /// other returned value gives false.
    /// </summary>
    public bool IsTestMode
    {
      get
      {
        string testModeKey = RegUtil.GetRegString( @"HKLM\Software\Tallatix\Update Manager\TestMode" );

        if ( testModeKey == "1" )
          return true;

        return false;
      }
    }

    #region LastVersion

    /// <summary>
    /// The setter only changes the in-memory node. WriteXML overwrites this value with
    /// CurrentVersion before every save.
    /// </summary>
    public string LastVersion
    {
      get { return GetStringValue( "LastVersion", "" ); }
      set { SetStringValue( "LastVersion", value ); }
    }

    public bool ForceRelease { get; set; }

    private bool _productUpdateMode;
    public WebAccess WebAccess { get; private set; }

    public IInternetAccess InternetAccess { get; private set; }

    /// <summary>
    /// Does nothing until CreateWebAccess has set WebAccess. Otherwise it opens the proxy
    /// configuration dialog owned by parent.
    /// </summary>
    public void ShowWebConfig( Form parent )
    {
      if ( WebAccess != null )
      {
        WebAccess.ShowWebConfig( parent );
      }
    }

    /// <summary>
    /// Acts only when ForceRelease has been set to true.
    /// </summary>
    public void ReleaseWebProxy()
    {
      if ( WebAccess != null && ForceRelease )
      {
        WebAccess.ForceRelease();
      }
    }

    #endregion LastVersion

    #region DiagnosticsMode

    /// <summary>
    /// Stored as 0 or 1. Any nonzero integer reads as true, and a non-integer falls back to 0,
    /// which reads as false. The setter changes memory only, so call WriteXML to persist it.
    /// </summary>
    public bool DiagnosticsMode
    {
      get { return GetIntValue( "DiagnosticsMode", 0 ) != 0; }
      set { SetIntValue( "DiagnosticsMode", value ? 1 : 0 ); }
    }

    #endregion DiagnosticsMode

    #region LISA

    /// <summary>
    /// Returns the program title from resources, or the fixed fallback text if that code throws.
    /// </summary>
    public string LISA
    {
      get
      {
        try
        {
          AppSettingsReader sett = new AppSettingsReader();
          return ResourcesEx.ProgramTitle;
        }
        catch ( Exception )
        {
          return "Info Service Assistent";
        }
      }
    }

    #endregion LISA

    #region IsTallatixSetupRunning

    /// <summary>
    /// Returns true when a mutex named SetupMutexName already exists. The mutex is created unowned
    /// and its handle is closed at the end of the using block, so the check never holds the lock
    /// and keeps the name alive only for the length of the call.
    /// </summary>
    public bool IsTallatixSetupRunning
    {
      get
      {
        bool createdNew;
        using ( Mutex mutex = new Mutex( false, SetupMutexName, out createdNew ) )
        {
          //Wenn der Wert von createdNew nach dem Aufruf false ist, dann ist ein Tallatix-Setup aktiv, 
          //da dann das Named-Mutex schon exisitert. 
          Logger.Info( $"Got the mutex? {createdNew}" );
          return !createdNew;
        }
      }
    }

    #endregion IsTallatixSetupRunning

    /// <summary>
    /// Defaults to 30000 when the node is missing or not an integer. A missing node is also added
    /// to the in-memory document.
    /// </summary>
    public int MutexTimeout => GetIntValue( "MutexTimeout", 30000 );

    /// <summary>
    /// Falls back to WaitForExitSecondsDefault (28800) under the same rules as MutexTimeout.
    /// </summary>
    public int WaitForExitSeconds => GetIntValue( "WaitForExitSeconds", WaitForExitSecondsDefault );

    /// <summary>
    /// True only for UpdateMode.AutoUpdate. Each call goes through the UpdateMode getter, so it may
    /// reload the file.
    /// </summary>
    public bool IsAutoInstall
    {
      get
      {
        bool isAutoUpdate = UpdateMode == UpdateMode.AutoUpdate;

        Logger.Debug( $"Return of: IsAutoInstall is: {isAutoUpdate}" );
        return isAutoUpdate;
      }
    }

    /// <summary>
    /// AutoLoadNewsboard also counts here, so this can be true while IsAutoInstall is false.
    /// </summary>
    public bool IsAutoDownload
    {
      get
      {
        bool isAutoloadUpdate = UpdateMode == UpdateMode.AutoUpdate || UpdateMode == UpdateMode.AutoLoadNewsboard;

        Logger.Debug( $"Return of: IsAutoDownload is: {isAutoloadUpdate}" );
        return isAutoloadUpdate;
      }
    }

    public bool IsAlwaysShowProgressNotification
    {
      get
      {
        try
        {
          // The default is "1". Any stored text other than exactly "1", such as "true" or " 1",
          // reads as false.
          return GetStringValue( "ShowProgressNotification", "1" ) == "1";
        }
        catch ( ArgumentException ex )
        {
          Logger.Warn( $"Error reading config file {_anonymizedConfigFileName}, node ShowProgressNotification, {ex}" );
          try
          {
            SetStringValue( "ShowProgressNotification", "1" );
          }
          catch ( Exception exSetString )
          {
            Logger.Warn( exSetString );
          }

          return true;
        }
        catch ( Exception ex )
        {
          Logger.Warn( $"Error reading config file {_anonymizedConfigFileName}, node ShowProgressNotification, {ex}" );
          try
          {
            SetStringValue( "ShowProgressNotification", "1" );
          }
          catch ( Exception ex2 )
          {
            Logger.Warn( ex2 );
          }

          return true;
        }
      }

      // This setter saves the file at once. If the save fails, the failure is only logged and the
      // new value stays in memory.
      set
      {
        SetStringValue( "ShowProgressNotification", value ? "1" : "0" );
        try
        {
          WriteXML();
        }
        catch ( Exception ex )
        {
          Logger.Warn( $"Error writing config file {_anonymizedConfigFileName}, node ShowProgressNotification, {ex}" );
        }
      }
    }

    public UpdateMode UpdateMode
    {
      get
      {
        String sModus;
        UpdateMode eMode;

        try
        {
          // A missing node is created with "AutoUpdate". Enum.Parse is case-sensitive here, so for
          // example "autoupdate" throws ArgumentException.
          sModus = GetStringValue( "UpdateMode", UpdateMode.AutoUpdate.ToString() );
          eMode = (UpdateMode)Enum.Parse( typeof( UpdateMode ), sModus );
        }
        catch ( ArgumentException ex )
        {
          Logger.Warn( $"Error reading config file {_anonymizedConfigFileName}, node UpdateMode, {ex}" );
          try
          {
            SetStringValue( "UpdateMode", UpdateMode.AutoUpdate.ToString() );
          }
          catch ( Exception exSetValue )
          {
            Logger.Warn( exSetValue );
          }

          eMode = UpdateMode.AutoUpdate;
        }
        catch ( Exception ex )
        {
          Logger.Warn( $"Error writing config file {_anonymizedConfigFileName}, node UpdateMode, {ex}" );
          SetStringValue( "UpdateMode", UpdateMode.AutoUpdate.ToString() );
          eMode = UpdateMode.AutoUpdate;
        }

        return eMode;
      }
      // Stores the enum name and saves the file at once. If the save fails, the failure is logged
      // and not thrown.
      set
      {
        string sModus = Enum.GetName( typeof( UpdateMode ), value );
        SetStringValue( "UpdateMode", sModus );

        try
        {
          WriteXML();
        }
        catch ( Exception ex )
        {
          Logger.Warn( $"Error writing config file {_anonymizedConfigFileName}, node UpdateMode, {ex}" );
        }
      }
    }

    /// <summary>
    /// Kept under the node "LastSuccessfulNewsUpdate". It reads DateTime.MinValue when the node is
    /// absent or cannot be parsed, and the setter does not write the file.
    /// </summary>
    public DateTime LastSuccessfulBlocksAndAnglesUpdateDate
    {
      get { return GetDateTimeValueFromGerman( LastSuccessFullBlocksAndAnglesUpdateNodeName, DateTime.MinValue ); }
      set { SetDateTimeValue( LastSuccessFullBlocksAndAnglesUpdateNodeName, value ); }
    }

    /// <summary>
    /// A stored date that is not earlier than DateTime.Now reads as MinValue, the same as when no
    /// date is stored.
    /// </summary>
    public DateTime LastPopupDate
    {
      get
      {
        DateTime lastPopupDate = GetDateTimeValueFromGerman( NodeNameLastPopupDate, DateTime.MinValue );
        DateTime now = DateTime.Now;

        return lastPopupDate < now ? lastPopupDate : DateTime.MinValue;
      }

      set { SetDateTimeValue( NodeNameLastPopupDate, value ); }
    }

    /// <summary>
    /// Obtained through the DownloadManager singleton rather than held by this class.
    /// </summary>
    public IInstallationManager InstallationManager
    {
      get
      {
        return DownloadManager.InstallationManager;
      }
    }

    public IDownloadManager DownloadManager
    {
      get
      {
        return Tallatix.InternetUpdate.BL.DownloadManager.Instance;
      }
    }

    public string GetUpdateComponents()
    {
      return Resources.UpdateComponents;
    }

    /// <summary>
    /// Reads MinValue when the node is missing, empty or not a de-DE date.
    /// SetLastSuccessfulCheckDate changes memory only.
    /// </summary>
    public DateTime GetLastSuccessfulCheckDate()
    {
      return GetDateTimeValueFromGerman( "LastSuccessfulCheck", DateTime.MinValue );
    }

    public void SetLastSuccessfulCheckDate( DateTime lastSuccessfulCheckDate )
    {
      SetDateTimeValue( "LastSuccessfulCheck", lastSuccessfulCheckDate );
    }

    /// <summary>
    /// Only the integer 1 turns logging on; 2 or -1 read as false even though they are nonzero.
    /// </summary>
    public bool LoggingEnabled
    {
      get
      {
        if ( GetIntValue( "LoggingEnabled", 0 ) == 1 )
          return true;
        else
          return false;
      }
    }

    /// <summary>
    /// Defaults to "1", which means true. Unlike IsAlwaysShowProgressNotification, the value is
    /// trimmed before it is compared. The nested node is created through CreateNodesForXPath.
    /// </summary>
    public bool GetUseRandomValues()
    {
      string value = "1";
      value = GetStringValue( "Connection/UseRandomValues", value );

      if ( value.Trim().Equals( "1" ) )
        return true;
      else
        return false;
    }

    /// <summary>
    /// The default is 3 hours in milliseconds: 3 × 3600 × 1000 = 10800000. It is stored under
    /// Connection/CheckAfter.
    /// </summary>
    public int GetCheckAfterTime()
    {
      int checkAfterTime = (int)TimeSpan.FromHours( 3 ).TotalMilliseconds;
      checkAfterTime = GetIntValue( "Connection/CheckAfter", checkAfterTime );

      return checkAfterTime;
    }

    /// <summary>
    /// Defaults to 300000 when the node Connection/ConnectIntervall is missing or not an integer.
    /// </summary>
    public int GetConnectIntervall()
    {
      int connectIntervall = 300000;
      connectIntervall = GetIntValue( "Connection/ConnectIntervall", connectIntervall );

      return connectIntervall;
    }

    #region XML-Methoden

    /// <summary>
    /// Any close error is swallowed and the field is set to null, so every call after the first
    /// does nothing.
    /// </summary>
    public void CloseXml()
    {
      try
      {
        if ( _xmlFileStream != null )
        {
          _xmlFileStream.Close();
          _xmlFileStream = null;
        }
      }
      catch ( Exception )
      {
      }
    }

    /// <summary>
    /// Stamps LastVersion with the product version, or "2" if that lookup throws, and saves through
    /// SecureSave2, whose exceptions reach the caller. _loadedConfigFileHash is not updated here,
    /// so the next getter sees a new hash and reloads the file just written.
    /// </summary>
    public void WriteXML()
    {
      Logger.Info( "Schreibe Xml-Datei: " );

      //alle Änderungen in Datei schreiben

      System.Diagnostics.Process cp = System.Diagnostics.Process.GetCurrentProcess();
      Logger.Info( "(geschrieben mit Prozess:" + cp.Id.ToString() + ")" );

      string version = "2";
      try
      {
        version = CurrentVersion;
      }
      catch ( Exception )
      {
      }
      LastVersion = version;
      SecureSave2( _preferencesXml, FullConfigFileName );
    }

    #endregion XML-Methoden

    #region CurrentVersion

    /// <summary>
    /// This is the ProductVersion from the file version resource of the assembly that contains this
    /// class.
    /// </summary>
    public string CurrentVersion
    {
      get { return System.Diagnostics.FileVersionInfo.GetVersionInfo( System.Reflection.Assembly.GetExecutingAssembly().Location ).ProductVersion; }
    }

    #endregion CurrentVersion

    #region Private Methoden

    private const string NodeNameLastPopupDate = "LastNotificationDate";

    /// <summary>
    /// Recovery step paired with SecureSave2. A leftover '.new' file holds the complete document
    /// from a save that stopped before its last rename, so it replaces the current config file.
    /// Failures to delete or move are logged and not thrown.
    /// </summary>
    private static void PrepareSecureLoad( string confFileName )
    {
      try
      {
        string tempFileName = confFileName + ".new";
        if ( System.IO.File.Exists( tempFileName ) )
        {
          Logger.Error( "Beim letzten Speichen ist ein Fehler aufgetreten, daher wird die Recovery (.new) Datei verwendet." );
          try
          {
            if ( System.IO.File.Exists( confFileName ) )
              System.IO.File.Delete( confFileName );
          }
          catch ( Exception ex )
          {
            Logger.Error( ex, "Error deleting file '" + confFileName + "'" );
          }
          try
          {
            System.IO.File.Move( tempFileName, confFileName );
          }
          catch ( Exception ex2 )
          {
            Logger.Error( ex2, "Error moving file '" + tempFileName + "'" );
          }
        }
      }
      catch ( Exception tmpEx )
      {
        Logger.Error( tmpEx );
      }
    }

    /// <Summary>
    /// Sicheres Überschreiben der XmlConfig-Datei
    /// </Summary>
    private static void SecureSave2( XmlDocument doc, string confFileName )
    {
      // The save runs in four steps: write '.tmp', rename it to '.new', delete the old file, then
      // rename '.new' into place. Until the last rename, the full new content exists as '.new',
      // and PrepareSecureLoad picks it up on the next load.
      string tempFile = confFileName + ".tmp";
      string destFile = confFileName + ".new";

      // Names the step reached, for the error log.
      string position = "";
      try
      {
        position = "Save Temp File:";
        doc.Save( tempFile );

        position = "Move Temp File:";
        // File.Move throws if ".new" already exists, so a leftover from an earlier failed save
        // makes this save fail.
        System.IO.File.Move( tempFile, destFile );

        try
        {
          position = "Delete Temp File:";
          if ( System.IO.File.Exists( confFileName ) )
            System.IO.File.Delete( confFileName );
        }
        catch ( Exception ex )
        {
          Logger.Error( ex, "SecureSave2:" );
        }

        position = "Move new file:";
        System.IO.File.Move( destFile, confFileName );
        position = "Ende";
      }
      catch ( Exception ex )
      {
        // Logged here, then passed on, so callers learn that the save did not happen.
        Logger.Error( ex, "Error deleting file. ConfFileName='" + confFileName + "', Position " + position );
        throw;
      }
    }

    /// <summary>
    /// Replaces the in-memory document with a fixed minimal one. Nothing is written until
    /// SecureSave2 runs.
    /// </summary>
    private void LoadDefaultValues()
    {
      string defaultConfig = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
        + "<Konfiguration>"
        + "<UpdateInterval>1800000</UpdateInterval>"
        + "<LoggingEnabled>0</LoggingEnabled>" //Logging ausschalten
        + "<WaitForExitSeconds>" + WaitForExitSecondsDefault + "</WaitForExitSeconds>"
        + "</Konfiguration>";

      _preferencesXml.LoadXml( defaultConfig );
    }

    /// <Summary>
    /// Open the config file for reading or writing. If it doesn't exist, create and load it.
    /// </Summary>
    public void OpenConfigFile()
    {
      // Every getter calls this method, so the file on disk takes priority: when its hash has
      // changed, it is reloaded and any unsaved in-memory edits are lost. If hashing fails, the
      // file is loaded anyway.
      if ( TryHashConfigFile( out var hashedFile ) && hashedFile == _loadedConfigFileHash )
      {
        return;
      }

      string configPath = System.IO.Path.GetDirectoryName( FullConfigFileName );

      if ( !System.IO.Directory.Exists( configPath ) )
      {
        try
        {
          System.IO.Directory.CreateDirectory( configPath );
        }
        catch ( Exception ex )
        {
          // A directory that cannot be created is reported as LisaException, with the original
          // exception as the inner exception.
          throw new LisaException( string.Format( "Das Verzeichnis '{0}' konnte nicht angelegt werden.", configPath ), ex );
        }
      }

      // This must run before the existence check so that a recovered '.new' file counts as the
      // config file.
      PrepareSecureLoad( FullConfigFileName );
      if ( !System.IO.File.Exists( FullConfigFileName ) )
      {
        //Configuration nicht vorhanden -> erstellen
        try
        {
          LoadDefaultValues();
          SecureSave2( _preferencesXml, FullConfigFileName );
        }
        catch ( Exception ex )
        {
          throw new LisaException( "Die Konfigurationsdatei '" + FullConfigFileName + "' konnte nicht erstellt werden.", ex );
        }
      }
      else
      {
        //Configuration öffnen und einlesen:
        try
        {
          try
          {
            // Clears attributes such as read-only. Any failure is ignored, and File.Open below
            // decides whether the file can be read.
            System.IO.File.SetAttributes( FullConfigFileName, System.IO.FileAttributes.Normal );
          }
          catch ( Exception )
          { 
          }

          // FileShare.Read lets other readers open the file while this stream is open.
          _xmlFileStream = System.IO.File.Open( FullConfigFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read );
          _preferencesXml.Load( _xmlFileStream );
          // The save below replaces the file, so the stream must be closed first.
          CloseXml();

          // default for property and removed it from LEx
          RemoveNode( "AlwaysShowProgressNotification", true );
        }
        catch ( XmlException xmlEx )
        {
          // The file could not be parsed. Up to its first 400 characters are logged, and then the
          // file is overwritten with the defaults.
          string content = "";
          try
          {
            _xmlFileStream.Seek( 0, SeekOrigin.Begin );
            using ( StreamReader streamReader = new StreamReader( _xmlFileStream ) )
            {
              content = streamReader.ReadToEnd();
              content = content.Substring( 0, Math.Min( content.Length, 400 ) );
            }
          }
          catch ( Exception )
          {
          }

          string message = $"Die Konfigurationsdatei ist ungültig: Inhalt: [[{content}...]], Meldung: {xmlEx.Message}";
          Logger.Error( message );

          CloseXml();
          LoadDefaultValues();
          SecureSave2( _preferencesXml, FullConfigFileName );
        }
        catch ( Exception ex )
        {
          // Any other failure is turned into LisaException after the stream is closed.
          string message = "Die Konfigurationsdatei '" + FullConfigFileName + "' konnte nicht zum Schreiben geöffnet werden.";
          CloseXml();
          throw new LisaException( message, ex );
        }
      }

      CloseXml(); //CloseXml hier aufrufen , wichtig für die Testklasse
      // Records the hash of the file as it now stands, including any save made during this load.
      TryHashConfigFile( out _loadedConfigFileHash );
      Initialized = true;
    }

    /// <summary>
    /// Produces the lowercase hex of the SHA-256 digest, 64 characters. It returns false with an
    /// empty string when the file is missing or cannot be read.
    /// </summary>
    private bool TryHashConfigFile( out string hashedConfigFile )
    {
      hashedConfigFile = string.Empty;
      try
      {
        if ( !File.Exists( FullConfigFileName ) )
        {
          return false;
        }

        using ( var sha256 = SHA256.Create() )
        using ( var stream = File.OpenRead( FullConfigFileName ) )
        {
          var hash = sha256.ComputeHash( stream );
          hashedConfigFile = BitConverter.ToString( hash ).Replace( "-", "" ).ToLowerInvariant();
          return true;
        }
      }
      catch ( Exception e )
      {
        Logger.Warn( $"Unable to hash {FullConfigFileName}. {e}" );
        return false;
      }
    }

    /// <summary>
    /// Each object is created only once. Creating and releasing an LxWebAccess checks that the
    /// component can be instantiated. If all three attempts in WebAccess.CreateWebAccess fail, the
    /// exception propagates, and when this is called from the constructor the singleton is not
    /// created.
    /// </summary>
    public void CreateWebAccess()
    {
      if ( WebAccess == null )
      {
        WebAccess = new WebAccess();

        IDisposable webAccess = WebAccess.CreateWebAccess();

        //Ordentlicher Exit
        try
        {
          WebAccess.ReleaseObject( webAccess );
        }
        catch ( Exception )
        {
        }
      }

      if ( InternetAccess == null )
      {
        InternetAccess = new TallatixInternetAccess();
      }
    }

    /// <summary>
    /// Reloads the file if needed, then returns the node's text. A missing node is created with
    /// defaultValue in memory, with nested paths going through CreateNodesForXPath, so the default
    /// becomes part of the file at the next WriteXML.
    /// </summary>
    private string GetStringValue( string nodeName, string defaultValue )
    {
      OpenConfigFile();
      XmlNode xmlNode = _preferencesXml.DocumentElement.SelectSingleNode( nodeName );
      if ( xmlNode == null )
      {
        if ( nodeName.IndexOf( '/', 0 ) < 0 )
        {
          xmlNode = _preferencesXml.DocumentElement.AppendChild( _preferencesXml.CreateElement( nodeName ) );
        }
        else
        {
          xmlNode = CreateNodesForXPath( nodeName, nodeName, _preferencesXml.DocumentElement );
        }
        xmlNode.InnerText = defaultValue;
        return defaultValue;
      }

      try
      {
        return xmlNode.InnerText;
      }
      catch
      {
      }

      return defaultValue;
    }

    /// <summary>
    /// Does not call OpenConfigFile, so it writes into the document currently loaded. A reload
    /// before WriteXML would drop this change.
    /// </summary>
    private void SetStringValue( string nodeName, string nodeValue )
    {
      XmlNode xmlNode = _preferencesXml.DocumentElement.SelectSingleNode( nodeName );

      if ( xmlNode == null )
      {
        xmlNode = _preferencesXml.DocumentElement.AppendChild( _preferencesXml.CreateElement( nodeName ) );
      }

      xmlNode.InnerText = nodeValue;
    }

    /// <summary>
    /// Creates missing path elements recursively until xpath resolves. Example: for
    /// "Connection/CheckAfter" with neither element present, the first call appends
    /// &lt;Connection&gt; to the root and recurses with "CheckAfter". The second call appends
    /// &lt;CheckAfter&gt; under it and recurses with null. The third call finds the full path and
    /// returns that node.
    /// </summary>
    private XmlNode CreateNodesForXPath( string xpath, string notYetCreatedXPath, XmlNode currentNode )
    {
      XmlNode node = _preferencesXml.DocumentElement.SelectSingleNode( xpath );
      string nextNotYetCreatedXPath = null;
      if ( node == null )
      {
        int iSlash = notYetCreatedXPath.IndexOf( '/', 0 );
        if ( iSlash >= 0 )
        {
          string firstNode = notYetCreatedXPath.Remove( iSlash, notYetCreatedXPath.Length - iSlash );
          node = _preferencesXml.DocumentElement.SelectSingleNode( firstNode );
          if ( node == null )
          {
            node = currentNode.AppendChild( _preferencesXml.CreateElement( firstNode ) );
          }
          nextNotYetCreatedXPath = notYetCreatedXPath.Remove( 0, iSlash + 1 );
        }
        else
        {
          node = currentNode.AppendChild( _preferencesXml.CreateElement( notYetCreatedXPath ) );
        }

        node = CreateNodesForXPath( xpath, nextNotYetCreatedXPath, node );
      }

      return node;
    }

    /// <summary>
    /// Uses the same lookup and creation rules as GetStringValue and parses with the invariant
    /// culture. Only FormatException falls back to defaultValue; a value outside the int range
    /// raises OverflowException to the caller.
    /// </summary>
    private int GetIntValue( string nodeName, int defaultValue )
    {
      OpenConfigFile();
      XmlNode xmlNode = _preferencesXml.DocumentElement.SelectSingleNode( nodeName );
      int iSlash = nodeName.IndexOf( '/', 0 );
      if ( xmlNode == null )
      {
        if ( iSlash < 0 )
        {
          xmlNode = _preferencesXml.DocumentElement.AppendChild( _preferencesXml.CreateElement( nodeName ) );
        }
        else
        {
          xmlNode = CreateNodesForXPath( nodeName, nodeName, _preferencesXml.DocumentElement );
        }
        xmlNode.InnerText = defaultValue.ToString( CultureInfo.InvariantCulture );
        return defaultValue;
      }

      try
      {
        return Int32.Parse( xmlNode.InnerText, CultureInfo.InvariantCulture );
      }
      catch ( System.FormatException )
      {
      }

      return defaultValue;
    }
    
    private void SetIntValue( string nodeName, int nodeValue )
    {
      XmlNode xmlNode = _preferencesXml.DocumentElement.SelectSingleNode( nodeName );

      if ( xmlNode == null )
      {
        xmlNode = _preferencesXml.DocumentElement.AppendChild( _preferencesXml.CreateElement( nodeName ) );
      }

      xmlNode.InnerText = Convert.ToString( nodeValue );
    }

    /// <summary>
    /// Unlike the string and int getters, this does not create a missing node. Parsing uses de-DE
    /// without user overrides, the same as SetDateTimeValue, so a stored date reads back the same
    /// whatever the machine's culture.
    /// </summary>
    private DateTime GetDateTimeValueFromGerman( string nodeName, DateTime defaultValue )
    {
      OpenConfigFile();

      XmlNode xmlNode = _preferencesXml?.DocumentElement?.SelectSingleNode( nodeName );

      if ( xmlNode == null )
      {
        return defaultValue;
      }

      if ( string.IsNullOrEmpty( xmlNode.InnerText ) )
      {
        return defaultValue;
      }

      try
      {
        var germanCulture = new CultureInfo( "de-DE", useUserOverride: false );
        return DateTime.Parse( xmlNode.InnerText, germanCulture );
      }
      catch ( FormatException )
      {
        return defaultValue;
      }
    }

    /// <summary>
    /// Creates missing nodes the same way GetStringValue does and writes the de-DE default format,
    /// which has no fractional seconds, so sub-second precision is lost on the round trip. Nothing
    /// is written to the file.
    /// </summary>
    private void SetDateTimeValue( string nodeName, DateTime nodeValue )
    {
      var xmlNode = _preferencesXml.DocumentElement.SelectSingleNode( nodeName );

      if ( xmlNode == null )
      {
        if ( nodeName.IndexOf( '/', 0 ) < 0 )
        {
          xmlNode = _preferencesXml.DocumentElement.AppendChild( _preferencesXml.CreateElement( nodeName ) );
        }
        else
        {
          xmlNode = CreateNodesForXPath( nodeName, nodeName, _preferencesXml.DocumentElement );
        }
      }

      var germanCulture = new CultureInfo( "de-DE", useUserOverride: false );
      xmlNode.InnerText = nodeValue.ToString( germanCulture );
    }

    /// <summary>
    /// Removes the first node matching nodeName and saves if writeFile is set. Any failure,
    /// including a failed save, is only logged.
    /// </summary>
    private void RemoveNode( string nodeName, bool writeFile )
    {
      try
      {
        if ( _preferencesXml != null )
        {
          XmlNode node = _preferencesXml.DocumentElement.SelectSingleNode( nodeName );
          if ( node != null )
          {
            node.ParentNode.RemoveChild( node );

            if ( writeFile )
              WriteXML();
          }
        }
      }
      catch ( Exception ex )
      {
        Logger.Warn( ex, "Removing node '" + nodeName + "' failed" );
      }
    }
    
    #endregion Private Methoden

    #region Definitions

    /// <summary>
    /// The single in-memory copy of the settings that all getters and setters share.
    /// </summary>
    private XmlDocument _preferencesXml = null;
    /// <summary>
    /// Open only while OpenConfigFile reads the file.
    /// </summary>
    private FileStream _xmlFileStream = null;
    private string _anonymizedConfigFileName;

    private const string LastSuccessFullBlocksAndAnglesUpdateNodeName = "LastSuccessfulNewsUpdate";


    #endregion

  }
}
