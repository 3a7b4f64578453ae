// Stand-in for the maker's web-access COM server (Tallatix.Components.LxWebAccess), which is not here. It
// keeps its configuration values (proxy/mode, proxy/useSystemProxy) in a small XML file under the common
// application data folder, edits them in a small dialog, and makes System.Net requests. There is no server
// process, so there is nothing to release.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace Tallatix.Components.LxWebAccess
{
  [Flags]
  public enum CreateSessionFlags
  {
    CSF_NONE = 0,
    CSF_MANUAL = 1
  }

  public interface ILxWebAccess : IDisposable
  {
    void CheckShutdown();
    void ShowConfigurationDialog( IntPtr owner );
    object GetInfo( string name );
    ILxWebSession CreateSession( IntPtr owner, CreateSessionFlags flags );
    string GetConfigurationValue( string name );
  }

  public interface ILxWebSession : IDisposable
  {
    ILxWebRequest CreateWebRequest( string url, string method );
  }

  public interface ILxWebRequest
  {
  }

  public class LxWebAccess : ILxWebAccess
  {
    private const string ModeKey = "proxy/mode";
    private const string SystemProxyKey = "proxy/useSystemProxy";

    private static readonly string ConfigFile = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), "Tallatix/LxWebAccess/Konfiguration.xml" );

    /// <summary>
    /// The COM server shuts down here once no client is left; the stand-in has no server.
    /// </summary>
    public void CheckShutdown()
    {
    }

    /// <summary>
    /// Edits the proxy values in a dialog owned by the window and saves them on OK.
    /// </summary>
    public void ShowConfigurationDialog( IntPtr owner )
    {
      using ( var dialog = new ConfigurationDialog( GetConfigurationValue( ModeKey ), GetConfigurationValue( SystemProxyKey ) == "true" ) )
      {
        if ( dialog.ShowDialog( new OwnerWindow( owner ) ) == DialogResult.OK )
        {
          XmlDocument document = Load();
          SetValue( document, ModeKey, dialog.Mode );
          SetValue( document, SystemProxyKey, dialog.UseSystemProxy ? "true" : "false" );
          Directory.CreateDirectory( Path.GetDirectoryName( ConfigFile ) );
          document.Save( ConfigFile );
        }
      }
    }

    /// <summary>
    /// "Version" gives the stand-in's own version; other names give null.
    /// </summary>
    public object GetInfo( string name )
    {
      return name == "Version" ? typeof( LxWebAccess ).Assembly.GetName().Version.ToString() : null;
    }

    public ILxWebSession CreateSession( IntPtr owner, CreateSessionFlags flags )
    {
      return new LxWebSession( flags );
    }

    /// <summary>
    /// A value by its path, such as proxy/mode; a missing file or value reads as empty.
    /// </summary>
    public string GetConfigurationValue( string name )
    {
      XmlNode node = Load().DocumentElement.SelectSingleNode( name );
      return node == null ? string.Empty : node.InnerText;
    }

    public void Dispose()
    {
    }

    private static XmlDocument Load()
    {
      var document = new XmlDocument();
      if ( File.Exists( ConfigFile ) )
        document.Load( ConfigFile );
      else
        document.AppendChild( document.CreateElement( "LxWebAccess" ) );
      return document;
    }

    private static void SetValue( XmlDocument document, string name, string value )
    {
      XmlNode node = document.DocumentElement;
      foreach ( string part in name.Split( '/' ) )
      {
        node = node.SelectSingleNode( part ) ?? node.AppendChild( document.CreateElement( part ) );
      }
      node.InnerText = value;
    }

    private class OwnerWindow : IWin32Window
    {
      public OwnerWindow( IntPtr handle )
      {
        Handle = handle;
      }

      public IntPtr Handle { get; }
    }
  }

  public class LxWebSession : ILxWebSession
  {
    private readonly CreateSessionFlags _flags;

    public LxWebSession( CreateSessionFlags flags )
    {
      _flags = flags;
    }

    public ILxWebRequest CreateWebRequest( string url, string method )
    {
      WebRequest request = WebRequest.Create( url );
      request.Method = method;
      return new LxWebRequest( request, _flags );
    }

    public void Dispose()
    {
    }
  }

  /// <summary>
  /// A System.Net request and the flags of the session that made it.
  /// </summary>
  public class LxWebRequest : ILxWebRequest
  {
    public LxWebRequest( WebRequest request, CreateSessionFlags flags )
    {
      Request = request;
      Flags = flags;
    }

    public WebRequest Request { get; }

    public CreateSessionFlags Flags { get; }
  }

  /// <summary>
  /// Edits the proxy mode (0 none, 1 automatic, 2 manual, 3 script) and the use of the system proxy.
  /// </summary>
  public class ConfigurationDialog : Form
  {
    private readonly ComboBox _mode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point( 130, 12 ), Width = 60 };
    private readonly CheckBox _useSystemProxy = new CheckBox { Text = "Systemproxy verwenden", Location = new Point( 12, 44 ), AutoSize = true };

    public ConfigurationDialog( string mode, bool useSystemProxy )
    {
      Text = "Internetverbindung";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      ClientSize = new Size( 280, 120 );
      _mode.Items.AddRange( new object[] { "0", "1", "2", "3" } );
      _mode.SelectedItem = mode;
      _useSystemProxy.Checked = useSystemProxy;
      var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point( 100, 80 ) };
      var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point( 185, 80 ) };
      Controls.AddRange( new Control[] { new Label { Text = "Proxymodus:", Location = new Point( 12, 15 ), AutoSize = true }, _mode, _useSystemProxy, ok, cancel } );
      AcceptButton = ok;
      CancelButton = cancel;
    }

    public string Mode
    {
      get { return (string)_mode.SelectedItem ?? string.Empty; }
    }

    public bool UseSystemProxy
    {
      get { return _useSystemProxy.Checked; }
    }
  }
}
